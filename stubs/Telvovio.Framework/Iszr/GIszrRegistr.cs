// Stand-in for the outside ISZR server with ROB, ROS, RÚIAN and NIA behind it: in-memory records a caller fills, async answer queue, change subscriptions, usage of data; held by the application-server stand-in.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr.Client;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;

namespace Telvovio.Iszr
{
	public class GRobDoklad
	{
		public string Druh { get; set; }
		public string Cislo { get; set; }
	}

	/// <summary>Osoba v ROB</summary>
	public class GRobOsoba
	{
		public GRobOsoba() { Doklady = new List<GRobDoklad>(); }

		public string Aifo { get; set; }
		/// <summary>Identifikátor osoby v NIA (eIdentita)</summary>
		public string Bsi { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public DateTime? DatumNarozeni { get; set; }
		public int MistoNarozeniKod { get; set; }
		public string MistoNarozeniSvet { get; set; }
		/// <summary>Kód adresního místa RÚIAN adresy pobytu</summary>
		public int AdresniMistoKod { get; set; }
		public int DorucAdresaKod { get; set; }
		public string IdDs { get; set; }
		public List<GRobDoklad> Doklady { get; private set; }
	}

	/// <summary>Osoba v ROS</summary>
	public class GRosOrganizace
	{
		public GRosOrganizace() { Aktivita = 100; }

		public int Ico { get; set; }
		public string Nazev { get; set; }
		public short PravniForma { get; set; }
		public int AdresniMistoKod { get; set; }
		public string IdDs { get; set; }
		/// <summary>100 = aktivní záznam</summary>
		public short Aktivita { get; set; }
		/// <summary>Kód OVM, je-li osoba orgánem veřejné moci</summary>
		public string KodOvm { get; set; }
	}

	/// <summary>Adresní místo RÚIAN</summary>
	public class GRuianAdresa
	{
		public int Kod { get; set; }
		public int ObecKod { get; set; }
		public string Obec { get; set; }
		public string CastObce { get; set; }
		public string Ulice { get; set; }
		public int CisloDomovni { get; set; }
		public short CisloOrientacni { get; set; }
		public string CisloOrientacniPismeno { get; set; }
		public int Psc { get; set; }
	}

	/// <summary>Přihlášení k odběru změn údajů osoby (ORG nebo AISV)</summary>
	public class GIszrPrihlaseni
	{
		public string Typ { get; set; }
		public string Aifo { get; set; }
		public string IxsEsu { get; set; }
		public string Nazev { get; set; }
		public string Agenda { get; set; }
		public string Ovm { get; set; }
		public int Ais { get; set; }
		public DateTime Cas { get; set; }
		public short Aktivita { get; set; }
	}

	/// <summary>Využití údajů osoby (kdo je četl)</summary>
	public class GIszrVyuziti
	{
		public string Aifo { get; set; }
		public string Agenda { get; set; }
		public string AgendovaRole { get; set; }
		public string DuvodUcel { get; set; }
		public string AktZnacka { get; set; }
		public string Ixp { get; set; }
		public DateTime Cas { get; set; }
	}

	/// <summary>Výpis využití údajů osoby za období</summary>
	public class GIszrVypis
	{
		public string ZadostId { get; set; }
		public string Aifo { get; set; }
		public DateTime Od { get; set; }
		public DateTime Do { get; set; }
		public List<GIszrVyuziti> Vyuziti { get; set; }
	}

	/// <summary>Odpověď čekající ve frontě</summary>
	public class GIszrOdpoved
	{
		public object Data { get; set; }
		public VysledekKodType Kod { get; set; }
		public string Chyba { get; set; }
	}

	public class GIszrRegistr
	{
		public const string ZaznamNenalezen = "CHYBA_0010: ZAZNAMNENALEZEN, záznam nenalezen";
		public const string PrekrocenPocet = "CHYBA_0008: Překročen počet záznamů";
		public const string ObjNeexistuje = "OBJ_NEEXISTUJE: osoba neexistuje";
		public const string ZadostNenalezena = "ZADOST_NENALEZENA: žádost není ve frontě";

		private readonly Dictionary<string, GIszrOdpoved> m_oOdpovedi = new Dictionary<string, GIszrOdpoved>();

