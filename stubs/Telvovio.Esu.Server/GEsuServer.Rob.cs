// Stand-in for the ESU application server, ROB part (IGEsuRob): AIFO links, change subscriptions, address helpers, applying ROB answers (subject fields through the partial method PriAktualizaciZRob).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Iszr;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRuian.Interface;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuRob
	{
		/// <summary>Vazba subjektu na AIFO, ISEO nebo ISC (GIN-ESU_E)</summary>
		private class GAifoVazba
		{
			public string Typ, IxsEsu, Aifo, Agenda, Ovm, AgendovaRole, Uzivatel, DuvodUcel, AgendaZadostId, IszrZadostId, RegZadostId, AdresaKod, DorucAdresaKod;
			public int Ais;
			public DateTime? DatZmena;
			public bool Aktivni;
		}

		/// <summary>Načtený skript databáze</summary>
		public class GDbSkript
		{
			public string Nazev { get; set; }
			public string Faze { get; set; }
			public string Revize { get; set; }
		}

		private const short c_nRegistrRob = 1;
		private readonly List<GAifoVazba> m_oAifoVazby = new List<GAifoVazba>();

		/// <summary>Skripty načtené do databáze (vyplní správce)</summary>
		public List<GDbSkript> DbSkripty { get; } = new List<GDbSkript>();

		private static readonly Dictionary<ColSzrvrob, string> s_oSloupceSzrvrob = new Dictionary<ColSzrvrob, string>
		{
			{ ColSzrvrob.Aifo, "aifo" }, { ColSzrvrob.SledovatDoIdpav, "sledovat_do_idpav" }, { ColSzrvrob.DossId, "doss_id" }
		};

		/// <summary>Převezme údaje osoby z ROB do subjektu (implementuje část serveru se subjekty).</summary>
		partial void PriAktualizaciZRob(GString ixsEsu, GRobOsoba osoba);

		private IEnumerable<GAifoVazba> Vazby(string typ, GString ixsEsu, GString agenda)
		{
			return m_oAifoVazby.Where(v => v.Aktivni && v.Typ == typ && v.IxsEsu == ixsEsu.BaseValueTrimmed && (agenda.IsNull || v.Agenda == agenda.BaseValueTrimmed));
		}

		private GAifoVazba Vazba(string typ, GString ixsEsu, GString agenda, GString ovm, GInt32 ais)
		{
			GAifoVazba v = m_oAifoVazby.FirstOrDefault(x => x.Typ == typ && x.IxsEsu == ixsEsu.BaseValueTrimmed && x.Agenda == agenda.BaseValueTrimmed
				&& x.Ovm == ovm.BaseValueTrimmed && x.Ais == ais.BaseValue);
			if (v == null)
			{
				v = new GAifoVazba { Typ = typ, IxsEsu = ixsEsu.BaseValueTrimmed, Agenda = agenda.BaseValueTrimmed, Ovm = ovm.BaseValueTrimmed, Ais = ais.BaseValue };
				m_oAifoVazby.Add(v);
			}
			v.Aktivni = true;
			return v;
		}

		private static GString Text(string hodnota)
		{
			return hodnota == null ? GString.Null : new GString(hodnota);
		}

		GString IGEsuRob.GetAifo(GString ixsEsu, GString agenda)
		{
			GAifoVazba v = Vazby("AIFO", ixsEsu, agenda).FirstOrDefault();
			return v == null ? GString.Null : Text(v.Aifo);
		}

		GString IGEsuRob.GetAifoIseo(GString ixsEsu, GString ovm, GInt32 ais, GString agenda, out GInt16 nahradniAifo)
		{
			GAifoVazba v = Vazby("ISEO", ixsEsu, agenda).FirstOrDefault(x => x.Ovm == ovm.BaseValueTrimmed && x.Ais == ais.BaseValue);
			nahradniAifo = new GInt16(v == null ? 0 : 1);
			return v == null ? GString.Null : Text(v.Aifo);
		}

		GString IGEsuRob.GetAifoIsc(GString ixsEsu, GString ovm, GInt32 ais, GString agenda)
		{
			GAifoVazba v = Vazby("ISC", ixsEsu, agenda).FirstOrDefault(x => x.Ovm == ovm.BaseValueTrimmed && x.Ais == ais.BaseValue);
			return v == null ? GString.Null : Text(v.Aifo);
		}

		void IGEsuRob.ZneaktivniAifo(GString ixsEsu, GString aifo, GString agenda, GInt32 ais)
		{
			foreach (GAifoVazba v in Vazby("AIFO", ixsEsu, agenda).Where(x => x.Aifo == aifo.BaseValueTrimmed && (ais.IsNull || x.Ais == ais.BaseValue)))
				v.Aktivni = false;
		}

		GDateTime IGEsuRob.GetDatAktVazby(GString ixsEsu, GString aifo)
		{
			GAifoVazba v = Vazby("AIFO", ixsEsu, GString.Null).FirstOrDefault(x => x.Aifo == aifo.BaseValueTrimmed && x.DatZmena.HasValue);
			return v == null ? GDateTime.Null : new GDateTime(v.DatZmena.Value);
		}

		GDateTime IGEsuRob.GetDatAkt()
		{
			return new GDateTime(DateTime.Now);
		}

		GInt16 IGEsuRob.GetUrPriDleAgendy(GString agenda)
		{
			GIszrDataset.IszrAgendyRow r = UserProcess.SharedLogic.GetIszrAgendy(null, null, null).FirstOrDefault(a => a.agenda.BaseValueTrimmed == agenda.BaseValueTrimmed);
			return r == null ? GInt16.Null : r.s_prist_rob;
		}

		void IGEsuRob.UlozAifo(GString ixsEsu, GString aifo, GDateTime datZmena, GString agenda, GInt32 ais, GString agendaZadostId, GString izsrZadostId, GString regZadostId, GString adresaKod, GString dorucAdresaKod)
		{
			GAifoVazba v = Vazba("AIFO", ixsEsu, agenda, GString.Null, ais);
			v.Aifo = aifo;
			v.DatZmena = datZmena.IsNull ? (DateTime?)null : datZmena.BaseValue;
			v.AgendaZadostId = agendaZadostId;
			v.IszrZadostId = izsrZadostId;
			v.RegZadostId = regZadostId;
			v.AdresaKod = adresaKod;
			v.DorucAdresaKod = dorucAdresaKod;
		}

		void IGEsuRob.UlozAifoIseo(GString ixsEsu, GString aifoIseo, GString ovm, GInt32 ais, GString agenda, GString agendovaRole, GString uzivatel, GString duvodUcel, GString agendaZadostId, GString izsrZadostId, GString regZadostId)
		{
			UlozAifoOvm("ISEO", ixsEsu, aifoIseo, ovm, ais, agenda, agendovaRole, uzivatel, duvodUcel, agendaZadostId, izsrZadostId, regZadostId);
		}

		void IGEsuRob.UlozAifoIsc(GString ixsEsu, GString aifoIsc, GString ovm, GInt32 ais, GString agenda, GString agendovaRole, GString uzivatel, GString duvodUcel, GString agendaZadostId, GString izsrZadostId, GString regZadostId)
		{
			UlozAifoOvm("ISC", ixsEsu, aifoIsc, ovm, ais, agenda, agendovaRole, uzivatel, duvodUcel, agendaZadostId, izsrZadostId, regZadostId);
		}

		private void UlozAifoOvm(string typ, GString ixsEsu, GString aifo, GString ovm, GInt32 ais, GString agenda, GString agendovaRole, GString uzivatel, GString duvodUcel, GString agendaZadostId, GString izsrZadostId, GString regZadostId)
		{
			GAifoVazba v = Vazba(typ, ixsEsu, agenda, ovm, ais);
			v.Aifo = aifo;
			v.DatZmena = DateTime.Now;
			v.AgendovaRole = agendovaRole;
			v.Uzivatel = uzivatel;
			v.DuvodUcel = duvodUcel;
			v.AgendaZadostId = agendaZadostId;
			v.IszrZadostId = izsrZadostId;
			v.RegZadostId = regZadostId;
		}

		void IGEsuRob.OdstranitZFronty(GString ixsEsu, GString iszrZadostId)
		{
			Iszr.Odstran(iszrZadostId);
		}

		int IGEsuRob.JeNactenDBScript(GString scriptName)
		{
			return DbSkripty.Any(s => s.Nazev == scriptName.BaseValueTrimmed) ? 1 : 0;
		}

		GString IGEsuRob.MaxRevizeModulu(GString faze)
		{
			return Text(DbSkripty.Where(s => s.Faze == faze.BaseValueTrimmed).Select(s => s.Revize).OrderBy(r => r, StringComparer.Ordinal).LastOrDefault());
		}

		void IGEsuRob.AktualizaceEsuDleHromOvereni(GInt32 poradiHro, GString ixsEsu, GString aifo, GInt16 stavOver, GString iszrZadostId, GString frontaZadostId, GString status, GString ixsEsuHrom)
		{
			try
			{
				((IGEsuRob)this).Aktualizuj1EsuDleAifo(ixsEsu, aifo, new OdpovedInfoType { CasOdpovedi = DateTime.Now, IszrZadostId = iszrZadostId }, false, false);
			}
			catch (GException e)
			{
				status = status + " " + e.Message;
			}
			UlozStavHromOvereni(poradiHro, ixsEsu, stavOver, iszrZadostId, frontaZadostId, status);
		}

		private SeznamPrihlasenychZmenRobDataSet.SeznamPrihlasenychKeZmenamDataTable PrihlaseniKeZmenam(GFilter<ColSzrvrob>[] filters)
		{
			var tab = new SeznamPrihlasenychZmenRobDataSet.SeznamPrihlasenychKeZmenamDataTable();
			foreach (GIszrPrihlaseni p in Iszr.Prihlaseni)
			{
				var r = tab.NewRow();
				r.aifo = p.Aifo;
				r.doss_id = p.IxsEsu;
				r.nazev = p.Nazev;
				r.typ = p.Typ;
				r.agenda = p.Agenda;
				r.sledovat_do_idpav = p.Aktivita;
				r.dat_prihlaseni = p.Cas;
				tab.Rows.Add(r);
			}
			return GFiltr.VyberKopii(tab, filters, f => s_oSloupceSzrvrob[f]);
		}

		SeznamPrihlasenychZmenRobDataSet.SeznamPrihlasenychKeZmenamDataTable IGEsuRob.SeznamPrihlasenychKeZmenam(bool logovatGdpr, GString ixp, GFilter<ColSzrvrob>[] filters)
		{
			return PrihlaseniKeZmenam(filters);
		}

		GInt32 IGEsuRob.PocetPrihlasenychKeZmenam(GFilter<ColSzrvrob>[] filters)
		{
			return PrihlaseniKeZmenam(filters).Count;
		}

		bool IGEsuRob.ExistujeDorucANeexistujeZalozeneEsuDoruc(GString aifo)
		{
			GRobOsoba osoba = Iszr.Osoba(aifo);
			return osoba != null && osoba.DorucAdresaKod != 0
				&& !m_oAifoVazby.Any(v => v.Aktivni && v.Aifo == osoba.Aifo && !string.IsNullOrEmpty(v.DorucAdresaKod));
		}

		GString[] IGEsuRob.AktualizujEsuDleAifo(GString aifo, OdpovedInfoType odpovedInfo)
		{
			List<GString> chyby = new List<GString>();
			foreach (string ixs in m_oAifoVazby.Where(v => v.Aktivni && v.Typ == "AIFO" && v.Aifo == aifo.BaseValueTrimmed).Select(v => v.IxsEsu).Distinct().ToList())
			{
				try
				{
					((IGEsuRob)this).Aktualizuj1EsuDleAifo(ixs, aifo, odpovedInfo, false, false);
				}
				catch (GException e)
				{
					chyby.Add(ixs + ":" + e.Message);
				}
			}
			return chyby.ToArray();
		}

		GString IGEsuRob.Aktualizuj1EsuDleAifo(GString ixsEsu, GString aifo, OdpovedInfoType odpovedInfo, bool zalozDorucovaci, bool zneaktivnitOstatniDorucovaciPriNeexistenciVSzr)
		{
			GRobOsoba osoba = Iszr.Osoba(aifo);
			if (osoba == null)
			{
				if (zneaktivnitOstatniDorucovaciPriNeexistenciVSzr)
					foreach (GAifoVazba v in m_oAifoVazby.Where(x => x.Aifo == aifo.BaseValueTrimmed && x.IxsEsu != ixsEsu.BaseValueTrimmed && !string.IsNullOrEmpty(x.DorucAdresaKod)))
						v.Aktivni = false;
				throw new GException(GIszrRegistr.ObjNeexistuje);
			}
			PriAktualizaciZRob(ixsEsu, osoba);
			GAifoVazba vazba = Vazba("AIFO", ixsEsu, UserProcess.SharedLogic.IszrDefaultAgenda, GString.Null, new GInt32(UserProcess.SharedLogic.IszrAis));
			vazba.Aifo = osoba.Aifo;
			vazba.DatZmena = odpovedInfo == null ? DateTime.Now : odpovedInfo.CasOdpovedi;
			vazba.IszrZadostId = odpovedInfo == null ? null : odpovedInfo.IszrZadostId;
			vazba.AdresaKod = osoba.AdresniMistoKod == 0 ? null : osoba.AdresniMistoKod.ToString();
			vazba.DorucAdresaKod = osoba.DorucAdresaKod == 0 ? null : osoba.DorucAdresaKod.ToString();
			return ixsEsu;
		}

		void IGEsuRob.AktualizujAdresuDoPolozek(GSzrsadrDsDataSet.SeznamRow ds, ref GString obec, ref GString ulice, ref GString castObce, ref GString cisloOrientacni, ref GString cisloPopisne, ref GString psc)
		{
			if (ds == null)
				return;
			obec = ds.obec_nazev;
			ulice = ds.ulice_nazev;
			castObce = ds.cast_obce_nazev;
			cisloOrientacni = ds.cislo_orientacni.ToString() + ds.cislo_or_pismeno.ToString();
			cisloPopisne = ds.cislo_domovni.ToString();
			psc = ds.posta_kod.ToString();
		}

		/// <summary>Tvar: [ul.] ulice [č.p.][/č.or.], [část obce,] [PSČ] obec</summary>
		bool IGEsuRob.RozeberJednoradkovyTvarAdresy(string adresaTxt, ref GString ulice, ref GString castObce, ref GString cor, ref GString cpop, ref GString obec, ref GString psc)
		{
			string[] casti = (adresaTxt ?? "").Split(',').Select(c => c.Trim()).Where(c => c != "" && c != "_").ToArray();
			if (casti.Length < 2)
				return false;
			Match u = Regex.Match(casti[0], @"^(?:ul\.\s*)?(.*?)\s*(\d+)?(?:/(\d+\w?))?$");
			ulice = u.Groups[1].Value;
			cpop = u.Groups[2].Value;
			cor = u.Groups[3].Value;
			castObce = casti.Length > 2 ? casti[1] : "";
			Match o = Regex.Match(casti[casti.Length - 1], @"^(\d{3}\s?\d{2})?\s*(.*)$");
			psc = o.Groups[1].Value.Replace(" ", "");
			obec = o.Groups[2].Value;
			return obec.BaseValueTrimmed != "";
		}

		string IGEsuRob.GetMistoSvetCr(GString mistoSvet, GInt16 mistoNarozObec, GInt32 mistoNarozCr)
		{
			string obec = "";
			if (!mistoNarozCr.IsNull && mistoNarozCr.BaseValue != 0)
			{
				GRuianAdresa a = Iszr.Adresy.FirstOrDefault(x => x.ObecKod == mistoNarozCr.BaseValue);
				obec = a == null ? mistoNarozCr.ToString() : a.Obec;
			}
			string svet = mistoSvet.BaseValueTrimmed;
			return obec == "" ? svet : svet == "" ? obec : obec + ", " + svet;
		}

		GSzrsaktDataSet.SeznamDataTable IGEsuRob.SeznamSledovaniZmen(GFilter<ColSzrsakt>[] filters)
		{
			GSzrsaktDataSet.SeznamDataTable tab = new GSzrsaktDataSet.SeznamDataTable();
			foreach (GIszrPrihlaseni p in Iszr.Prihlaseni)
			{
				GSzrsaktDataSet.SeznamRow r = tab.NewRow();
				r.typ_registr = c_nRegistrRob;
				r.aifo = p.Aifo;
				r.ovm = p.Ovm;
				r.ais = p.Ais;
				r.agenda = p.Agenda;
				r.aktivita = p.Aktivita;
				tab.Rows.Add(r);
			}
			return GFiltr.VyberKopii(tab, filters);
		}

		GInt32 IGEsuRob.PocetRobPrihlasenychKeZmenam(GString agenda, GInt32 ais)
		{
			return Iszr.Prihlaseni.Count(p => p.Agenda == agenda.BaseValueTrimmed && p.Ais == ais.BaseValue);
		}

		void IGEsuRob.NastavAktivituSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, GInt16 aktivita)
		{
			if (typRegistr.BaseValue != c_nRegistrRob)
				return;
			foreach (GIszrPrihlaseni p in Iszr.Prihlaseni.Where(p => p.Ovm == ovm.BaseValueTrimmed && p.Ais == ais.BaseValue && p.Agenda == agenda.BaseValueTrimmed))
				p.Aktivita = aktivita;
		}
	}
}
