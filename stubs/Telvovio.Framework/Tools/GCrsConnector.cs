// Stand-in for Telvovio.Tools.CRS: the CRS web-service client (ROB lookup by personal data) and the CRS server as an in-memory register a caller fills; nothing goes over a network.
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Tools.CRS
{
	/// <summary>Osoba v CRS</summary>
	public class Subjekt
	{
		public string Aifo { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string KodAdresnihoMista { get; set; }
		public DateTime? DatumNarozeni { get; set; }
		public string IdDs { get; set; }
		public string CisloDokladu { get; set; }
		public string DruhDokladu { get; set; }
	}

	/// <summary>Záznam o dotazu do CRS (kdo a proč se ptal)</summary>
	public class GCrsDotaz
	{
		public string Role { get; set; }
		public string Oc { get; set; }
		public string Duvod { get; set; }
	}

	public class GCrsRegistr
	{
		public GCrsRegistr()
		{
			Subjekty = new List<Subjekt>();
			Dotazy = new List<GCrsDotaz>();
		}

		public List<Subjekt> Subjekty { get; private set; }
		public List<GCrsDotaz> Dotazy { get; private set; }
	}

	public class GCrsConnector
	{
		// adresa a přihlášení CRS: registr je v procesu, spojení se nenavazuje
		public GCrsConnector(string url, string username, string password) { }

		/// <summary>Osoby, jejichž údaje odpovídají všem zadaným kritériím</summary>
		public Subjekt[] CtiPodleUdajuROB(GString jmeno, GString prijmeni, GString kodAdresnihoMista, GDate datNarozeni, GString idDs,
			GString cisloDokladu, GString druhDokladu, GString role, GString oc, GString ipAdresa, GString duvodOvereni)
		{
			GCrsRegistr registr = (GCrsRegistr)GUserProcess.Current.CreateObject(typeof(GCrsRegistr));
			registr.Dotazy.Add(new GCrsDotaz { Role = role, Oc = oc, Duvod = duvodOvereni });
			return registr.Subjekty.Where(s => Shoda(s.Jmeno, jmeno) && Shoda(s.Prijmeni, prijmeni) && Shoda(s.KodAdresnihoMista, kodAdresnihoMista)
				&& (datNarozeni.IsNull || s.DatumNarozeni == datNarozeni.BaseValue) && Shoda(s.IdDs, idDs)
				&& Shoda(s.CisloDokladu, cisloDokladu) && Shoda(s.DruhDokladu, druhDokladu)).ToArray();
		}

		/// <summary>Nezadané kritérium vyhoví vždy</summary>
		private static bool Shoda(string hodnota, GString kriterium)
		{
			return kriterium.IsBlank(true) || string.Equals((hodnota ?? "").Trim(), kriterium.BaseValueTrimmed, StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
