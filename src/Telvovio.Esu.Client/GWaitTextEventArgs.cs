using System;
using System.Security;

namespace Telvovio.Esu.Client
{


	[Serializable]
	[SecurityCritical]
	public class GWaitTextEventArgs : EventArgs
	{
		/// <summary>
		/// Zobrazovaný text při čekacím oknu
		/// </summary>
		private string m_Text;
		/// <summary>
		/// Read-only, so handlers cannot change the text.
		/// </summary>
		public string Text { get { return m_Text; } }

		public GWaitTextEventArgs(string text)
		{
			// Null is not checked and reaches Text unchanged.
			m_Text = text;
		}
	}
}