		public GIszrRegistr()
		{
			Osoby = new List<GRobOsoba>();
			Organizace = new List<GRosOrganizace>();
			Adresy = new List<GRuianAdresa>();
			Prihlaseni = new List<GIszrPrihlaseni>();
			Vyuziti = new List<GIszrVyuziti>();
			Vypisy = new List<GIszrVypis>();
			Fronta = new GSzrsascDataSet.SzrsascDataTable();
		}

		public List<GRobOsoba> Osoby { get; private set; }
		public List<GRosOrganizace> Organizace { get; private set; }
		public List<GRuianAdresa> Adresy { get; private set; }
		public List<GIszrPrihlaseni> Prihlaseni { get; private set; }
		public List<GIszrVyuziti> Vyuziti { get; private set; }
		public List<GIszrVypis> Vypisy { get; private set; }
		/// <summary>Asynchronní žádosti, jejichž odpověď čeká ve frontě</summary>
		public GSzrsascDataSet.SzrsascDataTable Fronta { get; private set; }

		public string NovaZadostId()
		{
			return Guid.NewGuid().ToString();
		}

		/// <summary>Zařadí odpověď do fronty; vrátí id žádosti.</summary>
		public string Zarad(short typPozadavku, ZadostInfoIszrType info, string dossId, string nazev, GIszrOdpoved odpoved)
		{
			// In this stub the finished answer is stored as soon as the request is queued, so it
			// can be fetched straight away, whereas ISZR gives the answer to an asynchronous
			// request only after it has processed it.
			GSzrsascDataSet.SzrsascRow r = Fronta.NewRow();
			r.iszr_zadost_id = NovaZadostId();
			r.typ_pozadavku = typPozadavku;
			r.doss_id = dossId;
			r.nazev = nazev;
			r.agenda = info.Agenda;
			r.status = "E20";
			r.cas = DateTime.Now;
			Fronta.Rows.Add(r);
			m_oOdpovedi[r.iszr_zadost_id] = odpoved;
			return r.iszr_zadost_id;
		}

		/// <summary>Vyzvedne odpověď z fronty (null, není-li tam).</summary>
		public GIszrOdpoved Vyzvedni(string zadostId)
		{
			GIszrOdpoved odpoved;
			if (zadostId == null || !m_oOdpovedi.TryGetValue(zadostId, out odpoved))
				return null;
			Odstran(zadostId);
			return odpoved;
		}

		public void Odstran(string zadostId)
		{
			m_oOdpovedi.Remove(zadostId ?? "");
			foreach (DataRow r in Fronta.Where(r => r.iszr_zadost_id.Value == zadostId).ToList())
				((DataTable)Fronta).Rows.Remove(r);
		}

		public GRobOsoba Osoba(string aifo)
		{
			return Osoby.FirstOrDefault(o => o.Aifo == (aifo ?? "").Trim());
		}

		public GRosOrganizace NajdiOrganizaci(int ico)
		{
			return Organizace.FirstOrDefault(o => o.Ico == ico);
		}

		public GRuianAdresa Adresa(int kod)
		{
			return Adresy.FirstOrDefault(a => a.Kod == kod);
		}

		/// <summary>Osoby, které splňují všechna zadaná kritéria</summary>
		public List<GRobOsoba> HledejOsoby(RobCtiPodleUdajuDataType k)
		{
			bool dia = k.typPorovnani == TypPorovnaniType3.DIA;
			return Osoby.Where(o =>
				(k.Doklad == null || o.Doklady.Any(d => Shoda(d.Druh, k.Doklad.Druh, true) && Shoda(d.Cislo, k.Doklad.Cislo, true)))
				&& (k.Jmeno == null || Shoda(o.Jmeno, k.Jmeno, dia))
				&& (k.Prijmeni == null || Shoda(o.Prijmeni, k.Prijmeni, dia))
				&& (k.AdresaPobytu == null || o.AdresniMistoKod == k.AdresaPobytu.Value)
				&& (!k.DatumNarozeniSpecified || (o.DatumNarozeni.HasValue && o.DatumNarozeni.Value.Date == k.DatumNarozeni.Date))).ToList();
		}

