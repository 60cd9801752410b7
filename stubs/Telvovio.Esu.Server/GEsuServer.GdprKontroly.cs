// Stand-in for the ESU application server: GDPR and configuration health checks over the parameters, the subjects and the search log.
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuGdprKontroly
	{
		/// <summary>Kdy správce naposledy nastavil parametr</summary>
		public Dictionary<string, DateTime> NastaveniParametru { get; } = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Nastavení aplikačního serveru mimo databázi (NoDBConfig)</summary>
		public Dictionary<string, string> NoDbConfig { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Avizace správcům (Trezor), jak je naplní volající</summary>
		public List<string> AvizaceSpravcum { get; } = new List<string>();

		/// <summary>Popis databáze z tabulky GIN010D</summary>
		public string Gin010D { get; set; } = "";

		public string KontrolaGdprTypEsuNeurceno()
		{
			int pocet = Subjekty.Count(r => r.aktivita == 100 && r.typ_esu.IsNull);
			return pocet == 0 ? "" : "Počet aktivních ESU s neurčeným typem: " + pocet;
		}

		/// <summary>Číselná hodnota parametru databáze; 0, není-li nastaven</summary>
		public int KontrolaParam(string param, string config)
		{
			return Configuration.GetDatabaseParameter(param, 0);
		}

		public GDateTime ParamPosledneNastaven(string param, string config)
		{
			DateTime kdy;
			return NastaveniParametru.TryGetValue(param, out kdy) ? new GDateTime(kdy) : GDateTime.Null;
		}

		public int KontrolaAdministracePravnichForem()
		{
			return Configuration.GetDatabaseParameter("gin_esu_admpof", 0) != 0 ? 1 : 0;
		}

		public string KontrolaGinEsuVybPof()
		{
			if (Configuration.GetDatabaseParameter("gin_esu_vybpof", "").Trim() == "")
				return "Parametr gin_esu_vybpof není nastaven.";
			if (NoDbConfig.ContainsKey("gin_esu_vybpof"))
				return "Výběr právních forem je nastaven v NoDBConfig.";
			return "";
		}

		public string KontrolaVznikuNeurceno(int dnuZpet)
		{
			int pocet = PocetNeurceno(dnuZpet);
			return pocet == 0 ? "" : "Počet ESU založených za posledních " + dnuZpet + " dní s neurčeným datem vzniku: " + pocet;
		}

		/// <summary>Subjekty založené za posledních dnuZpet dní bez data vzniku</summary>
		public GInt32 PocetNeurceno(int dnuZpet)
		{
			return Subjekty.Count(r => r.dat_zal.BaseValue >= DateTime.Today.AddDays(-dnuZpet) && r.dat_vzniku.IsNull);
		}

		/// <summary>1, když je zapnuto logování volání ISZR (gin_iszr_logws)</summary>
		public int KontrolaLogovaniIszr()
		{
			return Configuration.GetDatabaseParameter("gin_iszr_logws", "").Trim() == "" ? 0 : 1;
		}

		public string KontrolaUrovniPristupu()
		{
			string hodnota;
			return NoDbConfig.TryGetValue("contr_uroven_pristupu", out hodnota) && hodnota.Trim().Equals("ano", StringComparison.OrdinalIgnoreCase)
				? "Kontrola úrovně přístupu je zapnuta v NoDBConfig (contr_uroven_pristupu)." : "";
		}

		public int PocetAktivnichEsu()
		{
			return Subjekty.Count(r => r.aktivita == 100);
		}

		/// <summary>Náhledy do ESU zapsané v logu hledání</summary>
		public int PocetNahleduNaEsu()
		{
			return m_oGinlhes.Count;
		}

		/// <summary>Hledání v logu bez důvodu: důvod 0 (jiné) a uživatel nic nevyplnil</summary>
		public int PocetNevyplnenychDuvodu()
		{
			return m_oGinlhes.Count(r => r.duvod_hes.BaseValue == 0 && Txt(r.duvod_uziv) == "");
		}

		public int PocetAvizaci(ref string avizaceTxt)
		{
			avizaceTxt = string.Join("\n", AvizaceSpravcum);
			return AvizaceSpravcum.Count;
		}

		public int KontrolaDemoDb()
		{
			return (Gin010D ?? "").Contains("Demo = 1A") ? 1 : 0;
		}
	}
}
