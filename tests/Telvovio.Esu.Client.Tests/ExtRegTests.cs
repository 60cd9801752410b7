/*
 * Tests that check a subject against external registers (ISDS, ARES, GINSTEO, VERA) through
 * GDetGinsesu. Overovany writes the GINIS-side values into verification log Log under a register
 * id, and seeding helpers add register records. An evaluation method then compares both sides and
 * writes the external value and a difference code into the same log, which Protokol reads back
 * keyed by item. Ext joins value and code so each expectation row checks both. Configuration
 * parameters change search criteria, inclusion of inactive boxes, rights and register titles, so
 * several tests set them before calling the evaluation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Server;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Client;
using Telvovio.Ids2.Interface;
using Telvovio.Support.DataMessage;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>Ověření subjektu v externích registrech ISDS, ARES, GINSTEO a VERA (D28–D38).</summary>
	public class ExtRegTests : GEsuTest
	{
		/// <summary>
		/// Every test uses this one log number; only the register id separates their entries, so
		/// the same register in one test would share rows.
		/// </summary>
		private const int Log = 7;
		private const short RegDs = 34, RegDsDetail = 44, RegDsZDetailu = 42, RegAres = 11, RegVera = 101;

		/// <summary>Hodnoty subjektu v GINIS zapsané do protokolu, jak je zapíše obrazovka ověření</summary>
		private GDetGinsesu Overovany(short idReg, params string[] polozkyAHodnoty)
		{
			// Arguments are item/value pairs taken two at a time, so their count must be even.
			// Each pair is written with an empty item text and flag 0.
			GDetGinsesu esu = new GDetGinsesu(Up);
			for (int i = 0; i < polozkyAHodnoty.Length; i += 2)
				esu.ExtRegZapisHodnotuGinis(Log, idReg, polozkyAHodnoty[i], "", polozkyAHodnoty[i + 1], 0);
			return esu;
		}

		/// <summary>Protokol ověření v registru, čtený klientem: položka → řádek</summary>
		private static Dictionary<string, ExtRegOverSeznamDataSet.ExtRegOverSeznamRow> Protokol(GDetGinsesu esu, short idReg)
		{
			// Rows are filtered by log number and register id. ToDictionary requires each item to
			// appear only once in that log for that register.
			return esu.ExtRegOverSeznam(new GFilter<ColGintore>(ColGintore.log_por_cislo, OperatorEnum.Equal, new GInt32(Log)),
				new GFilter<ColGintore>(ColGintore.id_reg, OperatorEnum.Equal, new GInt16(idReg))).ExtRegOverSeznam.ToDictionary(r => r.polozka.ToString());
		}

		private static string Ext(Dictionary<string, ExtRegOverSeznamDataSet.ExtRegOverSeznamRow> p, string polozka)
		{
			// Produces "value|difference", e.g. "abc1234|2" for a box id that has no GINIS
			// counterpart.
			return p[polozka].hodnota_ext.ToString() + "|" + p[polozka].rozdil.ToString();
		}

		/// <summary>Ověření v ISDS (12 parametrů): nalezené schránky, počet i s neaktivními a zpráva ISDS</summary>
		private int OverDs(GDetGinsesu esu, out DataTable nalezene, out int vcetneNeakt, out string zprava, short idReg = RegDs)
		{
			GString url;
			int pocet;
			string ixs;
			DataTable polozky;
			// The IČO is fixed to 25912345. Only the count of found boxes is returned; url, ixs
			// and the item table are discarded.
			esu.ExtRegVyhodnotOvereniDS2(Log, idReg, "25912345", false, out url, out nalezene, out pocet, out vcetneNeakt, out ixs, out polozky, out zprava, null);
			return pocet;
		}

		private void Ares(short sluzba, string nazev, string ulice, string priznaky, string dic)
		{
			// Every service row gets the same IČO and the same address part values; only the
			// service, name, street, flags and DIČ vary per call.
			EsuEkonomickySubjektDataSet.EkonomickySubjektRow r = Ares("25912345", nazev, sluzba);
			r.NazevCastiObce = "Zelené Předměstí"; r.NazevUlice = ulice; r.CisloDomu = ""; r.CisloOrientacni = ""; r.PSC = "53002"; r.KodPravniFormy = "205";
			r.AdresaKod = "12345678"; r.Priznaky_subjektu = priznaky; r.Dic = dic; r.DicSkDph = "";
		}

		[Fact]
		public void D28_ProtokolOvereni()
		{
			GDetGinsesu esu = new GDetGinsesu(Up);
			// Register 10 gets the GINIS value, then the register value with difference 2, then a
			// takeover flag. Register 20 is written only to prove that deletion is per register.
			Assert.True(esu.ExtRegZapisHodnotuGinis(Log, 10, "obec", "Obec", "Pardubice", 0));
			esu.ExtRegZapisVysledekOvereni(Log, 10, "obec", "Obec", "Pardubice-Zelené Předměstí", 2);
			esu.ExtRegZapisVysledekOvereni(Log, 10, "cast_obce", "Zelené Předměstí", 2);
			// Flag 1 makes ExtRegNactiPriznakPrevzit return true with the register value. The psc
			// entry at flag 0 returns false.
			esu.ExtRegZapisZdaPrevzitData(Log, 10, "obec", "Obec", "Pardubice-Zelené Předměstí", 1);
			esu.ExtRegZapisZdaPrevzitData(Log, 10, "psc", "PSČ", "53002", 0);
			esu.ExtRegZapisHodnotuGinis(Log, 20, "obec", "Obec", "Chrudim", 0);

			Assert.Equal("Pardubice", esu.ExtRegNactiHodnotuPolozky(Log, 10, "obec").ToString());
			Assert.Equal("Pardubice-Zelené Předměstí", esu.ExtRegNactiHodnotuPolozkyReg(Log, 10, "obec").ToString());
			GString hodnota;
			Assert.True(esu.ExtRegNactiPriznakPrevzit(Log, 10, "obec", out hodnota));
			Assert.Equal("Pardubice-Zelené Předměstí", hodnota.ToString());
			Assert.False(esu.ExtRegNactiPriznakPrevzit(Log, 10, "psc", out hodnota));
			Assert.Equal("Část obce", Protokol(esu, 10)["cast_obce"].polozka_txt.ToString());

			// Deleting register 10 empties its log and its GINIS value. The register 20 value
			// "Chrudim" remains.
			Assert.True(esu.ExtRegSmazTmpTab(Log, 10));
			Assert.Empty(Protokol(esu, 10));
			Assert.Equal("", esu.ExtRegNactiHodnotuPolozky(Log, 10, "obec").ToString());
			Assert.Equal("Chrudim", esu.ExtRegNactiHodnotuPolozky(Log, 20, "obec").ToString());
		}

		[Fact]
		public void D29_OvereniVIsdsNajdeJednuSchrankuAZapiseRozdily()
		{
			// The criteria are IČO and house number. Of the two boxes, only the first has the
			// subject's IČO, so exactly one is found.
			Up.Configuration.Parametry["gin_esu_isdsop"] = "ico,cpop";
			Schranka("abc1234", "25912345", "Družstvo Podhradí");
			Schranka("xyz9876", "11111111", "Jiná firma");
			GDetGinsesu esu = Overovany(RegDs, "ixs_esu", "0000SE000001", "typ", "PO", "ico", "25912345", "ob_jmeno", "DRUŽSTVO PODHRADÍ",
				"obec", "Pardubice", "ulice", "Nádražní", "cpop", "1205", "psc", "53002");
			GString url;
			DataTable nalezene, polozky;
			int pocet;
			string ixs, zprava;
			// ixs comes from the ixs_esu value written by Overovany, and an empty message means no
			// ISDS warning.
			Assert.True(esu.ExtRegVyhodnotOvereniDS2(Log, RegDs, "25912345", false, out url, out nalezene, out pocet, out ixs, out polozky, out zprava, null));
			Assert.Equal(new object[] { 1, "0000SE000001", "abc1234", "" }, new object[] { pocet, ixs, nalezene.Rows[0]["dbID"], zprava });
			var p = Protokol(esu, RegDs);
			// Differences traced: the name matches except for letter case and gets 1. The street
			// from the seeded box differs from "Nádražní" and gets 2. id_ds has no GINIS value and
			// gets 2.
			Assert.Equal(new[] { "abc1234|2", "Družstvo Podhradí|1", "25912345|0", "PO|0", "Pardubice|0", "Na Výsluní|2", "1205|0", "53002|0" },
				new[] { "id_ds", "ob_jmeno", "ico", "typ", "obec", "ulice", "cpop", "psc" }.Select(x => Ext(p, x)));
			// The item table holds one row per item that received an external value.
			Assert.Equal(polozky.Rows.Count, p.Count(r => !r.Value.hodnota_ext.IsNull));
			Assert.Equal("Číslo popisné", p["cpop"].polozka_txt.ToString());
		}

		[Fact]
		public void D29_NicNenalezenoPakDruheHledaniJenPodleIco()
		{
			// The criteria list contains a space after the comma, and both items are still used,
			// as SearchByText shows.
			Up.Configuration.Parametry["gin_esu_isdsop"] = "ico, ob_jmeno";
			GDetGinsesu esu = Overovany(RegDs, "typ", "PO", "ico", "25912345", "ob_jmeno", "Družstvo Podhradí a.s.");
			DataTable nalezene;
			int vcetneNeakt;
			string zprava;
			// With no box seeded, nothing is found: the count is 0, the table is null, the message
			// is empty, and the search text lists each criterion with its label.
			Assert.Equal(0, OverDs(esu, out nalezene, out vcetneNeakt, out zprava));
			Assert.Null(nalezene);
			Assert.Equal("", zprava);
			Assert.Equal("Typ DS: PO, IČO: 25912345, Obchodní jméno: Družstvo Podhradí a.s.", esu.SearchByText.Trim());

			// Once a box with the same IČO exists, the second attempt finds it by IČO alone. The
			// name still differs ("a.s." suffix) and is logged with 2.
			Schranka("abc1234", "25912345", "Družstvo Podhradí");
			Assert.Equal(1, OverDs(esu, out nalezene, out vcetneNeakt, out zprava));
			Assert.Equal("Družstvo Podhradí|2", Ext(Protokol(esu, RegDs), "ob_jmeno"));
		}

		[Fact]
		public void D29_NeaktivniSchrankaVypustenaDleGinEsuIsdsns()
		{
			// Seeded with state 2, the box is left out by default: count 0, one box counted
			// including inactive ones, and the message explains why. No external values are
			// logged.
			Schranka("abc1234", "25912345", "Družstvo Podhradí", 2);
			Up.Configuration.Parametry["gin_esu_isdsop"] = "ico";
			GDetGinsesu esu = Overovany(RegDs, "typ", "PO", "ico", "25912345");
			DataTable nalezene;
			int vcetneNeakt;
			string zprava;
			Assert.Equal(0, OverDs(esu, out nalezene, out vcetneNeakt, out zprava));
			Assert.Equal(new object[] { 1, "Subjekt je v systému ISDS neaktivní." }, new object[] { vcetneNeakt, zprava });
			Assert.DoesNotContain(Protokol(esu, RegDs), r => !r.Value.hodnota_ext.IsNull);

			// With gin_esu_isdsns set to "0", the inactive box is counted and its activity is
			// logged as a difference.
			Up.Configuration.Parametry["gin_esu_isdsns"] = "0";
			Assert.Equal(1, OverDs(esu, out nalezene, out vcetneNeakt, out zprava));
			Assert.Equal("neaktivní|2", Ext(Protokol(esu, RegDs), "aktivita ds"));
		}

		[Fact]
		public void D29_NeplatnaSchrankaSeZaznamenaAOhlasi()
		{
			// State 4 makes the search by box id throw a non-fatal exception whose message carries
			// this code, and records the box state on the server.
			Schranka("abc1234", "25912345", "Družstvo Podhradí", 4);
			GDetGinsesu esu = Overovany(RegDs, "typ", "PO", "id_ds", "abc1234");
			DataTable nalezene;
			int vcetneNeakt;
			string zprava;
			GNonFatalException e = Assert.Throws<GNonFatalException>(() => OverDs(esu, out nalezene, out vcetneNeakt, out zprava));
			Assert.Contains("0009", e.Message);
			Assert.Equal("9", Server.Gin.StavyDs["abc1234"]);
		}

		[Fact]
		public void D29_PresProxySCookieRelace()
		{
			// With a proxy address configured, two separate verifications leave exactly one stored
			// cookie value.
			Up.Configuration.Parametry["gin_isds_proxurl"] = "https://localhost/isds-proxy";
			Up.Configuration.Parametry["gin_esu_isdsop"] = "ico";
			Schranka("abc1234", "25912345", "Družstvo Podhradí");
			DataTable nalezene;
			int vcetneNeakt;
			string zprava;
			Assert.Equal(1, OverDs(Overovany(RegDs, "typ", "PO", "ico", "25912345"), out nalezene, out vcetneNeakt, out zprava));
			Assert.Equal(1, OverDs(Overovany(RegDs, "typ", "PO", "ico", "25912345"), out nalezene, out vcetneNeakt, out zprava));
			Assert.Equal("IPCZ-X-COOKIE=1", Server.Gin.CookieIsds.Values.Single());
		}

		[Fact]
		public void D30_OvereniPresFindDatabox2Serveru()
		{
			// gin_esu_isdsfd2 switches the search to FindDatabox2. Two boxes share the IČO, one
			// seeded with state 3, so one box is found and two are counted including inactive
			// ones.
			Up.Configuration.Parametry["gin_esu_isdsfd2"] = "1";
			Up.Configuration.Parametry["gin_esu_isdsop"] = "ico,cpop";
			Schranka("abc1234", "25912345", "Družstvo Podhradí");
			Schranka("abc5678", "25912345", "Družstvo Podhradí", 3);
			GDetGinsesu esu = Overovany(RegDs, "ixs_esu", "0000SE000001", "typ", "PO", "ico", "25912345", "cpop", "1205", "cast_obce", "Zelené Předměstí");
			DataTable nalezene, polozky;
			int pocet, vcetneNeakt;
			string ixs, zprava;
			Assert.True(esu.ExtRegOvereniFindDatabox2(Log, RegDs, "25912345", out nalezene, out pocet, out vcetneNeakt, out ixs, out polozky, out zprava, null));
			Assert.Equal(new object[] { 1, 2, "0000SE000001", "abc1234" }, new object[] { pocet, vcetneNeakt, ixs, nalezene.Rows[0]["dbID"] });
			// cast_obce matches the box data and is logged with 0.
			Assert.Equal("Zelené Předměstí|0", Ext(Protokol(esu, RegDs), "cast_obce"));

			// The log is cleared so the second subject starts clean. The plain OverDs path, with
			// the parameter still set, also counts two boxes including inactive ones.
			esu.ExtRegSmazTmpTab(Log, RegDs);
			esu = Overovany(RegDs, "typ", "PO", "ico", "25912345", "cast_obce", "Zelené Předměstí");
			Assert.Equal(1, OverDs(esu, out nalezene, out vcetneNeakt, out zprava));
			Assert.Equal(2, vcetneNeakt);
		}

		[Fact]
		public void D31_PorovnaniSchrankySeSubjektem()
		{
			GDetGinsesu esu = Overovany(RegDsDetail, "typ", "FO", "jmeno", "Jan", "prijmeni", "Novák", "dat_nar", "1980-05-01", "obec", "Pardubice");
			GISDSSubjektDto dto = new GISDSSubjektDto();
			dto["dbID"] = "fo12345"; dto["dbType"] = "FO"; dto["pnFirstName"] = "Jan"; dto["pnMiddleName"] = "Karel"; dto["pnLastName"] = "Novák";
			dto["biDate"] = "1980-05-01"; dto["adCity"] = "Pardubice"; dto["aktivita"] = "neaktivní";
			// Comparing against a DTO: first plus middle name gives "Jan Karel", which differs
			// from "Jan" (2). "neaktivní" activity is also 2. Surname, birth date and type match
			// (0).
			List<GExtRegRozdilyDto> rozdily = esu.ExtRegVyhodnotOvereniDS2Porovnej(Log, RegDsDetail, dto);
			Assert.Equal(new short[] { 2, 0, 0, 0, 2 }, new[] { "jmeno", "prijmeni", "dat_nar", "typ", "aktivita ds" }.Select(x => (short)rozdily.Single(r => r.polozka == x).rozdil));
			var p = Protokol(esu, RegDsDetail);
			Assert.Equal(new[] { "Jan Karel|2", "Pardubice|0", "fo12345|2" }, new[] { "jmeno", "obec", "id_ds" }.Select(x => Ext(p, x)));

			// z detailu subjektu: hodnoty subjektu, typ DS podle typu organizace
			TypOrg(301, 30, "", "PO");
			GDetGinsesu detail = new GDetGinsesu(Up) { TypOrganizace = 301, Nazev = "Družstvo Podhradí", ObchodniJmeno = "Družstvo Podhradí", Ico = "25912345", Obec = "Pardubice" };
			GIsdsOwnersDataSet.OwnersTableDataTable vlastnici = new GIsdsOwnersDataSet().OwnersTable;
			vlastnici.Pridej(GIsdsRegistr.Majitel(Schranka("abc1234", "25912345", "Družstvo Podhradí")));
			DataTable tabulka = detail.ExtRegVyhodnotOvereniDS2Porovnej(Log, RegDsZDetailu, "25912345", vlastnici, 0);
			Assert.Equal(new[] { "0", "0", "2" }, new[] { "typ", "ob_jmeno", "ulice" }.Select(x => tabulka.Select("polozka = '" + x + "'")[0]["rozdil"].ToString()));
			Assert.Equal("Na Výsluní|2", Ext(Protokol(detail, RegDsZDetailu), "ulice"));
		}

		[Fact]
		public void D32_PrevzetiUdajuZIsdsDoSubjektu()
		{
			// The subject starts with name and trade name "Družstvo". ssl_opra_esu "ano" grants
			// the right to change it.
			GDetGinsesu esu = UlozenyEsu("Družstvo", null, e => e.ObchodniJmeno = "Družstvo");
			string ixs = esu.IxsEsu.ToString();
			Up.Configuration.Parametry["ssl_opra_esu"] = "ano";
			esu.ExtRegZapisZdaPrevzitData(Log, RegDs, "obec", "Obec", "Chrudim", 1);
			esu.ExtRegZapisZdaPrevzitData(Log, RegDs, "ob_jmeno", "Obchodní jméno", "Družstvo Podhradí", 1);
			esu.ExtRegZapisZdaPrevzitData(Log, RegDs, "id_ds", "ID DS", "abc1234", 1);
			// psc is flagged 0, so it is not taken over; the subject keeps 53002 instead of 99999.
			// Items flagged 1 overwrite obec, both names and the box id.
			esu.ExtRegZapisZdaPrevzitData(Log, RegDs, "psc", "PSČ", "99999", 0);
			Assert.True(esu.ExtRegVyhodnotOvereniISDS2PrevezmiData(Log, RegDs, "25912345", ixs, null));
			GDetGinsesu cteni = new GDetGinsesu(Up);
			cteni.ReadGinsesuDetail(ixs);
			Assert.Equal(new[] { "Chrudim", "Družstvo Podhradí", "Družstvo Podhradí", "abc1234", "53002" },
				new[] { cteni.Obec, cteni.Nazev, cteni.ObchodniJmeno, cteni.IdDs, cteni.Psc }.Select(x => x.ToString()));
			// After takeover the subject's id is logged under ixs_esu with difference 100.
			Assert.Equal(ixs + "|100", Ext(Protokol(esu, RegDs), "ixs_esu"));

			// bez práva opravit subjekt, který už má ID schránky, se nepřevezme nic
			Up.Configuration.Parametry["ssl_opra_esu"] = "ne";
			esu.ExtRegZapisZdaPrevzitData(Log, RegDs, "obec", "Obec", "Holice", 1);
			// Without the edit right, and with the subject now holding a box id, takeover returns
			// false and obec stays Chrudim.
			Assert.False(esu.ExtRegVyhodnotOvereniISDS2PrevezmiData(Log, RegDs, "25912345", ixs, null));
			cteni.ReadGinsesuDetail(ixs);
			Assert.Equal("Chrudim", cteni.Obec.ToString());

			// bez subjektu vznikne nový
			Assert.True(esu.ExtRegVyhodnotOvereniISDS2PrevezmiData(Log, RegDs, "25912345", "", null));
			string novy = esu.ExtRegNactiHodnotuPolozkyReg(Log, RegDs, "ixs_esu").ToString();
			Assert.NotEqual(ixs, novy);
			cteni.ReadGinsesuDetail(novy);
			Assert.Equal("Holice", cteni.Obec.ToString());
		}

		[Fact]
		public void D33_OvereniVAres()
		{
			Up.Configuration.Parametry["gin_ares1_url"] = "http://localhost/ares?ico=@(ico)";
			// Service 1 supplies a name with quotes. Service 2 supplies the flags and DIČ from
			// which "Ano" for prizdph is expected.
			Ares(1, "Družstvo \"Podhradí\"", "Na Výsluní 1205/12", "", "");
			Ares(2, "Družstvo Podhradí", "Na Výsluní 1205/12", "NNNNNANNN", "CZ25912345");
			GDetGinsesu esu = Overovany(RegAres, "nazev", "Družstvo Podhradí", "obec", "Pardubice", "ulice", "Na Výsluní", "cpop", "1205", "cor", "",
				"psc", "53002", "prizdph", "Ne", "dic", "CZ25912345", "pr_forma", "205");
			GString url;
			Assert.True(esu.ExtRegVyhodnotOvereniAresTore(Log, RegAres, "25912345", out url));
			Assert.Equal("http://localhost/ares?ico=25912345", url.ToString());
			var p = Protokol(esu, RegAres);
			// The street text "Na Výsluní 1205/12" splits into street, cpop 1205 and cor 12. cor
			// was empty in GINIS, so it is 2. The logged name matches with 0, while the stored
			// ARES row keeps the quoted form.
			Assert.Equal(new[] { "Družstvo Podhradí|0", "Na Výsluní|0", "1205|0", "12|2", "Ano|2", "CZ25912345|0", "205|0", "Zelené Předměstí|2" },
				new[] { "nazev", "ulice", "cpop", "cor", "prizdph", "dic", "pr_forma", "cast_obce" }.Select(x => Ext(p, x)));
			Assert.Equal("Družstvo \"Podhradí\"", Server.Gin.Ares.Single().nazev.ToString());

			// Direct comparison with the shortened name "Družstvo" gives difference 2 for nazev.
			DataTable t = esu.ExtRegVyhodnotOvereniAres("25912345", "Družstvo", "Pardubice", "", "", "53002", "", "", GDate.Null, "205", new GEsuExtData(Up).DetailEkoSubjektu("25912345", 1));
			Assert.Equal("2", t.Select("polozka = 'nazev'")[0]["rozdil"].ToString());

			Assert.False(esu.ExtRegVyhodnotOvereniAresTore(Log, RegAres, "99999999"));
			// subjekt jen ve službě 2: neověří se, bez pádu
			Ares("25912346", "Družstvo Záhoří", 2).Dic = "CZ25912346";
			Assert.False(esu.ExtRegVyhodnotOvereniAresTore(Log, RegAres, "25912346", out url));
		}

		[Fact]
		public void D34_SubjektPodleAres()
		{
			Ares(1, "Družstvo Podhradí", "Na Výsluní", "", "CZ25912345");
			GDetGinsesu esu = new GDetGinsesu(Up);
			string chyba;
			// The subject is built from service 1 data (name, IČO, DIČ, part of town) plus the box
			// id passed in, and is read back through the returned ixs.
			GString ixs = esu.WriteGinsesuDleAres("25912345", "IXP1", "", "Jan", "Novák", "abc1234", "info@podhradi.cz", "", "", "", out chyba);
			esu.ReadGinsesuDetail(ixs);
			Assert.Equal(new[] { "Družstvo Podhradí", "25912345", "CZ25912345", "Zelené Předměstí", "abc1234" },
				new[] { esu.Nazev, esu.Ico, esu.Dic, esu.CastObce, esu.IdDs }.Select(x => x.ToString()));
		}

		[Fact]
		public void D35_OvereniVGinsteo()
		{
			Ginsteo();
			// Register 20 with GINSTEO data: obec differs (Chrudim against Pardubice) and
			// cast_obce has no GINIS value, so both are 2.
			GDetGinsesu esu = Overovany(20, "nazev", "Družstvo Podhradí", "ulice", "Husova", "cor", "12", "cpop", "1205", "obec", "Chrudim", "psc", "53002");
			GString odpoved;
			Assert.True(esu.ExtRegGinsteoVyhodnotOvereniTore(Log, 20, "25912345", out odpoved));
			var p = Protokol(esu, 20);
			Assert.Equal(new[] { "Družstvo Podhradí|0", "Husova|0", "12|0", "1205|0", "Pardubice|2", "Zelené Předměstí|2" },
				new[] { "nazev", "ulice", "cor", "cpop", "obec", "cast_obce" }.Select(x => Ext(p, x)));
			Assert.Equal("Číslo orientační", p["cor"].polozka_txt.ToString());
			// An unknown IČO under register 21 returns false and leaves that register's log empty.
			Assert.False(esu.ExtRegGinsteoVyhodnotOvereniTore(Log, 21, "99999999"));
			Assert.Empty(Protokol(esu, 21));
		}

		[Fact]
		public void D36_OvereniVeVera()
		{
			// Organisations are searched by name and IČO. The logged name is "Technické služby
			// města", not the official name, so it differs from the GINIS name (2).
			Up.Configuration.Parametry["gin_esu_veraop"] = "nazev, ico";
			GVeraOrganizaceRow o = VeraOrganizace("Technické služby města", "12345678", "Pardubice");
			o.official_name = "Technické služby města Pardubic"; o.postcode = "53002";
			GDetGinsesu esu = Overovany(RegVera, "typ_esu", "10", "nazev", "Technické služby", "ico", "12345678", "obec", "Pardubice");
			GString url, typ;
			DataTable nalezene;
			int pocet;
			Assert.True(esu.ExtRegVyhodnotOvereniVeraTore2(Log, RegVera, out url, out nalezene, out pocet, out typ));
			Assert.Equal(new object[] { 1, "10" }, new object[] { pocet, typ.ToString() });
			var p = Protokol(esu, RegVera);
			Assert.Equal(new[] { "Technické služby města|2", "12345678|0", "Pardubice|0" }, new[] { "nazev", "ico", "obec" }.Select(x => Ext(p, x)));

			// obyvatel podle příjmení a data narození
			Up.Configuration.Parametry["gin_esu_veraof"] = "prijmeni,dat_nar";
			VeraObyvatel("Jan", "Novák", new DateTime(1980, 5, 1), "Pardubice");
			esu = Overovany(RegVera + 1, "typ_esu", "20", "jmeno", "Jan", "prijmeni", "Novák", "dat_nar", "1980-05-01");
			Assert.True(esu.ExtRegVyhodnotOvereniVeraTore2(Log, RegVera + 1, out url, out nalezene, out pocet, out typ));
			p = Protokol(esu, RegVera + 1);
			// obec has no GINIS value for the person, so it is 2; the date of birth matches.
			Assert.Equal(new[] { "Jan|0", "Novák|0", "Pardubice|2" }, new[] { "jmeno", "prijmeni", "obec" }.Select(x => Ext(p, x)));
			Assert.Equal("0", p["dat_nar"].rozdil.ToString());

			esu = Overovany(RegVera + 2, "typ_esu", "20", "prijmeni", "Svoboda");
			// No seeded person has this surname, so verification returns false.
			Assert.False(esu.ExtRegVyhodnotOvereniVeraTore2(Log, RegVera + 2, out url, out nalezene, out pocet, out typ));

			GVERAOrganizacetDto dto = new GVERAOrganizacetDto();
			dto["name"] = "Technické služby"; dto["company_id"] = "12345678";
			// The DTO comparison is called directly, and its name equals the GINIS name (0).
			List<GExtRegRozdilyDto> rozdily = Overovany(RegVera, "nazev", "Technické služby").ExtRegVyhodnotOvereniVeraPorovnej("10", Log, RegVera, dto);
			Assert.Equal(0, rozdily.Single(r => r.polozka == "nazev").rozdil);
		}

		[Fact]
		public void D37_OvereniPodleRegistru()
		{
			Ares(1, "Družstvo Podhradí", "Na Výsluní", "", "");
			Ginsteo();
			GDetGinsesu esu = Overovany(10, "nazev", "Družstvo Podhradí");
			// A second instance writes "Družstvo" under register 20 into the same log number, and
			// esu's protocol for 20 then shows it. The log is therefore shared by log number and
			// register, not per object.
			Overovany(20, "nazev", "Družstvo");
			Assert.True(esu.ExtRegVyhodnotOvereni(Log, 10, "25912345"));
			Assert.True(esu.ExtRegVyhodnotOvereni(Log, 20, "25912345"));
			// Register 30 returns true but writes no rows.
			Assert.True(esu.ExtRegVyhodnotOvereni(Log, 30, "25912345"));
			Assert.Equal(new[] { "Družstvo Podhradí|0", "Družstvo Podhradí|2" }, new short[] { 10, 20 }.Select(r => Ext(Protokol(esu, r), "nazev")));
			Assert.Empty(Protokol(esu, 30));
		}

		[Fact]
		public void D38_TextyObrazovekOvereni()
		{
			GDetGinsesu esu = new GDetGinsesu(Up);
			// The ISDS title reflects whether only active boxes are included. After gin_esu_isdsns
			// is "0" it changes, and gin_esu_overtri "1" gives register 21 its title.
			Assert.Equal("Systém datových schránek ISDS  (pouze aktivní DS)", esu.GetNazevExtRegistru(RegDs));
			Assert.Equal("Vera WS", esu.GetNazevExtRegistru(RegVera));
			Assert.Equal("Registr MFČR - ARES", esu.GetNazevExtRegistru(RegAres));
			Up.Configuration.Parametry["gin_esu_isdsns"] = "0";
			Up.Configuration.Parametry["gin_esu_overtri"] = "1";
			Assert.Equal(new[] { "Systém datových schránek ISDS  (všechny DS)", "Triáda" }, new[] { esu.GetNazevExtRegistru(40), esu.GetNazevExtRegistru(21) });

			// Organisation type 30 takes labels from gin_esu_isdsof, and type 10 from
			// gin_esu_isdsop with the brackets around ico dropped. "N" selects gin_esu_isdson.
			Up.Configuration.Parametry["gin_esu_isdsof"] = "ico, ob_jmeno";
			Up.Configuration.Parametry["gin_esu_isdsop"] = "prijmeni,[ico]";
			Up.Configuration.Parametry["gin_esu_isdson"] = "id_ds";
			Assert.Equal(new[] { "IČO, Obchodní jméno", "Příjmení, IČO", "ID datové schránky", "Jméno, Datum narození" },
				new[] { esu.DejNazvyKriteriiHledaniVIsds(30), esu.DejNazvyKriteriiHledaniVIsds(10), esu.GetParamStringOverDS2("N"), esu.GetParamStringOverEsu("jmeno, dat_nar") });
		}
	}
}