		public void ZapisVyuziti(GRobOsoba osoba, ZadostInfoIszrType info, ISZRCallLogInformation log)
		{
			Vyuziti.Add(new GIszrVyuziti
			{
				Aifo = osoba.Aifo, Agenda = info.Agenda, AgendovaRole = info.AgendovaRole, DuvodUcel = info.DuvodUcel,
				AktZnacka = log.AktZnacka, Ixp = log.Ixp, Cas = DateTime.Now
			});
		}

		private static bool Shoda(string a, string b, bool diakritika)
		{
			if (!diakritika)
			{
				a = BezDiakritiky(a);
				b = BezDiakritiky(b);
			}
			return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase);
		}

		private static string BezDiakritiky(string text)
		{
			return new string((text ?? "").Normalize(NormalizationForm.FormD)
				.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
		}
	}

	/// <summary>Společný základ klientských tříd volání ISZR: konfigurace, text chyby, odpovědi.</summary>
	public abstract class GIszrKlient
	{
		protected readonly GUserProcess m_oUserProcess;
		protected ISZRConfiguration m_oConfig = new ISZRConfiguration();
		protected ISZRCallLogInformation m_oLogInfo = new ISZRCallLogInformation();

		protected GIszrKlient(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
			ErrInfoTxt = "";
		}

		public string ErrInfoTxt { get; protected set; }

		public void SetConfig(ISZRConfiguration cfg)
		{
			m_oConfig = cfg;
		}

		public void SetCallLogConfig(ISZRCallLogInformation info)
		{
			m_oLogInfo = info;
		}

		protected GIszrRegistr Registr
		{
			get { return (GIszrRegistr)m_oUserProcess.CreateObject(typeof(GIszrRegistr)); }
		}

		/// <summary>Hlavička odpovědi; u chyby i detail a text chyby</summary>
		protected OdpovedInfoType Odpoved(string zadostId, VysledekKodType kod, string chyba)
		{
			ErrInfoTxt = chyba ?? "";
			VysledekDetailType[] detail = null;
			if (kod != VysledekKodType.OK)
				detail = new[] { new VysledekDetailType { VysledekSubKod = chyba.Split(':')[0], VysledekPopis = chyba } };
			return new OdpovedInfoType
			{
				CasOdpovedi = DateTime.Now,
				IszrZadostId = zadostId,
				Status = new StatusType { VysledekKod = kod, VysledekDetail = detail }
			};
		}

		/// <summary>Přijetí asynchronní žádosti: odpověď jde do fronty</summary>
		protected OdpovedInfoType Zarad(short typPozadavku, string dossId, string nazev, GIszrOdpoved odpoved)
		{
			return Odpoved(Registr.Zarad(typPozadavku, m_oConfig.ISZR_ZadostInfoIszr, dossId, nazev, odpoved), VysledekKodType.OK, "");
		}

		/// <summary>Synchronně vydá odpověď, asynchronně ji zařadí do fronty (null: odpověď zatím není)</summary>
		protected GIszrOdpoved Odpovez(short typPozadavku, string dossId, string nazev, GIszrOdpoved odpoved, out OdpovedInfoType odpovedInfo)
		{
			if (m_oConfig.WS_SyncMode)
				return Vydej(Registr.NovaZadostId(), odpoved, out odpovedInfo);
			odpovedInfo = Zarad(typPozadavku, dossId, nazev, odpoved);
			return null;
		}

		/// <summary>Vyzvedne odpověď z fronty (null, není-li tam)</summary>
		protected GIszrOdpoved Vyzvedni(string zadostId, out OdpovedInfoType odpovedInfo)
		{
			GIszrOdpoved odpoved = Registr.Vyzvedni(zadostId);
			if (odpoved != null)
				return Vydej(zadostId, odpoved, out odpovedInfo);
			odpovedInfo = Odpoved(zadostId, VysledekKodType.CHYBA, GIszrRegistr.ZadostNenalezena);
			return null;
		}

		private GIszrOdpoved Vydej(string zadostId, GIszrOdpoved odpoved, out OdpovedInfoType odpovedInfo)
		{
			odpovedInfo = Odpoved(zadostId, VysledekKodType.OK, odpoved.Chyba);
			return odpoved;
		}

		protected static string Hodnota<T>(Dictionary<T, GString> paramAsync, T klic)
		{
			GString hodnota;
			return paramAsync != null && paramAsync.TryGetValue(klic, out hodnota) && (object)hodnota != null ? (string)hodnota : null;
		}
	}
}
