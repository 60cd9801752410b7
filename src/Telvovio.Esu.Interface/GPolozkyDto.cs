using System.Collections.Generic;

namespace Telvovio.Esu.Interface
{
	/// <summary>Záznam nalezený ve vnějším registru: údaje pod jmény položek registru</summary>
	public class GPolozkyDto
	{
		private readonly Dictionary<string, object> m_oHodnoty = new Dictionary<string, object>();

		public object this[string polozka]
		{
			get { return GetPropValue(polozka); }
			set { m_oHodnoty[polozka] = value; }
		}

		/// <summary>Hodnota položky; nevyplněná je prázdná</summary>
		public object GetPropValue(string polozka)
		{
			object hodnota;
			return m_oHodnoty.TryGetValue(polozka, out hodnota) && hodnota != null ? hodnota : "";
		}
	}
}
