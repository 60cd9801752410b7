// Stand-in for the ESU application server: the subjects (GINSESU, one store for every part of the server), their addresses, links, favourites, history, bank details, code lists and the verification log (IGDetGinsesu).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Interface.v3xsd;
using Telvovio.Support.DataMessage;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGDetGinsesu
	{
		private const string IxsNovehoSubjektu = "0000SE00000M";
		private const short AktivniSubjekt = 100;
		private const short DorucovaciAdresa = 2;

		#region úložiště
		/// <summary>Subjekty ESU</summary>
		public SeznamExternichSubjektuDataSet.SeznamExternichSubjektuDataTable Subjekty { get; } = new SeznamExternichSubjektuDataSet.SeznamExternichSubjektuDataTable();
		/// <summary>Protokol ověření v externích registrech (klíč logPorCislo + idReg + položka)</summary>
		public ExtRegOverSeznamDataSet.ExtRegOverSeznamDataTable ProtokolOvereni { get; } = new ExtRegOverSeznamDataSet.ExtRegOverSeznamDataTable();
		/// <summary>Místní registr GINSTEO, plní ho volající</summary>
		public SeznamSubjektuGinsteoDataSet.SeznamSubjektuGinsteoDataTable Ginsteo { get; } = new SeznamSubjektuGinsteoDataSet.SeznamSubjektuGinsteoDataTable();
		public OblibeneDataTable Oblibene { get; } = new OblibeneDataTable();
		public EkovbicDataTable Ekovbic { get; } = new EkovbicDataTable();
		public GinsexuDataTable Ginsexu { get; } = new GinsexuDataTable();
		public IntddavDataTable Intddav { get; } = new IntddavDataTable();
		public DokumentyDataTable Dokumenty { get; } = new DokumentyDataTable();
		public TypyOrganizaceDataTable TypyOrganizace { get; } = new TypyOrganizaceDataTable();
		public TypyEsuDataTable TypyEsu { get; } = new TypyEsuDataTable();
		public StatyDataTable Staty { get; } = new StatyDataTable();
		public UrovnePristupuDataTable UrovnePristupu { get; } = new UrovnePristupuDataTable();

		public class OblibeneDataTable : GDataTable<OblibeneRow> { }
		public class OblibeneRow : GDataRow
		{
			public OblibeneRow(DataRowBuilder b) : base(b) { }
			public GInt16 kriterium { get { return Get<GInt16>(); } set { Set(value); } }
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
		}

		public class EkovbicDataTable : GDataTable<EkovbicRow> { }
		public class EkovbicRow : GDataRow
		{
			public EkovbicRow(DataRowBuilder b) : base(b) { }
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GString bic { get { return Get<GString>(); } set { Set(value); } }
			public GString bic_poznamka { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 bic_aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 bic_typ_ban { get { return Get<GInt16>(); } set { Set(value); } }
		}

		/// <summary>Externí identifikátory subjektů (GINSEXU)</summary>
		public class GinsexuDataTable : GDataTable<GinsexuRow> { }
		public class GinsexuRow : GDataRow
		{
			public GinsexuRow(DataRowBuilder b) : base(b) { }
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GString id_ext { get { return Get<GString>(); } set { Set(value); } }
		}

		/// <summary>Dávky zpráv datových schránek se subjektem (INTDDAV)</summary>
		public class IntddavDataTable : GDataTable<IntddavRow> { }
		public class IntddavRow : GDataRow
		{
			public IntddavRow(DataRowBuilder b) : base(b) { }
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
		}

		/// <summary>Dokumenty podle PID: typ dokumentu a agenda</summary>
		public class DokumentyDataTable : GDataTable<DokumentRow> { }
		public class DokumentRow : GDataRow
		{
			public DokumentRow(DataRowBuilder b) : base(b) { }
			public GString ixp { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_typ { get { return Get<GString>(); } set { Set(value); } }
			public GString typ_dokumentu { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_ag { get { return Get<GInt16>(); } set { Set(value); } }
			public GString akt_znacka { get { return Get<GString>(); } set { Set(value); } }
		}

		/// <summary>Číselník typů organizace: typ subjektu, kód právní formy, typ schránky ISDS</summary>
		public class TypyOrganizaceDataTable : GDataTable<TypOrganizaceRow> { }
		public class TypOrganizaceRow : GDataRow
		{
			public TypOrganizaceRow(DataRowBuilder b) : base(b) { }
			public GInt16 typ_org { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 typ_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GString kod_pr_formy { get { return Get<GString>(); } set { Set(value); } }
			public GString typ_isds { get { return Get<GString>(); } set { Set(value); } }
		}

		public class TypyEsuDataTable : GDataTable<TypEsuRow> { }
		public class TypEsuRow : GDataRow
		{
			public TypEsuRow(DataRowBuilder b) : base(b) { }
			public GInt16 typ_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		}

		public class StatyDataTable : GDataTable<StatRow> { }
		public class StatRow : GDataRow
		{
			public StatRow(DataRowBuilder b) : base(b) { }
			public GInt16 stat { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString sis_aa { get { return Get<GString>(); } set { Set(value); } }
		}

		public class UrovnePristupuDataTable : GDataTable<UrovenPristupuRow> { }
		public class UrovenPristupuRow : GDataRow
		{
			public UrovenPristupuRow(DataRowBuilder b) : base(b) { }
			public GInt16 ur_pri { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		}
		#endregion

		#region pomocné
		private static string Txt(GString hodnota)
		{
			return (object)hodnota == null ? "" : hodnota.BaseValueTrimmed;
		}

		private static bool Stejne(GString a, GString b)
		{
			return string.Equals(Txt(a), Txt(b), StringComparison.CurrentCultureIgnoreCase);
		}

		private SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow Radek(GString ixsEsu)
		{
			string ixs = Txt(ixsEsu);
			return ixs == "" ? null : Subjekty.FirstOrDefault(r => Txt(r.ixs_esu) == ixs);
		}

		private SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow Subjekt(GString ixsEsu)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu);
			if (r == null)
				throw new GNonFatalException(23400084, 23420031, Txt(ixsEsu));
			return r;
		}

		/// <summary>Hledaný subjekt: aktivní má přednost</summary>
		private SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow Najdi(Func<SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow, bool> podminka, GString ixsSkup = null)
		{
			return Subjekty.Where(podminka).Where(r => Txt(ixsSkup) == "" || IsEsuGroupMember(r.ixs_esu, ixsSkup))
				.OrderBy(r => r.aktivita == AktivniSubjekt ? 0 : 1).FirstOrDefault();
		}

		private static GString Ixs(SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r, out GString esuTxt)
		{
			esuTxt = r == null ? new GString("") : r.esu_txt;
			return r == null ? new GString("") : r.ixs_esu;
		}

		/// <summary>Založí aktivní subjekt s dalším identifikátorem v řadě</summary>
		private SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow NovySubjekt()
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekty.NewRow();
			r.ixs_esu = NovyIxs();
			// nový subjekt je sám svým ekonomickým subjektem
			r.ixs_eko = r.ixs_esu;
			r.aktivita = AktivniSubjekt;
			r.dat_zal = DateTime.Now;
			Subjekty.Rows.Add(r);
			return r;
		}

		/// <summary>Další identifikátor subjektu podle uložených</summary>
		private string NovyIxs()
		{
			int posledni = Subjekty.Select(r => Txt(r.ixs_esu)).Where(i => i.StartsWith("0000SE"))
				.Select(i => { int n; return int.TryParse(i.Substring(6), out n) ? n : 0; }).DefaultIfEmpty(0).Max();
			return "0000SE" + (posledni + 1).ToString("D6");
		}

		/// <summary>Záznam změny subjektu do historie (GINHESU)</summary>
		private void ZapisHistorie(GString ixsEsu, short zmena, GString ixp, GString duvodUcel)
		{
			GinhesuRow h = NovyZaznamHistorie(ixsEsu, zmena, UserProcess.SessionInfo.TypAg, 0, ixp);
			h.duvod_ucel = duvodUcel;
			Historie.Rows.Add(h);
		}

		/// <summary>Odstranění subjektu z evidence (po výmazu jeho historie)</summary>
		partial void OdstranEsu(string ixsEsu)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu);
			if (r != null)
				r.Table.Rows.Remove(r);
		}

		/// <summary>Zapíše změnu subjektu: datum a kdo změnil</summary>
		private GDateTime Zmeneno(SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r)
		{
			r.dat_zmena = DateTime.Now;
			r.zmenu_prov = UserProcess.SessionInfo.IxsSu;
			return r.dat_zmena;
		}

		private static List<short> Urovne(string seznam)
		{
			short u;
			return seznam.Split(',').Where(s => short.TryParse(s, out u)).Select(short.Parse).ToList();
		}

		/// <summary>Úroveň přístupu patří mezi úrovně uživatele; bez nastavení smí všechny</summary>
		private static bool UrovenPovolena(GInt16 urPri, string seznam)
		{
			List<short> urovne = Urovne(seznam);
			return urovne.Count == 0 || urovne.Contains(urPri.BaseValue);
		}

		/// <summary>Seznamy úrovní z nastavených parametrů, spojené čárkou</summary>
		private string ParametryUrovni(params string[] parametry)
		{
			return string.Join(",", parametry.Select(p => Configuration.GetDatabaseParameter(p, "").Trim()).Where(p => p != ""));
		}

		private static string TextEsu(SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r)
		{
			string ulice = (Txt(r.ulice) != "" ? Txt(r.ulice) : Txt(r.cast_obce)) + " " + Txt(r.cpop) + (Txt(r.cor) != "" ? "/" + Txt(r.cor) : "");
			return string.Join(", ", new[] { Txt(r.nazev), ulice.Trim(), (Txt(r.psc) + " " + Txt(r.obec)).Trim() }.Where(s => s != ""));
		}
		#endregion

		#region detail
		public void ReadGinsesuDetail(GString ixsEsu, ref GString idEsu, ref GInt16 typEsu, ref GString nazev, ref GString zkratka, ref GString poznamka,
			ref GInt16 stupenVerifikace, ref GInt16 stat, ref GString psc, ref GString obec, ref GString castObce, ref GString ulice,
			ref GString cisloOrientacni, ref GString cisloPopisne, ref GString kodUirAdr, ref GString poBox, ref GString telefon, ref GString eMail,
			ref GString fax, ref GString obchodniJmeno, ref GInt16 typOrganizace, ref GString ico, ref GString dic, ref GString rodneCislo,
			ref GString jmeno, ref GString prijmeni, ref GString titulPred, ref GString titulZa, ref GString st0, ref GString st1, ref GString st2,
			ref GString st3, ref GString st4, ref GString st5, ref GString st6, ref GString st7, ref GInt16 urPri, ref GString esuTxt,
			ref GInt16 prizDph, ref GInt16 neaktObaInt, ref GString url, ref GDate datNar, ref GDecimal bio, ref GInt32 kodO, ref GInt32 pco,
			ref GString ixsOso, ref GInt16 aktivita, ref GDateTime datZmena, ref GString zmenuProv, ref GString typUpadkuTxt, ref GString urlUpadku,
			ref GString ixsNad, ref GInt16 statSp, ref GString gpsSirka, ref GString gpsDelka, ref GInt16 prizUmrti, ref GDate datUmrti, ref GString oc,
			ref GInt16 pohlavi, ref GInt16 rodStav, ref GInt16 typAdr, ref GString rodPrijmeni, ref GString mistoNar, ref GString prezdivka,
			ref GString ixsEsuZam, ref GString idDs, ref GString idGex, ref GDateTime datAktDs, ref GString ixsEko, ref GInt16 prizInt,
			ref GString euId, ref GString lei, ref GString eori, ref GString seedId, ref GString idEu, ref GString skEdeskId, ref GString rodneJmeno)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			idEsu = r.ixs_esu; typEsu = r.typ_esu; nazev = r.nazev; zkratka = r.zkratka; poznamka = r.poznamka;
			stupenVerifikace = r.stupen_ver; stat = r.stat; psc = r.psc; obec = r.obec; castObce = r.cast_obce; ulice = r.ulice;
			cisloOrientacni = r.cor; cisloPopisne = r.cpop; kodUirAdr = r.adresa_kod; poBox = r.po_box; telefon = r.tel; eMail = r.mail;
			fax = r.fax; obchodniJmeno = r.ob_jmeno; typOrganizace = r.typ_org; ico = r.ico; dic = r.dic; rodneCislo = r.rodne_cislo;
			jmeno = r.jmeno; prijmeni = r.prijmeni; titulPred = r.tit_pred; titulZa = r.tit_za; st0 = r.st0; st1 = r.st1; st2 = r.st2;
			st3 = r.st3; st4 = r.st4; st5 = r.st5; st6 = r.st6; st7 = r.st7; urPri = r.ur_pri; esuTxt = r.esu_txt;
			prizDph = r.priz_dph; neaktObaInt = r.neakt_oba_int; url = r.url; datNar = r.dat_nar; bio = r.bio; kodO = r.kod_o; pco = r.pco;
			ixsOso = r.ixs_oso; aktivita = r.aktivita; datZmena = r.dat_zmena; zmenuProv = r.zmenu_prov; typUpadkuTxt = r.typ_upadku_txt; urlUpadku = r.url_upadku;
			ixsNad = r.ixs_nad; statSp = r.stat_sp; gpsSirka = r.gps_sirka; gpsDelka = r.gps_delka; prizUmrti = r.priz_umrti; datUmrti = r.dat_umrti; oc = r.oc;
			pohlavi = r.pohlavi; rodStav = r.rod_stav; typAdr = r.typ_adr; rodPrijmeni = r.rod_prijmeni; mistoNar = r.misto_nar; prezdivka = r.prezdivka;
			ixsEsuZam = r.ixs_esu_zam; idDs = r.id_ds; idGex = r.id_gex; datAktDs = r.dat_akt_ds; ixsEko = r.ixs_eko; prizInt = r.priz_int;
			euId = r.eu_id; lei = r.lei; eori = r.eori; seedId = r.seed_id; idEu = r.id_eu; skEdeskId = r.sk_edesk_id; rodneJmeno = r.rodne_jmeno;
			GinsrupRow upadek = Upadek(r.ico, r.rodne_cislo);
			typUpadkuTxt = StavInsolvence(upadek);
			urlUpadku = upadek == null ? GString.Null : upadek.url_upadku;
		}

		/// <summary>Řádek zapisovaného subjektu: uložený, nebo nový s dalším identifikátorem</summary>
		private SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow ZapisovanySubjekt(GString idEsu, GString ixp, GString duvodUcel)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Txt(idEsu) == IxsNovehoSubjektu ? null : Radek(idEsu);
			if (r != null)
			{
				ZapisHistorie(r.ixs_esu, 200, ixp, duvodUcel);
				return r;
			}
			r = NovySubjekt();
			ZapisHistorie(r.ixs_esu, 100, ixp, duvodUcel);
			return r;
		}

		private void DokonciZapis(SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r, GString esuTxt)
		{
			r.esu_txt = Txt(esuTxt) != "" ? esuTxt : new GString(TextEsu(r));
			Zmeneno(r);
		}

		public GString WriteGinsesuDetail61AifoNew(GString idEsu, GInt16 typEsu, GString nazev, GString zkratka, GString poznamka, GInt16 stupenVerifikace,
			GInt16 stat, GString psc, GString obec, GString castObce, GString ulice, GString cisloOrientacni, GString cisloPopisne, GString kodUirAdr,
			GString poBox, GString telefon, GString eMail, GString fax, GString obchodniJmeno, GInt16 typOrganizace, GString ico, GString dic,
			GString rodneCislo, GString jmeno, GString prijmeni, GString titulPred, GString titulZa, GString st0, GString st1, GString st2, GString st3,
			GString st4, GString st5, GString st6, GString st7, GInt16 urPri, GString esuTxt, GInt16 prizDph, GInt16 neaktObaInt, GString url,
			GDate datNar, GDecimal bio, GInt32 kodO, GInt32 pco, GString ixsOso, GInt16 statSp, GString gpsSirka, GString gpsDelka, GInt16 prizUmrti,
			GDate datUmrti, GString oc, GInt16 pohlavi, GInt16 rodStav, GInt16 typAdr, GString rodPrijmeni, GString mistoNar, GString prezdivka,
			GString ixsEsuZam, GString idDs, GDateTime datAktDs, GString idGex, GString partnerUct, GString aifo, GString iszrAgenda, GInt32 ais,
			GString agendaZadostId, GString iszrZadostId, GString regOdpovedId, GString kodUirAdrDoruc, GString miJmeno, GString miPrijmeni,
			GString euId, GString lei, GString eori, GString seedId, GString idEu, GString skEdeskId, GString rodneJmeno, GString aifoIseo,
			GString aifoIsc, string ixp, string duvodUcel)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = ZapisovanySubjekt(idEsu, ixp, duvodUcel);
			r.typ_esu = typEsu; r.nazev = nazev; r.zkratka = zkratka; r.poznamka = poznamka; r.stupen_ver = stupenVerifikace;
			r.stat = stat; r.psc = psc; r.obec = obec; r.cast_obce = castObce; r.ulice = ulice; r.cor = cisloOrientacni; r.cpop = cisloPopisne; r.adresa_kod = kodUirAdr;
			r.po_box = poBox; r.tel = telefon; r.mail = eMail; r.fax = fax; r.ob_jmeno = obchodniJmeno; r.typ_org = typOrganizace; r.ico = ico; r.dic = dic;
			r.rodne_cislo = rodneCislo; r.jmeno = jmeno; r.prijmeni = prijmeni; r.tit_pred = titulPred; r.tit_za = titulZa; r.st0 = st0; r.st1 = st1; r.st2 = st2; r.st3 = st3;
			r.st4 = st4; r.st5 = st5; r.st6 = st6; r.st7 = st7; r.ur_pri = urPri; r.priz_dph = prizDph; r.neakt_oba_int = neaktObaInt; r.url = url;
			r.dat_nar = datNar; r.bio = bio; r.kod_o = kodO; r.pco = pco; r.ixs_oso = ixsOso; r.stat_sp = statSp; r.gps_sirka = gpsSirka; r.gps_delka = gpsDelka; r.priz_umrti = prizUmrti;
			r.dat_umrti = datUmrti; r.oc = oc; r.pohlavi = pohlavi; r.rod_stav = rodStav; r.typ_adr = typAdr; r.rod_prijmeni = rodPrijmeni; r.misto_nar = mistoNar; r.prezdivka = prezdivka;
			r.ixs_esu_zam = ixsEsuZam; r.id_ds = idDs; r.dat_akt_ds = datAktDs; r.id_gex = idGex; r.partner_uct = partnerUct;
			r.adresa_kod_doruc = kodUirAdrDoruc; r.mi_jmeno = miJmeno; r.mi_prijmeni = miPrijmeni;
			r.eu_id = euId; r.lei = lei; r.eori = eori; r.seed_id = seedId; r.id_eu = idEu; r.sk_edesk_id = skEdeskId; r.rodne_jmeno = rodneJmeno;
			DokonciZapis(r, esuTxt);
			// vazby na AIFO, AIFO ISEO a ISC drží část serveru pro ROB
			IGEsuRob rob = this;
			if (Txt(aifo) != "")
				rob.UlozAifo(r.ixs_esu, aifo, r.dat_zmena, iszrAgenda, ais, agendaZadostId, iszrZadostId, regOdpovedId, kodUirAdr, kodUirAdrDoruc);
			if (Txt(aifoIseo) != "")
				rob.UlozAifoIseo(r.ixs_esu, aifoIseo, UserProcess.SharedLogic.IszrOvm, ais, iszrAgenda, UserProcess.SharedLogic.IszrDefaultRole,
					UserProcess.SessionInfo.IxsSu, duvodUcel, agendaZadostId, iszrZadostId, regOdpovedId);
			if (Txt(aifoIsc) != "")
				rob.UlozAifoIsc(r.ixs_esu, aifoIsc, UserProcess.SharedLogic.IszrOvm, ais, iszrAgenda, UserProcess.SharedLogic.IszrDefaultRole,
					UserProcess.SessionInfo.IxsSu, duvodUcel, agendaZadostId, iszrZadostId, regOdpovedId);
			return r.ixs_esu;
		}

		public GString WriteGinsesuDetail61(GString idEsu, string licAdr, GString poznamka, GString zkratka, GString nazev, GString obchodniJmeno,
			GInt16 typEsu, GInt16 stupenVerifikace, GString ixsNad, GInt16 stat, GString psc, GString obec, GString castObce, GString ulice,
			GString cisloOrientacni, GString cisloPopisne, GString ico, GString dic, GString telefon, GString eMail, GString fax, GString ixsSu,
			GInt16 oko, GInt16 eca, GInt16 automatVo, GInt16 typAdrZapisu, GInt16 typOrganizace, GString ixsRef, GString rodneCislo, GString ixsPrev,
			GString jmeno, GString prijmeni, GString titulPred, GString titulZa, GString poBox, GString st0, GString st1, GString st2, GString st3,
			GString st4, GString st5, GString st6, GString st7, GString ixsEsu, GInt16 urPri, GDateTime datZmena, GString kodUirAdr, GString ixsOso,
			GInt16 prizDph, GInt16 prizVp, GInt16 prizInt, GInt16 neaktObaInt, GInt16 aktualizovat, GString url, GDate datNar, GDecimal bio,
			GInt32 kodO, GInt32 pco, GInt16 statSp, GString gpsSirka, GString gpsDelka, GInt16 prizUmrti, GDate datUmrti, GString oc,
			GInt16 pohlavi, GInt16 rodStav, GInt16 typAdr, GString rodPrijmeni, GString mistoNar, GString prezdivka, GString ixsEsuZam, GString idDs,
			GDateTime datAktDs, GString idGex, GString partnerUct, ref GDateTime datRozhraniNaZhlazeno, ref GString idEsazko, string ixp,
			string duvodUcel, string idEu, string urlAutority)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = ZapisovanySubjekt(idEsu, ixp, duvodUcel);
			r.poznamka = poznamka; r.zkratka = zkratka; r.nazev = nazev; r.ob_jmeno = obchodniJmeno; r.typ_esu = typEsu; r.stupen_ver = stupenVerifikace;
			r.ixs_nad = ixsNad; r.stat = stat; r.psc = psc; r.obec = obec; r.cast_obce = castObce; r.ulice = ulice; r.cor = cisloOrientacni; r.cpop = cisloPopisne;
			r.ico = ico; r.dic = dic; r.tel = telefon; r.mail = eMail; r.fax = fax; r.typ_org = typOrganizace; r.rodne_cislo = rodneCislo; r.ixs_prev = ixsPrev;
			r.jmeno = jmeno; r.prijmeni = prijmeni; r.tit_pred = titulPred; r.tit_za = titulZa; r.po_box = poBox; r.st0 = st0; r.st1 = st1; r.st2 = st2; r.st3 = st3;
			r.st4 = st4; r.st5 = st5; r.st6 = st6; r.st7 = st7; r.ur_pri = urPri; r.adresa_kod = kodUirAdr; r.ixs_oso = ixsOso;
			r.priz_dph = prizDph; r.priz_int = prizInt; r.neakt_oba_int = neaktObaInt; r.url = url; r.dat_nar = datNar; r.bio = bio;
			r.kod_o = kodO; r.pco = pco; r.stat_sp = statSp; r.gps_sirka = gpsSirka; r.gps_delka = gpsDelka; r.priz_umrti = prizUmrti; r.dat_umrti = datUmrti; r.oc = oc;
			r.pohlavi = pohlavi; r.rod_stav = rodStav; r.typ_adr = typAdr; r.rod_prijmeni = rodPrijmeni; r.misto_nar = mistoNar; r.prezdivka = prezdivka; r.ixs_esu_zam = ixsEsuZam; r.id_ds = idDs;
			r.dat_akt_ds = datAktDs; r.id_gex = idGex; r.partner_uct = partnerUct; r.id_eu = idEu; r.url_autority = urlAutority;
			DokonciZapis(r, GString.Null);
			datRozhraniNaZhlazeno = r.dat_zmena;
			return r.ixs_esu;
		}

		/// <summary>Záznam ARES (nejnižší služby) pro IČO</summary>
		private EsuEkonomickySubjektDataSet.EkonomickySubjektRow AresSubjekt(GString ico)
		{
			return Ares.EkonomickySubjekt.Where(a => Txt(ico) != "" && Stejne(a.ICO, ico)).OrderBy(a => a.TypSluzby.BaseValue).FirstOrDefault();
		}

		/// <summary>Subjekt podle ARES (daný, bez něj nový); null s chybou, když ARES IČO nezná</summary>
		private SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow ZapisDleAres(GString ixsEsu, GString ico, GString ixp, GString duvodUcel, out string chyba)
		{
			EsuEkonomickySubjektDataSet.EkonomickySubjektRow a = AresSubjekt(ico);
			chyba = a == null ? GResources.GetResourceText(23420034, Txt(ico)) : "";
			if (a == null)
				return null;
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = ZapisovanySubjekt(Radek(ixsEsu) == null ? IxsNovehoSubjektu : ixsEsu, ixp, duvodUcel);
			r.ico = a.ICO; r.dic = a.Dic; r.nazev = a.Nazev; r.ob_jmeno = a.Nazev; r.obec = a.NazevObce; r.cast_obce = a.NazevCastiObce;
			r.ulice = a.NazevUlice; r.cpop = a.CisloDomu; r.cor = a.CisloOrientacni; r.psc = a.PSC; r.adresa_kod = a.AdresaKod;
			r.typ_org = GetTypOrgDleKodPrFormy(a.KodPravniFormy, r.typ_org);
			if (!GetTypEsuDleTypuOrg(r.typ_org).IsNull)
				r.typ_esu = GetTypEsuDleTypuOrg(r.typ_org);
			r.aktualizovano = 1;
			DokonciZapis(r, GString.Null);
			return r;
		}

		/// <summary>Aktualizuje subjekt (bez něj založí nový) podle ARES; vrací jeho identifikátor, nebo prázdný s chybou</summary>
		public GString WriteGinsesuDleAres(GString ixsEsu, GString overovaneIco, out string chyba)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = ZapisDleAres(ixsEsu, overovaneIco, GString.Null, GString.Null, out chyba);
			return r == null ? new GString("") : r.ixs_esu;
		}

		/// <summary>Založí subjekt podle ARES s doplněnými údaji</summary>
		public GString WriteGinsesuDleAres(GString overovaneIco, GString ixp, GString duvodUcel, GString jmeno, GString prijmeni, GString idDs, GString mail,
			GString telefon, GString zkratka, GString poznamka, out string chyba)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = ZapisDleAres(GString.Null, overovaneIco, ixp, duvodUcel, out chyba);
			if (r == null)
				return new GString("");
			r.jmeno = jmeno; r.prijmeni = prijmeni; r.id_ds = idDs; r.mail = mail; r.tel = telefon; r.zkratka = zkratka; r.poznamka = poznamka;
			return r.ixs_esu;
		}

		public void ReadEsuRcIcoEsuTxt(GString ixsEsu, out GString nazev, out GInt16 urPri, out GString rc, out GString ico, out GString oc, out GString dic,
			out GString esuTxt, out GInt16 aktivita, out GString ixsEko, out GString ixsPrev, out GInt16 stat)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			nazev = r.nazev; urPri = r.ur_pri; rc = r.rodne_cislo; ico = r.ico; oc = r.oc; dic = r.dic;
			esuTxt = r.esu_txt; aktivita = r.aktivita; ixsEko = r.ixs_eko; ixsPrev = r.ixs_prev; stat = r.stat;
		}

		public void ReadMatricniIdentita(GString ixsEsu, out GString miJmeno, out GString miPrijmeni)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			miJmeno = r.mi_jmeno;
			miPrijmeni = r.mi_prijmeni;
		}

		public void ReadEkovbicDetail(GString ixsEsu, ref GString bic, ref GString bicPoznamka, ref GInt16 bicAktivita, ref GInt16 bicTypBan)
		{
			EkovbicRow r = Ekovbic.FirstOrDefault(b => Stejne(b.ixs_esu, ixsEsu));
			if (r == null)
				return;
			bic = r.bic; bicPoznamka = r.bic_poznamka; bicAktivita = r.bic_aktivita; bicTypBan = r.bic_typ_ban;
		}

		public void WriteEkovbicDetail(GString ixsEsu, GString bic, GString bicPoznamka, GInt16 bicAktivita, GInt16 bicTypBan)
		{
			EkovbicRow r = Ekovbic.FirstOrDefault(b => Stejne(b.ixs_esu, ixsEsu));
			if (r == null)
			{
				r = Ekovbic.NewRow();
				r.ixs_esu = ixsEsu;
				Ekovbic.Rows.Add(r);
			}
			r.bic = bic; r.bic_poznamka = bicPoznamka; r.bic_aktivita = bicAktivita; r.bic_typ_ban = bicTypBan;
		}
		#endregion

		#region jednotlivé údaje
		public GString GetEsuTxt(GString ixsEsu) { return Subjekt(ixsEsu).esu_txt; }
		public GString GetIco(GString ixsEsu) { return Subjekt(ixsEsu).ico; }
		public GString GetRc(GString ixsEsu) { return Subjekt(ixsEsu).rodne_cislo; }
		public GInt16 GetStat(GString ixsEsu) { return Subjekt(ixsEsu).stat; }
		public GInt16 GetAktivita(GString ixsEsu) { return Subjekt(ixsEsu).aktivita; }
		public GString GetIxsEko(GString ixsEsu) { return Subjekt(ixsEsu).ixs_eko; }
		public GString GetIxsPrev(GString ixsEsu) { return Subjekt(ixsEsu).ixs_prev; }
		public GString IxsPrevSubjektu(GString ixsEsu) { return Subjekt(ixsEsu).ixs_prev; }
		public GString GetPartnerUct(GString ixsEsu) { return Subjekt(ixsEsu).partner_uct; }
		public GString GetIdDs(GString ixsEsu) { return Subjekt(ixsEsu).id_ds; }
		public GString GetIdGex(GString ixsEsu) { return Subjekt(ixsEsu).id_gex; }
		public GDate GetDatNar(GString ixsEsu) { return Subjekt(ixsEsu).dat_nar; }
		public GInt16 GetTypEsu(GString ixsEsu) { return Subjekt(ixsEsu).typ_esu; }

		public GString GetIdExt(GString ixsEsu)
		{
			GinsexuRow r = Ginsexu.FirstOrDefault(g => Stejne(g.ixs_esu, ixsEsu));
			return r == null ? GString.Null : r.id_ext;
		}

		/// <summary>Poslední aktualizace subjektů s IČO ze SZR</summary>
		public GDateTime GetSzrDatAktIco(GString ico)
		{
			return GetSzrDatAktIco(ico, GString.Null);
		}

		public GDateTime GetSzrDatAktIco(GString ico, GString ixsEsu)
		{
			return Subjekty.Where(r => Stejne(r.ico, ico) && (Txt(ixsEsu) == "" || Stejne(r.ixs_esu, ixsEsu)) && !r.dat_akt_szr.IsNull)
				.Select(r => r.dat_akt_szr).OrderByDescending(d => d.BaseValue).FirstOrDefault() ?? GDateTime.Null;
		}

		public bool GetPidTypDokAgenda(GString ixp, out GString ixsTyp, out GString typDokumentu, out GInt16 typAg, out GString aktZnacka)
		{
			DokumentRow r = Dokumenty.FirstOrDefault(d => Stejne(d.ixp, ixp));
			ixsTyp = r == null ? GString.Null : r.ixs_typ;
			typDokumentu = r == null ? GString.Null : r.typ_dokumentu;
			typAg = r == null ? GInt16.Null : r.typ_ag;
			aktZnacka = r == null ? GString.Null : r.akt_znacka;
			return r != null;
		}
		#endregion

		#region kontroly existence
		public bool ExistEsu(GString ixsEsu) { return Radek(ixsEsu) != null; }

		public bool ExistIco(GString ico)
		{
			return Subjekty.Any(r => Stejne(r.ico, ico));
		}

		public bool ExistIco(GString ico, GInt16 urPri)
		{
			return Subjekty.Any(r => Stejne(r.ico, ico) && r.ur_pri == urPri);
		}

		/// <summary>IČO na subjektu jiného ekonomického subjektu; případně jen v úrovních přístupu uživatele</summary>
		public bool ExistIco(GString ico, GString ixsEko, bool dleUrPri)
		{
			return Subjekty.Any(r => Stejne(r.ico, ico) && (Txt(ixsEko) == "" || !Stejne(r.ixs_eko, ixsEko))
				&& (!dleUrPri || UrovenPovolena(r.ur_pri, UrovenPristupuUzivatele2())));
		}

		public bool ExistStejneIcoNaJinemEsu(GString ico, GString ixsAktEsu, GString ixsEko, bool dleUrPri, bool dleUrPriProVyber)
		{
			return ExistStejneIcoNaJinemEsu(ico, ixsAktEsu, ixsEko, 0, dleUrPri, dleUrPriProVyber);
		}

		public bool ExistStejneIcoNaJinemEsu(GString ico, GString ixsAktEsu, GString ixsEko, int stat, bool dleUrPri, bool dleUrPriProVyber)
		{
			string urovne = dleUrPriProVyber ? UrovenPristupuUzivateleProCteniSubjektu() : UrovenPristupuUzivatele2();
			return Subjekty.Any(r => Stejne(r.ico, ico) && !Stejne(r.ixs_esu, ixsAktEsu) && (Txt(ixsEko) == "" || !Stejne(r.ixs_eko, ixsEko))
				&& (stat == 0 || r.stat.BaseValue == stat) && (!(dleUrPri || dleUrPriProVyber) || UrovenPovolena(r.ur_pri, urovne)));
		}

		public bool ExistPAMStejneRcNaJinemEsu(GString rc, GString ixsAktEsu)
		{
			return Subjekty.Any(r => Txt(rc) != "" && Stejne(r.rodne_cislo, rc) && !Stejne(r.ixs_esu, ixsAktEsu));
		}

		public bool ExistPAMStejneOcNaJinemEsu(GString oc, GString ixsAktEsu)
		{
			return Subjekty.Any(r => Txt(oc) != "" && Stejne(r.oc, oc) && !Stejne(r.ixs_esu, ixsAktEsu));
		}

		/// <summary>Jiný subjekt se stejným osobním číslem nebo RČ; vrací jeho identifikátor</summary>
		public GString ExistPAMStejneOcRcNaJinemEsu(GString typAkce, GString oc, GString rc, GString ixsAktEsu)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekty.FirstOrDefault(s => !Stejne(s.ixs_esu, ixsAktEsu)
				&& ((Txt(oc) != "" && Stejne(s.oc, oc)) || (Txt(rc) != "" && Stejne(s.rodne_cislo, rc))));
			return r == null ? new GString("") : r.ixs_esu;
		}

		public bool ExistDicSJinymIco(GString ico, GString dic)
		{
			return Subjekty.Any(r => Txt(dic) != "" && Stejne(r.dic, dic) && !Stejne(r.ico, ico));
		}

		public bool IsEsuGroupMember(GString ixsEsu, GString ixsRzd)
		{
			return Gin.Rozdelovniky.Any(c => Stejne(c.ixs_esu, ixsEsu) && Stejne(c.ixs_rzd, ixsRzd));
		}
		#endregion

		#region hledání
		public GString NajdiEsuDleMailu(GString mail, out GString esuTxt, bool urPriProPod)
		{
			string urovne = UrovenPristupuUzivatele2();
			return Ixs(Najdi(r => Txt(mail) != "" && Stejne(r.mail, mail) && (!urPriProPod || UrovenPovolena(r.ur_pri, urovne))), out esuTxt);
		}

		public GString NajdiEsuDleRC(GString rc, GString ixsSkup, out GString esuTxt)
		{
			return Ixs(Najdi(r => Txt(rc) != "" && Stejne(r.rodne_cislo, rc), ixsSkup), out esuTxt);
		}

		public GString NajdiEsuDleICO(GString ico, GString ixsSkup, out GString esuTxt)
		{
			return Ixs(Najdi(r => Txt(ico) != "" && Stejne(r.ico, ico), ixsSkup), out esuTxt);
		}

		/// <summary>Hledá podle IČO a DIČ, pak jen IČO, jen DIČ, nakonec názvu; kodNalezen říká, podle čeho (0 nenalezen)</summary>
		public GString NajdiEsuDleIcoDic(GString ico, GString dic, GString nazev, GString buCi, GString skCi, bool overeneSzr, out int kodNalezen, out GString esuTxt)
		{
			Func<SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow, bool>[] podminky =
			{
				r => Txt(ico) != "" && Txt(dic) != "" && Stejne(r.ico, ico) && Stejne(r.dic, dic),
				r => Txt(ico) != "" && Stejne(r.ico, ico),
				r => Txt(dic) != "" && Stejne(r.dic, dic),
				r => Txt(nazev) != "" && Stejne(r.nazev, nazev)
			};
			kodNalezen = 0;
			for (int i = 0; i < podminky.Length; i++)
			{
				SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Najdi(s => podminky[i](s) && (!overeneSzr || s.stupen_ver.BaseValue >= 100));
				if (r != null)
				{
					kodNalezen = i + 1;
					return Ixs(r, out esuTxt);
				}
			}
			return Ixs(null, out esuTxt);
		}

		public GString NajdiEsuDleIcoDicBU(GString ico, GString dic, GString buCi, GString skCi, bool aktivita, out GInt16 pocetSubjektu)
		{
			List<SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow> nalezene = Subjekty.Where(r => Txt(ico) != "" && Stejne(r.ico, ico)
				&& (Txt(dic) == "" || Stejne(r.dic, dic)) && (!aktivita || r.aktivita == AktivniSubjekt)).ToList();
			pocetSubjektu = (short)nalezene.Count;
			return nalezene.Count == 0 ? new GString("") : nalezene[0].ixs_esu;
		}

		/// <summary>Hledá podle hodnoty sloupce GINSESU</summary>
		public GString NajdiEsuDle(GString column, GDbType value, GString ixsSkup, out GString esuTxt)
		{
			return Ixs(Najdi(r => Equals(Convert.ToString(r[Txt(column)], CultureInfo.InvariantCulture).Trim(),
				Convert.ToString(value.DbValue, CultureInfo.InvariantCulture).Trim()), ixsSkup), out esuTxt);
		}

		public GString NajdiEsuDleIdDs(GString idDs, out GString esuTxt)
		{
			return Ixs(Najdi(r => Txt(idDs) != "" && Stejne(r.id_ds, idDs)), out esuTxt);
		}

		public GString NajdiEsuDleIdGex(GString idGex, out GString esuTxt)
		{
			return Ixs(Najdi(r => Txt(idGex) != "" && Stejne(r.id_gex, idGex)), out esuTxt);
		}

		public GString NajdiEsuDleTelefonu(GString tel, ref GString esuTxt)
		{
			GString txt;
			GString ixs = Ixs(Najdi(r => Txt(tel) != "" && Stejne(r.tel, tel)), out txt);
			if (!ixs.IsNullOrEmpty)
				esuTxt = txt;
			return ixs;
		}

		public GString NajdiEsuDleIdDs(GString idDs, GString idVnitrAdr, bool jeGex, out GString esuTxt, out bool nalezenaIZO)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Najdi(s => Txt(idDs) != "" && Stejne(jeGex ? s.id_gex : s.id_ds, idDs));
			nalezenaIZO = r != null && ZastupneOsoby.Any(z => Stejne(z.ixs_esu, r.ixs_esu) && Txt(idVnitrAdr) != "" && Stejne(z.id_vnitr_adr, idVnitrAdr));
			return Ixs(r, out esuTxt);
		}

		#region zastupující osoby
		public bool ExistZo(GString ixsEsu, GString licZast, GInt16 porZast)
		{
			return ZastupneOsoby.Any(z => Stejne(z.ixs_esu, ixsEsu) && Stejne(z.lic, licZast) && z.poradi == porZast);
		}

		/// <summary>První ZO splňující podmínku: vrací subjekt a do parametrů její klíč a text</summary>
		private GString NajdiZo(Func<SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow, bool> podminka, ref GString lic, ref GInt16 porZast, ref GString zastTxt)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow z = ZastupneOsoby.Where(podminka).OrderBy(o => o.aktivita == AktivniSubjekt ? 0 : 1).FirstOrDefault();
			if (z == null)
				return new GString("");
			lic = z.lic;
			porZast = z.poradi;
			zastTxt = z.zast_txt;
			return z.ixs_esu;
		}

		public GString NajdiZoDleMailu(GString mail, ref GString lic, ref GInt16 porZast, ref GString zastTxt, bool urPriProPod)
		{
			string urovne = UrovenPristupuUzivatele2();
			return NajdiZo(z => Txt(mail) != "" && Stejne(z.mail, mail) && (!urPriProPod || (Radek(z.ixs_esu) != null && UrovenPovolena(Radek(z.ixs_esu).ur_pri, urovne))),
				ref lic, ref porZast, ref zastTxt);
		}

		public GString NajdiZoDleTelefonu(GString tel, ref GString lic, ref GInt16 porZast, ref GString zastTxt)
		{
			return NajdiZo(z => Txt(tel) != "" && Stejne(z.tel, tel), ref lic, ref porZast, ref zastTxt);
		}

		public bool NajdiZoDlePrijmeni(GString ixsEsu, GString prijmeni, GString jmeno, out GInt16 porZast, out GString licZast)
		{
			porZast = GInt16.Null;
			licZast = GString.Null;
			GString zastTxt = GString.Null;
			return !NajdiZo(z => Stejne(z.ixs_esu, ixsEsu) && Stejne(z.prijmeni, prijmeni) && (Txt(jmeno) == "" || Stejne(z.jmeno, jmeno)),
				ref licZast, ref porZast, ref zastTxt).IsNullOrEmpty;
		}

		public GString NajdiZoDleIdVnitrAdr(GString ixsEsu, GString idVnitrAdr, ref GString lic, ref GInt16 porZast, ref GString zastTxt)
		{
			return NajdiZo(z => Stejne(z.ixs_esu, ixsEsu) && Txt(idVnitrAdr) != "" && Stejne(z.id_vnitr_adr, idVnitrAdr), ref lic, ref porZast, ref zastTxt);
		}
		#endregion

		public GString NajdiDorucAdresuEsu(GString ixsEsu)
		{
			GInt32 pocet;
			return NajdiDorucAdresuEsu(ixsEsu, out pocet);
		}

		public GString NajdiDorucAdresuEsu(GString ixsEsu, out GInt32 pocet)
		{
			List<SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow> adresy = Subjekty.Where(r => Txt(ixsEsu) != "" && Stejne(r.ixs_nad, ixsEsu)
				&& r.typ_adr == DorucovaciAdresa && r.aktivita == AktivniSubjekt).ToList();
			pocet = adresy.Count;
			return adresy.Count == 0 ? new GString("") : adresy[0].ixs_esu;
		}
		#endregion

		#region seznamy a počty
		private SeznamExternichSubjektuDataSet Seznam(GFilter<ColGinsesu>[] filters, Func<SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow, bool> podminka)
		{
			SeznamExternichSubjektuDataSet ds = new SeznamExternichSubjektuDataSet();
			foreach (DataRow r in GFiltr.Vyber(Subjekty, filters, c => c.Sloupec()))
				if (podminka((SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow)r))
					ds.SeznamExternichSubjektu.ImportRow(r);
			return ds;
		}

		private bool JeOblibeny(FavouriteCriteria criteria, GString ixsEsu)
		{
			return Oblibene.Any(o => o.kriterium == (short)criteria && Stejne(o.ixs_esu, ixsEsu));
		}

		public SeznamExternichSubjektuDataSet SeznamExternichSubjektu(GFilter<ColGinsesu>[] filters)
		{
			return Seznam(filters, r => true);
		}

		/// <summary>Seznam podle filtrů, případně jen oblíbené; s logováním GDPR zapíše zobrazení do historie každého subjektu</summary>
		public SeznamExternichSubjektuDataSet SeznamExternichSubjektu(bool logovatGdpr, GString ixp, string duvodUcel, bool favourites, FavouriteCriteria criteria, GFilter<ColGinsesu>[] filters)
		{
			SeznamExternichSubjektuDataSet ds = Seznam(filters, r => !favourites || JeOblibeny(criteria, r.ixs_esu));
			if (logovatGdpr)
				foreach (SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r in ds.SeznamExternichSubjektu)
					ZapisHistorie(r.ixs_esu, (short)EsuZmenaHistorie.EsuGdpr, ixp, duvodUcel);
			return ds;
		}

		public int PocetExternichSubjektuVSeznamu(GFilter<ColGinsesu>[] filters)
		{
			return GFiltr.Vyber(Subjekty, filters, c => c.Sloupec()).Count;
		}

		public int PocetOblibenychExternichSubjektuVSeznamu(FavouriteCriteria criteria, GFilter<ColGinsesu>[] filters)
		{
			return Seznam(filters, r => JeOblibeny(criteria, r.ixs_esu)).SeznamExternichSubjektu.Count;
		}

		/// <summary>Přidá subjekt mezi oblíbené; false, pokud už tam byl</summary>
		public bool SetAsFavourite(FavouriteCriteria criteria, GString ixsEsu)
		{
			Subjekt(ixsEsu);
			if (JeOblibeny(criteria, ixsEsu))
				return false;
			OblibeneRow o = Oblibene.NewRow();
			o.kriterium = (short)criteria;
			o.ixs_esu = ixsEsu;
			Oblibene.Rows.Add(o);
			return true;
		}

		public void ClearFavourite(FavouriteCriteria criteria, GString ixsEsu)
		{
			foreach (OblibeneRow o in Oblibene.Where(o => o.kriterium == (short)criteria && Stejne(o.ixs_esu, ixsEsu)).ToList())
				o.Table.Rows.Remove(o);
		}

		private static void Kopiruj(IEnumerable<DataRow> radky, DataTable cil)
		{
			foreach (DataRow r in radky)
			{
				DataRow novy = cil.NewRow();
				GDataTable.KopirujSloupce(r, novy);
				cil.Rows.Add(novy);
			}
		}

		/// <summary>Adresní subjekty navázané na subjekt</summary>
		public SeznamAdresExternichSubjektuDataSet SeznamAdresExternichSubjektu(GString ixsEsu, GString ixp)
		{
			SeznamAdresExternichSubjektuDataSet ds = new SeznamAdresExternichSubjektuDataSet();
			Kopiruj(Subjekty.Where(r => Txt(ixsEsu) != "" && Stejne(r.ixs_nad, ixsEsu)), ds.SeznamAdres);
			return ds;
		}

		/// <summary>Jiné aktivní subjekty se stejným názvem, IČO nebo ID DS, které ještě nejsou adresou subjektu</summary>
		public SeznamMozAdrExtSubjektuDataSet SeznamMozAdrExtSubjektu(GString ixsEsu, GString nazev, GString ico, GString idDs)
		{
			SeznamMozAdrExtSubjektuDataSet ds = new SeznamMozAdrExtSubjektuDataSet();
			Kopiruj(Subjekty.Where(r => !Stejne(r.ixs_esu, ixsEsu) && !Stejne(r.ixs_nad, ixsEsu) && r.aktivita == AktivniSubjekt
				&& ((Txt(nazev) != "" && Stejne(r.nazev, nazev)) || (Txt(ico) != "" && Stejne(r.ico, ico)) || (Txt(idDs) != "" && Stejne(r.id_ds, idDs)))), ds.SeznamMozAdr);
			return ds;
		}

		/// <summary>Ostatní subjekty napojené do ekonomického subjektu daného subjektu</summary>
		public SeznamNapojExtSubjektuDataSet SeznamNapojExtSubjektu(GString ixsEsu)
		{
			GString eko = Subjekt(ixsEsu).ixs_eko;
			SeznamNapojExtSubjektuDataSet ds = new SeznamNapojExtSubjektuDataSet();
			Kopiruj(Subjekty.Where(r => Txt(eko) != "" && Stejne(r.ixs_eko, eko) && !Stejne(r.ixs_esu, ixsEsu)), ds.SeznamNapoj);
			return ds;
		}

		public SeznamHistorieExtSubjektuDataSet SeznamHistorieExtSubjektu(GString ixsEsu)
		{
			SeznamHistorieExtSubjektuDataSet ds = new SeznamHistorieExtSubjektuDataSet();
			Kopiruj(Historie.Where(h => Stejne(h.ixs_esu, ixsEsu)).OrderBy(h => h.dat_zmeny.BaseValue), ds.SeznamHistorie);
			return ds;
		}

		public SeznamSubjektuGinsteoDataSet SeznamSubjektuGinsteo(string klic)
		{
			SeznamSubjektuGinsteoDataSet ds = new SeznamSubjektuGinsteoDataSet();
			foreach (SeznamSubjektuGinsteoDataSet.SeznamSubjektuGinsteoRow r in Ginsteo.Where(g => Stejne(g.klic, klic)))
				ds.SeznamSubjektuGinsteo.ImportRow(r);
			return ds;
		}

		public GInt32 PocetAdres(GString ixsEsu)
		{
			return Subjekty.Count(r => Txt(ixsEsu) != "" && Stejne(r.ixs_nad, ixsEsu));
		}

		public GInt32 PocetIntddav(GString ixsEsu)
		{
			return Intddav.Count(r => Stejne(r.ixs_esu, ixsEsu));
		}

		public GInt32 PocetGinsexu(GString ixsEsu)
		{
			return Ginsexu.Count(r => Stejne(r.ixs_esu, ixsEsu));
		}
		#endregion

		#region oprávnění
		/// <summary>Subjekt smí uživatel opravit, je-li jeho úroveň přístupu mezi úrovněmi editace uživatele</summary>
		public bool LzeOpravitSubjekt(GString ixsEsu)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu);
			return r != null && UrovenPovolena(r.ur_pri, UrovenPristupuUzivatele2());
		}

		/// <summary>Subjekt, který uživatel opravit nesmí a nemá ID datové schránky</summary>
		public bool LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(GString ixsEsu)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu);
			return r != null && !LzeOpravitSubjekt(ixsEsu) && Txt(r.id_ds) == "";
		}

		/// <summary>Adresu lze přidat k opravitelnému subjektu, který sám není adresou</summary>
		public bool LzePridatAdresu(GString ixsEsu)
		{
			return LzeOpravitSubjekt(ixsEsu) && Txt(Subjekt(ixsEsu).ixs_nad) == "";
		}

		public int PristupKDetailuEsu(GString ixsEsu, GString ixp, out int esuEdit, out int zoEdit, out string seznamUdajuCte, out string seznamUdajuEdi, out string duvodNezobrazeni)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			bool cte = UrovenPovolena(r.ur_pri, UrovenPristupuUzivateleProCteniSubjektu());
			esuEdit = cte && LzeOpravitSubjekt(ixsEsu) ? 1 : 0;
			zoEdit = esuEdit;
			seznamUdajuCte = "";
			seznamUdajuEdi = "";
			duvodNezobrazeni = cte ? "" : GResources.GetResourceText(23420032, r.ur_pri.ToString());
			return cte ? 1 : 0;
		}

		/// <summary>Úrovně přístupu pro čtení (gin_rad_esusv0…2), bez nich úrovně editace</summary>
		public string UrovenPristupuUzivateleProCteniSubjektu()
		{
			string cteni = ParametryUrovni("gin_rad_esusv0", "gin_rad_esusv1", "gin_rad_esusv2");
			return cteni != "" ? cteni : UrovenPristupuUzivatele2();
		}

		/// <summary>Úrovně přístupu pro editaci (gin_rad_esusa, gin_rad_esus1, gin_rad_esus2)</summary>
		public string UrovenPristupuUzivatele2()
		{
			return ParametryUrovni("gin_rad_esusa", "gin_rad_esus1", "gin_rad_esus2");
		}

		public GInt16 GetUrovenPristupuUzivateleNejmensi()
		{
			return Urovne(UrovenPristupuUzivatele2()).DefaultIfEmpty((short)0).Min();
		}
		#endregion

		#region úpravy uloženého subjektu
		public void OpravObalkovouAdresu(GString ixsEsu, GString ixp, GString duvodUcel, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			r.st0 = st0; r.st1 = st1; r.st2 = st2; r.st3 = st3; r.st4 = st4; r.st5 = st5; r.st6 = st6; r.st7 = st7;
			Zmeneno(r);
			ZapisHistorie(r.ixs_esu, 220, ixp, duvodUcel);
		}

		public GDateTime EditaceAktivity(GString ixsEsu, GInt16 aktivita, GDateTime datZmena, GString ixp, GString duvodUcel)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			r.aktivita = aktivita;
			ZapisHistorie(r.ixs_esu, 230, ixp, duvodUcel);
			return Zmeneno(r);
		}

		/// <summary>Naváže adresní subjekt na nadřízený subjekt, nebo vazbu zruší</summary>
		public GDateTime EditaceVazbyAdresy(GString ixsEsu, GString ixsNad, bool vytvorit, GDateTime datZmena)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			r.ixs_nad = vytvorit ? Subjekt(ixsNad).ixs_esu : GString.Null;
			ZapisHistorie(r.ixs_esu, 240, GString.Null, GString.Null);
			return Zmeneno(r);
		}

		/// <summary>Napojí subjekt do ekonomického subjektu cíle</summary>
		public GDateTime Napojeni(GString ixsEsu, GString ixsEsuCil, GString ixsEkoCil, GInt16 akce, GInt16 kopirovatZo, GInt16 kontrolaStupenVer, GDateTime datZmena)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow cil = Subjekt(ixsEsuCil);
			if (kontrolaStupenVer == 1 && r.stupen_ver > cil.stupen_ver)
				throw new GNonFatalException(23400085, 23420033, Txt(ixsEsu), Txt(ixsEsuCil));
			r.ixs_eko = Txt(ixsEkoCil) != "" ? ixsEkoCil : (Txt(cil.ixs_eko) != "" ? cil.ixs_eko : cil.ixs_esu);
			ZapisHistorie(r.ixs_esu, 250, GString.Null, GString.Null);
			return Zmeneno(r);
		}

		/// <summary>Jiný subjekt se stejnými hodnotami sloupců ze seznamu (např. "ico,nazev")</summary>
		public GString GetEsuProNapojeni(GString ixsEsu, GString paramString, GInt16 mod)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			string[] sloupce = Txt(paramString).Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow jiny = Najdi(s => !Stejne(s.ixs_esu, ixsEsu) && sloupce.Length > 0
				&& sloupce.All(c => Equals(Convert.ToString(s[c]).Trim().ToLower(), Convert.ToString(r[c]).Trim().ToLower())));
			return jiny == null ? new GString("") : jiny.ixs_esu;
		}

		public GDateTime Odpojeni(GString ixsEsu, GInt16 akce, GString ixp, GString duvodUcel, GDateTime datZmena)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			r.ixs_eko = r.ixs_esu;
			ZapisHistorie(r.ixs_esu, 260, ixp, duvodUcel);
			return Zmeneno(r);
		}

		public void OpravMail(GString ixsEsu, GString mail)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			r.mail = mail;
			Zmeneno(r);
			ZapisHistorie(r.ixs_esu, 270, GString.Null, GString.Null);
		}
		#endregion

		#region číselníky
		public GInt16 GetTypEsuDleTypuOrg(GInt16 typOrg)
		{
			TypOrganizaceRow r = TypyOrganizace.FirstOrDefault(t => t.typ_org == typOrg);
			return r == null ? GInt16.Null : r.typ_esu;
		}

		public GString GetTypEsuTxt(GInt16 typEsu)
		{
			TypEsuRow r = TypyEsu.FirstOrDefault(t => t.typ_esu == typEsu);
			return r == null ? new GString("") : r.nazev;
		}

		public GString GetKodPrFormyFormaDleTypuOrg(GInt16 typOrg)
		{
			TypOrganizaceRow r = TypyOrganizace.FirstOrDefault(t => t.typ_org == typOrg);
			return r == null ? new GString("") : r.kod_pr_formy;
		}

		/// <summary>Typ organizace právní formy; má-li jich forma víc a je mezi nimi původní, zůstává původní</summary>
		public GInt16 GetTypOrgDleKodPrFormy(GString prForma, GInt16 puvTypOrg)
		{
			List<TypOrganizaceRow> typy = TypyOrganizace.Where(t => Stejne(t.kod_pr_formy, prForma)).ToList();
			if (typy.Count == 0 || typy.Any(t => t.typ_org == puvTypOrg))
				return puvTypOrg;
			return typy[0].typ_org;
		}

		public GInt16 GetTypOrgMinDleTypEsu(GInt16 typEsu)
		{
			List<TypOrganizaceRow> typy = TypyOrganizace.Where(t => t.typ_esu == typEsu).ToList();
			return typy.Count == 0 ? GInt16.Null : new GInt16(typy.Min(t => t.typ_org.BaseValue));
		}

		public GString ISDSGetTypEsuVIsds(GInt16 typOrg)
		{
			TypOrganizaceRow r = TypyOrganizace.FirstOrDefault(t => t.typ_org == typOrg);
			return r == null ? new GString("") : r.typ_isds;
		}

		/// <summary>Typ organizace pro typ schránky ISDS (PFO_ADVOK), jinak pro jeho základ (PFO)</summary>
		public GInt16 ISDSGetTypOrgDleIsds(GString typIsds)
		{
			TypOrganizaceRow r = TypyOrganizace.FirstOrDefault(t => Stejne(t.typ_isds, typIsds))
				?? TypyOrganizace.FirstOrDefault(t => Stejne(t.typ_isds, Txt(typIsds).Split('_')[0]));
			return r == null ? GInt16.Null : r.typ_org;
		}

		public GInt16 GetStatDleSisAA(GString statSisAA)
		{
			StatRow r = Staty.FirstOrDefault(s => Stejne(s.sis_aa, statSisAA));
			return r == null ? GInt16.Null : r.stat;
		}

		/// <summary>Kód právní formy subjektu v ARES</summary>
		public bool GetAresPrForma(GString overovaneIco, out string prForma)
		{
			EsuEkonomickySubjektDataSet.EkonomickySubjektRow a = AresSubjekt(overovaneIco);
			prForma = a == null ? "" : Txt(a.KodPravniFormy);
			return a != null;
		}

		public GString GetUrPriTxt(GInt16 urPri)
		{
			UrovenPristupuRow r = UrovnePristupu.FirstOrDefault(u => u.ur_pri == urPri);
			return r == null ? new GString("") : r.nazev;
		}
		#endregion

		#region insolvence, RÚIAN
		/// <summary>Poslední úpadek subjektu v GINSRUP podle IČO nebo RČ</summary>
		private GinsrupRow Upadek(GString ico, GString rc)
		{
			return Upadci.Where(u => (Txt(ico) != "" && Stejne(u.ico, ico)) || (Txt(rc) != "" && Stejne(u.rc, rc)))
				.OrderByDescending(u => u.dat_podnetu.BaseValue).FirstOrDefault();
		}

		private static GString StavInsolvence(GinsrupRow u)
		{
			return new GString(u == null ? "" : GResources.GetResourceText(23420039, u.typ_upadku.ToString()));
		}

		/// <summary>Stav posledního insolvenčního řízení dlužníka v ISIR; bez kritérií se nehledá</summary>
		private GString StavRizeni(GString ico, GString rc, GString nazev, GString mesto, GString ulice, GString cpop, GDate datNar)
		{
			if (new[] { ico, rc, nazev }.All(k => Txt(k) == ""))
				return new GString("");
			InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniRow r = SeznamInsolvencnichRizeni(ico, rc, nazev, mesto, ulice, cpop, datNar)
				.OrderByDescending(x => x.dat_zmeny.BaseValue).FirstOrDefault();
			return r == null ? new GString("") : r.druh_stav_r_txt;
		}

		public GString GetStavInsolvenceDleIco(GString ico)
		{
			return StavRizeni(ico, GString.Null, GString.Null, GString.Null, GString.Null, GString.Null, GDate.Null);
		}

		public GString GetStavInsolvenceDleRc(GString rc)
		{
			return StavRizeni(GString.Null, rc, GString.Null, GString.Null, GString.Null, GString.Null, GDate.Null);
		}

		public GString GetStavInsolvenceDleNazvuAAdresy(GString ico, GString rc, GString nazev, GString mesto, GString ulice, GString cpop, GDate datNar)
		{
			return StavRizeni(ico, rc, nazev, mesto, ulice, cpop, datNar);
		}

		/// <summary>Adresní místa RÚIAN s ulicí, číslem popisným, orientačním a PSČ subjektu; při mod 1 zapíše jediné nalezené do subjektu</summary>
		public GInt32 OverEsuVRuian(GString ixsEsu, GInt16 mod)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Subjekt(ixsEsu);
			List<AdresniMistoRow> mista = AdresniMista.Where(a => Stejne(a.ulice, r.ulice) && a.cis_dom.ToString() == Txt(r.cpop)
				&& (Txt(r.cor) == "" || Stejne(a.cis_or, r.cor)) && (Txt(r.psc) == "" || Txt(a.psc).Replace(" ", "") == Txt(r.psc).Replace(" ", ""))).ToList();
			if (mista.Count == 1 && mod == 1)
			{
				r.adresa_kod = mista[0].kod_adm.ToString();
				Zmeneno(r);
			}
			return mista.Count;
		}

		/// <summary>Ověří a zapíše adresní místo všem subjektům úrovně přístupu (bez ní všem); vrací počet ověřených</summary>
		public GInt32 OverVsechnyEsuVRuian(GInt16 urPri)
		{
			return Subjekty.Where(s => urPri.IsNull || s.ur_pri == urPri).ToList().Count(s => OverEsuVRuian(s.ixs_esu, 1) == 1);
		}
		#endregion

		#region údaje z registrů ROB a ROS
		/// <summary>Adresa subjektu podle adresního místa RÚIAN v ISZR</summary>
		private void AdresaZRuian(SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r, int kod)
		{
			Telvovio.Iszr.GRuianAdresa a = kod == 0 ? null : Iszr.Adresa(kod);
			if (a == null)
				return;
			r.adresa_kod = kod.ToString();
			r.obec = a.Obec; r.cast_obce = a.CastObce; r.ulice = a.Ulice; r.cpop = a.CisloDomovni.ToString();
			r.cor = a.CisloOrientacni == 0 ? "" : a.CisloOrientacni + a.CisloOrientacniPismeno; r.psc = a.Psc.ToString();
		}

		/// <summary>Ověřené údaje osoby z ROB do subjektu</summary>
		partial void PriAktualizaciZRob(GString ixsEsu, Telvovio.Iszr.GRobOsoba osoba)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu);
			if (r == null || osoba == null)
				return;
			r.jmeno = osoba.Jmeno; r.prijmeni = osoba.Prijmeni;
			r.dat_nar = osoba.DatumNarozeni.HasValue ? new GDate(osoba.DatumNarozeni.Value) : GDate.Null;
			AdresaZRuian(r, osoba.AdresniMistoKod);
			r.adresa_kod_doruc = osoba.DorucAdresaKod == 0 ? GString.Null : new GString(osoba.DorucAdresaKod.ToString());
			if (!string.IsNullOrEmpty(osoba.IdDs))
				r.id_ds = osoba.IdDs;
			Overeno(r);
		}

		/// <summary>Ověřené údaje organizace z ROS do subjektu</summary>
		partial void PriAktualizaciZRos(GString ixsEsu, Telvovio.Iszr.GRosOrganizace organizace)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu);
			if (r == null || organizace == null)
				return;
			r.ico = organizace.Ico.ToString("D8");
			r.nazev = organizace.Nazev; r.ob_jmeno = organizace.Nazev;
			if (TypOrg(organizace.PravniForma) != -1)
				r.typ_org = TypOrg(organizace.PravniForma);
			AdresaZRuian(r, organizace.AdresniMistoKod);
			if (!string.IsNullOrEmpty(organizace.IdDs))
				r.id_ds = organizace.IdDs;
			Overeno(r);
		}

		partial void PriZalozeniZRos(Telvovio.Iszr.GRosOrganizace organizace, GString agenda, GInt16 typEsu, ref GString ixsEsu)
		{
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = ZapisovanySubjekt(IxsNovehoSubjektu, GString.Null, agenda);
			r.typ_esu = typEsu;
			PriAktualizaciZRos(r.ixs_esu, organizace);
			ixsEsu = r.ixs_esu;
		}

		/// <summary>Subjekt ověřený v základním registru: stupeň ověření 100, datum aktualizace ze SZR</summary>
		private void Overeno(SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r)
		{
			r.stupen_ver = 100;
			r.dat_akt_szr = DateTime.Now;
			r.aktualizovano = 1;
			DokonciZapis(r, GString.Null);
		}
		#endregion

		#region BIC, tooltipy
		public Int32 BucTestBic(GString ixsEsu, GInt16 typBan, GString bic, out string errTxt)
		{
			return BucTestBic(ixsEsu, typBan, bic, GInt16.Null, out errTxt);
		}

		/// <summary>
		/// BIC (banka 4 písmena, stát 2 písmena, místo 2 znaky, pobočka 3 znaky nepovinně) se státem subjektu uloží k subjektu; 1 uložen, 0 chyba v errTxt
		/// </summary>
		public Int32 BucTestBic(GString ixsEsu, GInt16 typBan, GString bic, GInt16 stat, out string errTxt)
		{
			string kod = Txt(bic).ToUpperInvariant();
			StatRow st = Staty.FirstOrDefault(s => stat.BaseValue != 0 && s.stat == stat);
			errTxt = "";
			if (!Regex.IsMatch(kod, "^[A-Z]{4}[A-Z]{2}[A-Z0-9]{2}([A-Z0-9]{3})?$"))
				errTxt = GResources.GetResourceText(23420037, kod);
			else if (st != null && Txt(st.sis_aa) != "" && kod.Substring(4, 2) != Txt(st.sis_aa).ToUpperInvariant())
				errTxt = GResources.GetResourceText(23420038, kod, Txt(st.sis_aa));
			if (errTxt != "")
				return 0;
			EkovbicRow b = Ekovbic.FirstOrDefault(e => Stejne(e.ixs_esu, ixsEsu));
			WriteEkovbicDetail(ixsEsu, kod, b == null ? GString.Null : b.bic_poznamka, b == null ? new GInt16(AktivniSubjekt) : b.bic_aktivita, typBan);
			return 1;
		}

		/// <summary>Text upozornění, byl-li subjekt aktualizován z registru</summary>
		public string GetTooltipZmenenyEsu(GString ixsEsu)
		{
			return Subjekt(ixsEsu).aktualizovano == 1 ? GResources.GetResourceText(23420036) : "";
		}

		public string TooltipZmenenyEsu(GString ixsEsu)
		{
			return GetTooltipZmenenyEsu(ixsEsu);
		}
		#endregion

		#region protokol ověření
		/// <summary>Položka protokolu; název položky bez ohledu na velikost písmen (klient píše "psc" i "Psc")</summary>
		private ExtRegOverSeznamDataSet.ExtRegOverSeznamRow Polozka(GInt32 logPorCislo, GInt16 idReg, GString polozka)
		{
			return ProtokolOvereni.FirstOrDefault(p => p.log_por_cislo == logPorCislo && p.id_reg == idReg && Stejne(p.polozka, polozka));
		}

		/// <summary>Zapíše položku: typ 0 hodnota v GINIS, 1 hodnota v registru (obojí s rozdílem), 2 příznak převzetí</summary>
		public Boolean ExtRegZapisVysledekOvereni(GInt32 logPorCislo, GInt16 idReg, GString polozka, GString polozkaTxt, GString hodnota, GInt16 typHodnoty, GInt16 rozdil)
		{
			ExtRegOverSeznamDataSet.ExtRegOverSeznamRow p = Polozka(logPorCislo, idReg, polozka);
			if (p == null)
			{
				p = ProtokolOvereni.NewRow();
				p.log_por_cislo = logPorCislo;
				p.id_reg = idReg;
				p.polozka = Txt(polozka);
				ProtokolOvereni.Rows.Add(p);
			}
			if (Txt(polozkaTxt) != "")
				p.polozka_txt = polozkaTxt;
			if (typHodnoty == 0)
				p.hodnota_ginis = hodnota;
			else if (typHodnoty == 1 || (object)hodnota != null && !hodnota.IsNull)
				p.hodnota_ext = hodnota;
			if (typHodnoty == 2)
				p.prevzit = rozdil;
			else
				p.rozdil = rozdil;
			return true;
		}

		public Boolean ExtRegSmazTmpTab(GInt32 logPorCislo, GInt16 idReg)
		{
			foreach (ExtRegOverSeznamDataSet.ExtRegOverSeznamRow p in ProtokolOvereni.Where(p => p.log_por_cislo == logPorCislo && p.id_reg == idReg).ToList())
				p.Table.Rows.Remove(p);
			return true;
		}

		public GString ExtRegNactiHodnotuPolozky(GInt32 logPorCislo, GInt16 idReg, GString polozka)
		{
			ExtRegOverSeznamDataSet.ExtRegOverSeznamRow p = Polozka(logPorCislo, idReg, polozka);
			return new GString(p == null ? "" : p.hodnota_ginis.BaseValue);
		}

		public GString ExtRegNactiHodnotuPolozkyReg(GInt32 logPorCislo, GInt16 idReg, GString polozka)
		{
			ExtRegOverSeznamDataSet.ExtRegOverSeznamRow p = Polozka(logPorCislo, idReg, polozka);
			return new GString(p == null ? "" : p.hodnota_ext.BaseValue);
		}

		public Boolean ExtRegNactiPriznakPrevzit(GInt32 logPorCislo, GInt16 idReg, GString polozka, out GString hodnota)
		{
			ExtRegOverSeznamDataSet.ExtRegOverSeznamRow p = Polozka(logPorCislo, idReg, polozka);
			hodnota = new GString(p == null ? "" : p.hodnota_ext.BaseValue);
			return p != null && p.prevzit == 1;
		}

		/// <summary>
		/// Hledání v ISDS (FindDataBox2) podle kritérií klienta; neaktivní schránky vypouští, je-li gin_esu_isdsns = 1.
		/// Při jediné nalezené schránce vrací subjekt s jejím ID.
		/// </summary>
		public bool ExtRegOvereniFindDatabox2(tDbOwnerInfoExt2 ownerInfo, out DataTable dsNalezeneDS, out int pocetNalezenych, out int pocetVcetneNeakt,
			out string ixsEsu, out DataTable dsPolozekKPorovnani, out string reqStatusMsg, string userIsdsTypeSelection)
		{
			List<Telvovio.Ids2.Interface.GIsdsSchranka> vsechny = Isds.Vyhledej(ownerInfo);
			bool jenAktivni = Configuration.GetDatabaseParameter("gin_esu_isdsns", 1) == 1;
			GIsdsOwnersDataSet.OwnersTableDataTable nalezene = Majitele(vsechny.Where(s => !jenAktivni || s.dbState == null || s.dbState == 1));
			dsNalezeneDS = nalezene;
			pocetVcetneNeakt = vsechny.Count;
			pocetNalezenych = nalezene.Count;
			ixsEsu = "";
			if (pocetNalezenych == 1)
			{
				GString esuTxt;
				ixsEsu = NajdiEsuDleIdDs(nalezene[0].dbID, out esuTxt);
			}
			dsPolozekKPorovnani = new DataTable();
			reqStatusMsg = pocetNalezenych == 0 ? "Nenalezena žádná datová schránka." : "";
			return true;
		}

		private static GIsdsOwnersDataSet.OwnersTableDataTable Majitele(IEnumerable<tDbOwnerInfo> majitele)
		{
			GIsdsOwnersDataSet.OwnersTableDataTable tabulka = new GIsdsOwnersDataSet().OwnersTable;
			foreach (tDbOwnerInfo m in majitele)
				tabulka.Pridej(m);
			return tabulka;
		}

		public GIsdsOwnersDataSet.OwnersTableDataTable IsdsGetOwnerFindDatabox2(GString idDs)
		{
			return Majitele(Isds.Vyhledej(new tDbOwnerInfoExt2 { dbID = idDs }));
		}

		/// <summary>Tabulka majitelů schránek; bez "vsechny" jen přístupné schránky</summary>
		public GIsdsOwnersDataSet.OwnersTableDataTable ISDSGetTable2(tDbOwnersArray owners, tDbOwnersArray2 ownersV3, bool vsechny)
		{
			return Majitele((owners == null || owners.dbOwnerInfo == null ? new tDbOwnerInfo[0] : owners.dbOwnerInfo).Where(m => vsechny || m.dbState == null || m.dbState == 1));
		}

		/// <summary>Subjekty s ID schránky, bez něj s IČO majitele</summary>
		public GString[] GetEsuDleDSInfo(tDbOwnerInfo dsInfo)
		{
			return Subjekty.Where(r => !string.IsNullOrWhiteSpace(dsInfo.dbID) ? Stejne(r.id_ds, dsInfo.dbID) : !string.IsNullOrWhiteSpace(dsInfo.ic) && Stejne(r.ico, dsInfo.ic))
				.Select(r => r.ixs_esu).ToArray();
		}

		public ExtRegOverSeznamDataSet ExtRegOverSeznam(GFilter<ColGintore>[] filters)
		{
			ExtRegOverSeznamDataSet ds = new ExtRegOverSeznamDataSet();
			GFiltr.VyberDo(ds.ExtRegOverSeznam, ProtokolOvereni, filters);
			return ds;
		}
		#endregion
	}
}
