// Stand-in for Telvovio.SzrRob.Client: the ROB calls through ISZR (read by data or AIFO, NIA eIdentita, async queue, change subscriptions, usage report), answered from the ISZR register.
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;

namespace Telvovio.SzrRob.Client
{
	/// <summary>Základ volání ROB</summary>
	public class GRobBase : GIszrKlient
	{
		public GRobBase(GUserProcess userProcess) : base(userProcess) { }

		/// <summary>Asynchronní žádosti evidované aplikačním serverem</summary>
		public GSzrsascDataSet SeznamAsyncPozadavku(params GFilter<FiltrAsyncPozadavku>[] filters)
		{
			return ((IGRobBase)m_oUserProcess.CreateObject(typeof(IGRobBase))).SeznamAsyncPozadavku(filters);
		}

		/// <summary>Odpověď s údaji osob; zapíše využití údajů</summary>
		protected GIszrOdpoved Vysledek(IList<GRobOsoba> osoby, int maxPocet)
		{
			GSzrsrobDataSet ds = new GSzrsrobDataSet();
			if (osoby.Count == 0)
				return new GIszrOdpoved { Data = ds, Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.ZaznamNenalezen };
			if (osoby.Count > maxPocet)
				return new GIszrOdpoved { Data = ds, Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.PrekrocenPocet };
			foreach (GRobOsoba o in osoby)
			{
				Registr.ZapisVyuziti(o, m_oConfig.ISZR_ZadostInfoIszr, m_oLogInfo);
				GSzrsrobDataSet.SzrsrobRow r = ds.Szrsrob.NewRow();
				r.aifo = o.Aifo;
				r.jmeno = o.Jmeno;
				r.prijmeni = o.Prijmeni;
				if (o.DatumNarozeni.HasValue)
					r.datum_narozeni = o.DatumNarozeni.Value;
				if (o.AdresniMistoKod != 0)
					r.adresni_misto_kod = o.AdresniMistoKod;
				if (o.DorucAdresaKod != 0)
					r.doruc_adr_cr = o.DorucAdresaKod;
				if (o.MistoNarozeniKod != 0)
					r.misto_naroz_cr = o.MistoNarozeniKod;
				r.misto_naroz_svet = o.MistoNarozeniSvet;
				r.id_ds = o.IdDs;
				r.cas_odpovedi = DateTime.Now;
				r.agenda = m_oConfig.ISZR_ZadostInfoIszr.Agenda;
				r.ovm = m_oConfig.ISZR_ZadostInfoIszr.Ovm;
				r.ais = m_oConfig.ISZR_ZadostInfoIszr.Ais;
				ds.Szrsrob.Rows.Add(r);
			}
			return new GIszrOdpoved { Data = ds };
		}

