// Stand-in for the GIN module's tables of referents (GINSREF) and external login accounts; the application-server stand-in holds it and an administrator fills it.
using System.Collections.Generic;

namespace Telvovio.Gin
{
	/// <summary>Externí přihlašovací účet subjektu (NIA): identifikátor osoby v eIdentitě</summary>
	public class GExtPrihlUcetZaznam
	{
		public string IxsEsu { get; set; }
		public string TypUctu { get; set; }
		public string IdEu { get; set; }
	}

	public class GGinRegistr
	{
		public GGinRegistr()
		{
			OsobniCislaReferentu = new Dictionary<string, string>();
			ExtPrihlUcty = new List<GExtPrihlUcetZaznam>();
		}

		/// <summary>Osobní číslo referenta podle jeho ixs</summary>
		public Dictionary<string, string> OsobniCislaReferentu { get; private set; }
		public List<GExtPrihlUcetZaznam> ExtPrihlUcty { get; private set; }
	}
}
