using System;
using Telvovio.General;

namespace Telvovio.Esu.Client
{
	/// <summary>
	/// Chyba klientské logiky ESU: číslo zprávy a číslo titulku ze zdrojů.
	/// </summary>
	public class GEsuClientException : GException
	{
		public GEsuClientException(int msgId, int titleId)
			: base(msgId, titleId)
		{
		}

		public GEsuClientException(int msgId, int titleId, Exception inner)
			: base(msgId, titleId, inner)
		{
		}
	}
}