		/// <summary>Synchronně vydá odpověď, asynchronně ji zařadí do fronty (stav null)</summary>
		protected GSzrsrobDataSet Odpovez(short typPozadavku, GIszrOdpoved odpoved, Dictionary<ParametryAsyncUlozeni, GString> paramAsync, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType stav)
		{
			return Vydej(Odpovez(typPozadavku, Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_ID), Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_NAZEV), odpoved, out odpovedInfo), out stav);
		}

		/// <summary>Data a stav vydané odpovědi; bez odpovědi (ve frontě, nenalezená) prázdná data a stav null</summary>
		protected static GSzrsrobDataSet Vydej(GIszrOdpoved odpoved, out RobAplikacniStatusType stav)
		{
			stav = odpoved == null ? null : new RobAplikacniStatusType { VysledekKod = odpoved.Kod };
			return (odpoved == null ? null : odpoved.Data) as GSzrsrobDataSet ?? new GSzrsrobDataSet();
		}

		/// <summary>Žádost bez dat: synchronně hned odpověď, asynchronně přijetí a odpověď ve frontě</summary>
		protected IszrOdpovedType Vyrid(short typPozadavku, Dictionary<ParametryAsyncUlozeni, GString> paramAsync, GIszrOdpoved odpoved)
		{
			if (m_oConfig.WS_SyncMode)
				return new IszrOdpovedType { OdpovedInfo = Odpoved(Registr.NovaZadostId(), odpoved.Kod, odpoved.Chyba) };
			return new IszrOdpovedType { OdpovedInfo = Zarad(typPozadavku, Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_ID), Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_NAZEV), odpoved) };
		}

		protected IszrOdpovedType Prihlas(string typ, GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			if (Registr.Osoba(aifo) == null)
				return Vyrid(20, paramAsync, new GIszrOdpoved { Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.ObjNeexistuje });
			Odhlasit(typ, aifo);
			Registr.Prihlaseni.Add(new GIszrPrihlaseni
			{
				Typ = typ, Aifo = aifo.BaseValueTrimmed,
				IxsEsu = Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_ID), Nazev = Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_NAZEV),
				Agenda = m_oConfig.ISZR_ZadostInfoIszr.Agenda, Ovm = m_oConfig.ISZR_ZadostInfoIszr.Ovm, Ais = m_oConfig.ISZR_ZadostInfoIszr.Ais,
				Cas = DateTime.Now, Aktivita = 1
			});
			return Vyrid(20, paramAsync, new GIszrOdpoved());
		}

		protected IszrOdpovedType Odhlas(string typ, GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			if (Odhlasit(typ, aifo) == 0)
				return Vyrid(21, paramAsync, new GIszrOdpoved { Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.ZaznamNenalezen });
			return Vyrid(21, paramAsync, new GIszrOdpoved());
		}

		private int Odhlasit(string typ, GString aifo)
		{
			return Registr.Prihlaseni.RemoveAll(p => p.Typ == typ && p.Aifo == aifo.BaseValueTrimmed && p.Agenda == m_oConfig.ISZR_ZadostInfoIszr.Agenda);
		}
	}

	public class GRobCtiPodleUdaju : GRobBase
	{
		public GRobCtiPodleUdaju(GUserProcess userProcess) : base(userProcess) { }

		public GSzrsrobDataSet RobCtiPodleUdajuData(RobCtiPodleUdajuType request, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			AutorizaceType1 aut = request.AutorizaceInfo;
			int maxPocet = aut != null && aut.MaximalniPocetZaznamuSpecified ? aut.MaximalniPocetZaznamu : int.MaxValue;
			GIszrOdpoved odpoved = Vysledek(Registr.HledejOsoby(request.Zadost.RobCtiPodleUdajuData), maxPocet);
			return Odpovez(10, odpoved, paramAsync, out odpovedInfo, out stav);
		}
	}

	public class GRobCtiAifo : GRobBase
	{
		public GRobCtiAifo(GUserProcess userProcess) : base(userProcess) { }

		public GSzrsrobDataSet RobCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			GRobOsoba osoba = Registr.Osoba(aifo);
			GIszrOdpoved odpoved = Vysledek(osoba == null ? new GRobOsoba[0] : new[] { osoba }, int.MaxValue);
			return Odpovez(15, odpoved, paramAsync, out odpovedInfo, out stav);
		}

		/// <summary>NIA: AIFO osoby podle jejího identifikátoru v eIdentitě</summary>
		public GString EidentitaCtiAifoData(GString bsi, out OdpovedInfoType odpovedInfo, out NiaAplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			GRobOsoba osoba = Registr.Osoby.FirstOrDefault(o => o.Bsi == bsi.BaseValueTrimmed);
			GIszrOdpoved odpoved = osoba == null
				? new GIszrOdpoved { Data = GString.Null, Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.ZaznamNenalezen }
				: new GIszrOdpoved { Data = new GString(osoba.Aifo) };
			odpoved = Odpovez(16, Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_ID), Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_NAZEV), odpoved, out odpovedInfo);
			stav = odpoved == null ? null : new NiaAplikacniStatusType { VysledekKod = odpoved.Kod };
			return odpoved == null ? GString.Null : (GString)odpoved.Data;
		}
	}

	/// <summary>Vyzvednutí odpovědí asynchronních žádostí z fronty ISZR</summary>
	public class GRobAsyncOdpovedZFronty : GRobBase
	{
		public GRobAsyncOdpovedZFronty(GUserProcess userProcess) : base(userProcess) { }

		public GSzrsrobDataSet OdpovedZFrontyData(GString iszrZadostId, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			return Vydej(Vyzvedni(iszrZadostId, out odpovedInfo), out stav);
		}

		public OdpovedZFrontyType OdpovedZFronty(GString iszrZadostId, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			GIszrOdpoved odpoved = Registr.Vyzvedni(iszrZadostId) ?? new GIszrOdpoved { Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.ZadostNenalezena };
			return new OdpovedZFrontyType { IszrResult = new IszrOdpovedType { OdpovedInfo = Odpoved(iszrZadostId, odpoved.Kod, odpoved.Chyba) } };
		}

		/// <summary>Vyzvedne výpis využití údajů; vrátí datum, do kterého je výpis vyhotoven, není-li celý</summary>
		public GDateTime OdpovedZFrontyVypisVyuziti(GString iszrZadostId, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			GIszrOdpoved odpoved = Registr.Vyzvedni(iszrZadostId);
			if (odpoved == null)
			{
				odpovedInfo = Odpoved(iszrZadostId, VysledekKodType.CHYBA, GIszrRegistr.ZadostNenalezena);
				stav = null;
				return GDateTime.Null;
			}
			odpovedInfo = Odpoved(iszrZadostId, odpoved.Kod, odpoved.Chyba);
			stav = new RobAplikacniStatusType { VysledekKod = odpoved.Kod };
			return odpoved.Data as GDateTime ?? GDateTime.Null;
		}
	}

	/// <summary>Výpis využití údajů osoby; vyřizuje se vždy asynchronně</summary>
	public class GRobVypisVyuziti : GRobBase
	{
		public GRobVypisVyuziti(GUserProcess userProcess) : base(userProcess) { }

		public IszrOdpovedType RobVypisVyuziti(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync, GDateTime datOd, GDateTime datDo)
		{
			if (Registr.Osoba(aifo) == null)
				return new IszrOdpovedType { OdpovedInfo = Zarad(30, null, null, new GIszrOdpoved { Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.ObjNeexistuje }) };
			DateTime ted = DateTime.Now;
			GIszrVypis vypis = new GIszrVypis
			{
				Aifo = aifo.BaseValueTrimmed,
				Od = datOd.IsNull ? DateTime.MinValue : datOd.BaseValue,
				Do = datDo.IsNull || datDo.BaseValue > ted ? ted : datDo.BaseValue
			};
			vypis.Vyuziti = Registr.Vyuziti.Where(v => v.Aifo == vypis.Aifo && v.Cas >= vypis.Od && v.Cas <= vypis.Do).ToList();
			// požadované období sahá za okamžik vyhotovení: výpis je jen do něj
			GDateTime datumDo = !datDo.IsNull && datDo.BaseValue > ted ? new GDateTime(ted) : GDateTime.Null;
			OdpovedInfoType info = Zarad(30, Hodnota(paramAsync, ParametryAsyncUlozeni.ESU_ID), null, new GIszrOdpoved { Data = datumDo });
			vypis.ZadostId = info.IszrZadostId;
			Registr.Vypisy.Add(vypis);
			return new IszrOdpovedType { OdpovedInfo = info };
		}
	}

	/// <summary>Přihlášení a odhlášení odběru změn údajů osoby (ORG)</summary>
	public class GOrgPrihlasAifo : GRobBase
	{
		public GOrgPrihlasAifo(GUserProcess userProcess) : base(userProcess) { }

		public IszrOdpovedType OrgPrihlasZmeny(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			return Prihlas("ORG", aifo, paramAsync);
		}

		public IszrOdpovedType OrgOdhlasZmeny(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			return Odhlas("ORG", aifo, paramAsync);
		}
	}

	/// <summary>Přihlášení a odhlášení identifikátoru v AISV</summary>
	public class GAisvPrihlasId : GRobBase
	{
		public GAisvPrihlasId(GUserProcess userProcess) : base(userProcess) { }

		public IszrOdpovedType AisvPrihlasId(GString aifo)
		{
			return Prihlas("AISV", aifo, null);
		}

		public IszrOdpovedType AisvOdhlasId(GString aifo)
		{
			return Odhlas("AISV", aifo, null);
		}
	}
}
