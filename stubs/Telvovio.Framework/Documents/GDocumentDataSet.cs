// Stand-in for Telvovio.Documents.GDocumentDataSet: named values that a document template merges in.
using System.Collections.Generic;
using Telvovio.General;

namespace Telvovio.Documents
{
	public class GDocumentDataSet
	{
		public GDocumentDataSet()
		{
			Hodnoty = new Dictionary<string, string>();
		}

		/// <summary>Hodnoty podle jména pole; Null je null</summary>
		public Dictionary<string, string> Hodnoty { get; private set; }

		public void AddValue(string name, GString value)
		{
			Hodnoty[name] = value;
		}

		public void AddValue(string name, string value)
		{
			Hodnoty[name] = value;
		}
	}
}
