/*
 * Data-box handling in GDetGinsesu and GEsuDs is tested against the server's fake ISDS store.
 * Every test starts with three organisation types mapping the ISDS types PO, PFO and FO, and one
 * mailbox account of box type 30 that ISDS calls are expected to use. Tests then check subjects
 * and representatives created on the server, the state, activity and cookie caches in Server.Gin,
 * distribution lists and the text of summary messages. Helpers create person boxes, inactive
 * subjects and temporary input files.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Server;
using Telvovio.General;
using Telvovio.Ids2.Client.Proxy;
using Telvovio.Ids2.Interface;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>Datové schránky přímo (D39–D49), pomůcky GEsuDs (Ds1–Ds5).</summary>
	public class IsdsTests : GEsuTest
	{
		public IsdsTests()
		{
			// Legal form is null in these rows, so only the ISDS-type column drives the mapping
			// here.
			TypOrg(301, 30, null, "PO");
			TypOrg(101, 20, null, "PFO");
			TypOrg(11, 10, null, "FO");
			// Ds1 reads this account back for box type 30 and expects no account for type 40. D48
			// expects its cookie to be cached under a key built from typ_aut and mailbox.
			GEsuServer.UcetDsRow u = Server.UctyDs.NewRow();
			u.typ_mbx = 30; u.mailbox = "mbx30"; u.jmeno = "podatelna"; u.heslo = "tajne"; u.typ_aut = 0;
			Server.UctyDs.Rows.Add(u);
		}

		private GIsdsSchranka Osoba(string id, tDbType typ, string prijmeni, string jmeno)
		{
			// Name and birth fields are set on the returned box after it is registered, and D42
			// and the expert test expect them to appear in lookups.
			GIsdsSchranka s = Schranka(id, null, null, null, typ);
			s.pnLastName = prijmeni; s.pnFirstName = jmeno; s.biDate = new DateTime(1975, 3, 8); s.biCity = "Chrudim";
			return s;
		}

		private int PocetZo()
		{
			// Counts every representative on the server, with no filter.
			return new GDetGindesu(Up).SeznamZastupnychOsob().SeznamZastupnychOsob.Count;
		}

		private GDetGinsesu Zanikly(string ico)
		{
			GDetGinsesu esu = UlozenyEsu("Zaniklá, s.r.o.", ico);
			// The activity change makes the subject inactive for the loaders: Ds2 skips it unless
			// the call passes false for active-only.
			esu.EditaceAktivity(esu.IxsEsu, 900, esu.DatZmena);
			return esu;
		}

		[Fact]
		public void D39_MajitelSchrankyDleId()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			Schranka("neplat1", "25912346", "Zrušená, s.r.o.", 5);
			GDetGinsesu esu = new GDetGinsesu(Up);
			// A direct lookup and one through the supplier proxy URL are expected to give the same
			// owner.
			Assert.Equal("Vodárna Pardubice, a.s.", esu.GetDSInfoDleIdDS("abc1234", false).dbOwnerInfo.Single().firmName);
			// přes proxy dodavatele
			Server.Configuration.Parametry["gin_isds_proxurl"] = "http://localhost/guard";
			Assert.Equal("25912345", esu.GetDSInfoDleIdDS("abc1234", false).dbOwnerInfo.Single().ic);
			// schránka nenalezena; neplatná schránka
			Assert.Null(esu.GetDSInfoDleIdDS("xyz9999", false).dbOwnerInfo);
			// An unknown box returns null owner info, while a box with state 5 throws, and its
			// code is read by Kod.
			Assert.Equal("23400076", Kod(Assert.ThrowsAny<GException>(() => esu.GetDSInfoDleIdDS("neplat1", false))));
		}

		[Fact]
		public void D48_CookieRelaceAVerzeProtokolu()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			GDetGinsesu esu = new GDetGinsesu(Up);
			esu.GetDSInfoDleIdDS("abc1234", false);
			// The first call stores the session cookie under the account key.
			Assert.Equal("IPCZ-X-COOKIE=1", Server.Gin.CookieIsds["0|mbx30"]);
			// uložená cookie se použije znovu
			new GDetGinsesu(Up).GetDSInfoDleIdDS("abc1234", false);
			// Called with null the delegate returns the cached cookie. Called with a value it
			// stores that value and returns null.
			Assert.Equal("IPCZ-X-COOKIE=1", esu.IdsCookieDelegate(null));
			Assert.Null(esu.IdsCookieDelegate("IPCZ-X-COOKIE=7"));
			Assert.Equal("IPCZ-X-COOKIE=7", Server.Gin.CookieIsds["0|mbx30"]);
			Server.Configuration.Parametry["gin_isds_isdsver"] = "2";
			Assert.Equal(IsdsAuthenticatonType.V2, esu.GetIsdsVersion(false));
		}

		[Fact]
		public void D40_OverStavDSUloziStav()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.", 2);
			GDetGinsesu esu = new GDetGinsesu(Up);
			string msg;
			Assert.Equal(2, esu.OverStavDS("abc1234", false, out msg));
			// The returned state is also cached as text per box ID.
			Assert.Equal("2", Server.Gin.StavyDs["abc1234"]);
			// neexistující schránka: ISDS odpoví chybou 5001, stav 0
			Assert.Equal(0, esu.OverStavDS("xyz9999", false, out msg));
			Assert.EndsWith("neexistuje.", msg);
			Assert.Equal("0", Server.Gin.StavyDs["xyz9999"]);
		}

		[Fact]
		public void D41_ObdobiAktivityANeplatnaSchranka()
		{
			GIsdsSchranka s = Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			s.Obdobi.Add(new tdbPeriod { PeriodFrom = new DateTime(2020, 1, 1), PeriodTo = new DateTime(2023, 6, 30), DbState = 1 });
			s.Obdobi.Add(new tdbPeriod { PeriodFrom = new DateTime(2023, 7, 1), PeriodTo = new DateTime(2030, 1, 1), DbState = 2 });
			Schranka("neplat1", "25912346", "Zrušená, s.r.o.", 4);
			GDetGinsesu esu = new GDetGinsesu(Up);
			string msg;
			tdbPeriodsArray obdobi;
			// An empty string means success. The returned periods object is the same instance
			// cached per box, and the last period's end is cut to the requested end.
			Assert.Equal("", esu.GetActivityStatusDs("abc1234", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), out msg, out obdobi));
			Assert.Equal(new[] { 1, 2 }, obdobi.dbPeriod.Select(p => p.DbState));
			Assert.Same(obdobi, Server.Gin.AktivityDs["abc1234"]);
			Assert.Equal(new DateTime(2023, 12, 31), obdobi.dbPeriod[1].PeriodTo);
			// ISDS kód 9: schránka se označí neplatnou, chyba zůstane nefatální
			Assert.Throws<GNonFatalException>(() => esu.GetActivityStatusDs("neplat1", DateTime.Today, DateTime.Today, out msg, out obdobi));
			Assert.Equal("9", Server.Gin.StavyDs["neplat1"]);
		}

		[Fact]
		public void D42_NaplneniSubjektuZIsds()
		{
			Osoba("fo12345", tDbType.PFO_ADVOK, "Dvořák", "Petr");
			GDetGinsesu esu = new GDetGinsesu(Up);
			// The name is surname then first name, and CastObce stays empty on this path.
			Assert.True(esu.NaplnEsuDleISDS("fo12345", false));
			Assert.Equal(new object[] { "Dvořák Petr", "fo12345", "Pardubice", "", "1205", "3" },
				new object[] { esu.Nazev.ToString(), esu.IdDs.ToString(), esu.Obec.ToString(), esu.CastObce.ToString(), esu.CisloPopisne.ToString(), esu.CisloOrientacni.ToString() });
			Assert.Equal(new short[] { 101, 20 }, new short[] { esu.TypOrganizace, esu.TypEsu });
			Assert.Equal(new DateTime(1975, 3, 8), (DateTime)esu.DatNar);
			// GEX a cesta FindDataBox2 (část obce)
			Server.Configuration.Parametry["gin_esu_isdsfd2"] = "1";
			GDetGinsesu gex = new GDetGinsesu(Up);
			Assert.True(gex.NaplnEsuDleISDS("fo12345", false));
			Assert.Equal("Zelené Předměstí", gex.CastObce.ToString());
			// With the provider flag true the box ID goes to IdGex and IdDs stays null.
			Assert.True(gex.NaplnEsuDleDataTableISDS(gex.IsdsGetOwnerFindDatabox2("fo12345"), EsuRegistry.ISDS, true));
			Assert.True(gex.IdDs.IsNull);
			Assert.Equal("fo12345", gex.IdGex.ToString());
			// An empty person name falls back to the firm name, and a non-date text gives null.
			Assert.Equal("Firma", esu.GetNazevDleISDS("", "Firma", "PO"));
			Assert.True(esu.GetDatNarDleISDS("není datum").IsNull);
			// nenalezena
			Assert.False(new GDetGinsesu(Up).NaplnEsuDleISDS("xyz9999", false));
		}

		[Fact]
		public void D43_ZalozeniSubjektuZIsds()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			Schranka("def5678", "47114983", "Teplárna Pardubice, a.s.");
			GDetGinsesu esu = new GDetGinsesu(Up);
			// The new subject's key is returned, and the PO box type maps to organisation type
			// 301.
			string ixs = esu.ZalozEsuDleDS("abc1234", false);
			GDetGinsesu novy = new GDetGinsesu(Up);
			novy.ReadGinsesuDetail(ixs);
			Assert.Equal(new object[] { "Vodárna Pardubice, a.s.", "abc1234", (short)301 }, new object[] { novy.Nazev.ToString(), novy.IdDs.ToString(), (short)novy.TypOrganizace });
			// typ 30 s IČO: použije se nejlépe ověřený existující subjekt
			GDetGinsesu overeny = UlozenyEsu("Teplárna Pardubice, a.s.", "47114983", e => e.StupenVerifikace = 100);
			// A saved subject with the same IČO and verification 100 is returned instead of
			// creating a new one.
			Assert.Equal(overeny.IxsEsu.ToString(), new GDetGinsesu(Up).ZalozEsuDleDS("def5678", false));
			// z vyhledaných údajů a z ověření v detailu subjektu (LK)
			Schranka("ghi9012", "00274046", "Město Podhradí");
			// Creating from owner info fetched beforehand stores verification level 80.
			string ixs2 = new GDetGinsesu(Up).ZalozEsuDleDSInfo("ghi9012", esu.GetDSInfoDleIdDS("ghi9012", false), false);
			novy.ReadGinsesuDetail(ixs2);
			Assert.Equal(new object[] { "Město Podhradí", "ghi9012", (short)80 }, new object[] { novy.Nazev.ToString(), novy.IdDs.ToString(), (short)novy.StupenVerifikace });
			Schranka("jkl3456", "00274047", "Obec Záhoří");
			string ixs3 = esu.ZalozEsuDleDS(esu.const_over_zdetailuesu_ds_lk, "jkl3456", false);
			Assert.Equal("jkl3456", esu.GetIdDs(ixs3).ToString());
		}

		[Fact]
		public void D44_ZalozeniZoProJednotkuSchranky()
		{
			Schranka("def5678", "47114983", "Teplárna Pardubice, a.s.");
			GDetGinsesu esu = new GDetGinsesu(Up);
			GInt16 por, por2;
			GString lic, lic2, zastTxt;
			// schránka ověřovaného subjektu nenalezena: jeho id se nevrátí jako založený subjekt a ZO se nezaloží
			GDetGinsesu overovany = UlozenyEsu("Teplárna Podhradí, a.s.", "47114984");
			// Set on Up.Configuration, which is a different collection from Server.Configuration
			// used elsewhere.
			Up.Configuration.Parametry["gin_esu_isdsop"] = "ico";
			// Writes verification rows under the session's log number and operation 34. Their key
			// is that of a subject whose IČO has no box, so ZalozEsuIZoDleDS below returns "" and
			// creates no representative.
			foreach (string[] p in new[] { new[] { "ixs_esu", overovany.IxsEsu.ToString() }, new[] { "typ", "PO" }, new[] { "ico", "47114984" } })
				esu.ExtRegZapisHodnotuGinis(Up.SessionInfo.LogPorCislo, 34, p[0], "", p[1], 0);
			Assert.Equal("", esu.ZalozEsuIZoDleDS(34, "zzz0000", false, "zzz0000-1", "Sekretariát", out por, out lic));
			Assert.Equal(0, PocetZo());
			// subjekt i ZO s ověřením v detailu subjektu
			string ixs = esu.ZalozEsuIZoDleDS(esu.const_over_zdetailuesu_ds_lk, "def5678", false, "def5678-1", "Sekretariát", out por, out lic);
			Assert.Equal("def5678", esu.GetIdDs(ixs).ToString());
			Assert.Contains("Sekretariát", esu.GetZastTxt(ixs, lic, por).ToString());
			// ZO se najde; jiná jednotka se k subjektu založí
			esu.ZalozZONaEsuDleDS(ixs, "def5678-1", "Sekretariát", out por2, out lic2, out zastTxt);
			Assert.Equal(new object[] { lic.ToString(), (short)por }, new object[] { lic2.ToString(), (short)por2 });
			esu.ZalozZONaEsuDleDS(ixs, "def5678-2", "Účtárna", out por2, out lic2, out zastTxt);
			Assert.Contains("Účtárna", zastTxt.ToString());
			Assert.Equal(2, PocetZo());
		}

		[Fact]
		public void D45_OdesilatelZpravySubjektAZo()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			GDetGinsesu esu = new GDetGinsesu(Up);
			GString ixsEsu, esuTxt, licZast, zastTxt;
			GInt16 porZast;
			// The first call creates the subject and one representative, and bumps the
			// external-subject counter to 1.
			esu.GetEsuZoIsds("abc1234", false, "abc1234-1", "Odbor dopravy", out ixsEsu, out esuTxt, out licZast, out porZast, out zastTxt);
			Assert.False(ixsEsu.IsNullOrEmpty);
			Assert.StartsWith("Vodárna Pardubice, a.s.", esuTxt.ToString());
			Assert.Contains("Odbor dopravy", zastTxt.ToString());
			Assert.Equal(1, esu.PocetExternichSubjektuVSeznamu());
			// podruhé se subjekt i ZO najdou
			GString ixs2, txt2, lic2, zast2;
			GInt16 por2;
			// A second identical call finds both and creates nothing.
			esu.GetEsuZoIsds("abc1234", false, "abc1234-1", "Odbor dopravy", out ixs2, out txt2, out lic2, out por2, out zast2);
			Assert.Equal(new object[] { ixsEsu.ToString(), licZast.ToString(), (short)porZast }, new object[] { ixs2.ToString(), lic2.ToString(), (short)por2 });
			Assert.Equal(1, PocetZo());
			// nová jednotka existujícího subjektu; subjekt bez jednotky
			esu.GetEsuZoIsds("abc1234", false, "abc1234-2", "Odbor školství", out ixs2, out txt2, out lic2, out por2, out zast2);
			Assert.Equal(2, PocetZo());
			Assert.Equal(zast2.ToString(), esu.GetZastTxt(ixs2, lic2, por2).ToString());
			esu.GetEsuZoIsds("abc1234", false, "", "", out ixs2, out txt2, out lic2, out por2, out zast2);
			Assert.Equal(ixsEsu.ToString(), ixs2.ToString());
			// schránka nenalezena: nic se nezaloží
			esu.GetEsuZoIsds("xyz9999", false, "", "", out ixs2, out txt2, out lic2, out por2, out zast2);
			Assert.True(ixs2.IsNullOrEmpty);
			Assert.Equal(1, esu.PocetExternichSubjektuVSeznamu());
			// schránka jiného poskytovatele (GEX)
			Schranka("gex5678", "47114983", "Teplárna Pardubice, a.s.");
			// With the provider flag true the ID is stored as IdGex, and a second call finds the
			// same subject.
			esu.GetEsuZoIsds("gex5678", true, "", "", out ixs2, out txt2, out lic2, out por2, out zast2);
			Assert.Equal("gex5678", esu.GetIdGex(ixs2).ToString());
			esu.GetEsuZoIsds("gex5678", true, "", "", out ixsEsu, out txt2, out lic2, out por2, out zast2);
			Assert.Equal(ixs2.ToString(), ixsEsu.ToString());
		}

		[Fact]
		public void D46_EDeskSubjekt()
		{
			Upvs("ico://sk/35763469", "35763469", "Slovak Telekom, a.s.", "Bratislava", true, true);
			GDetGinsesu esu = new GDetGinsesu(Up);
			GString ixs, txt;
			// The first call creates the subject from the ÚPVS row and the second call finds it.
			// An unknown URI returns an empty key.
			esu.GetEsueDesk("ico://sk/35763469", out ixs, out txt);
			Assert.False(ixs.IsNullOrEmpty);
			Assert.StartsWith("Slovak Telekom, a.s.", txt.ToString());
			// podruhé se subjekt najde
			GString ixs2;
			esu.GetEsueDesk("ico://sk/35763469", out ixs2, out txt);
			Assert.Equal(ixs.ToString(), ixs2.ToString());
			Assert.StartsWith("Slovak Telekom, a.s.", txt.ToString());
			esu.GetEsueDesk("ico://sk/00000000", out ixs, out txt);
			Assert.True(ixs.IsNullOrEmpty);
		}

		[Fact]
		public void D47_AdresarPds()
		{
			GIsdsSchranka s = Schranka("abc1234", "00274046", "Město Podhradí", typ: tDbType.OVM);
			s.Podschranky.Add(new GIsdsPodschranka { SubIDDS = "abc1234-1", JmenoJednotky = "Odbor dopravy", TypJednotky = "1" });
			s.Podschranky.Add(new GIsdsPodschranka { SubIDDS = "abc1234-2", JmenoJednotky = "Odbor školství", TypJednotky = "2" });
			GDetGinsesu esu = new GDetGinsesu(Up);
			Telvovio.Ids2.Client.PdsGAdresarDatovychSchranek pds = esu.PdsInit();
			// "odbor" matches both units whatever the case, and the SubIDDS values come back in
			// the order added.
			Assert.Equal(new[] { "abc1234-1", "abc1234-2" }, esu.PdsHledej(pds, "odbor", "abc1234", "").Rows.Cast<DataRow>().Select(r => (string)r["SubIDDS"]));
		}

		[Fact]
		public void D49_CislaDomu()
		{
			GDetGinsesu esu = new GDetGinsesu(Up);
			string typ;
			// A leading "ev." is split off as the type. GetCisPopisne puts "ev." back for type "č.
			// ev." and not for "1", and VratCiselnouSlozku keeps only digits, so "12a/5" gives
			// "125".
			Assert.Equal("12", esu.GetCPopisneATyp("ev. 12", out typ));
			Assert.Equal("ev.", typ);
			Assert.Equal("1205", esu.GetCPopisneATyp("1205", out typ));
			Assert.Equal("", typ);
			Assert.Equal("ev. 12", esu.GetCisPopisne("12", "č. ev."));
			Assert.Equal("12", esu.GetCisPopisne("12", "1"));
			Assert.Equal("125", esu.VratCiselnouSlozku("12a/5"));
		}

		[Fact]
		public void GetFullISDSType2_ZnalecHledaSchrankuZnalce()
		{
			Osoba("zn12345", tDbType.PFO_ZNALEC, "Dvořák", "Petr");
			Server.Configuration.Parametry["gin_esu_isdsof"] = "prijmeni";
			GDetGinsesu esu = new GDetGinsesu(Up) { TypEsu = 20, Prijmeni = "Dvořák", Jmeno = "Petr" };
			DataTable nalezene, polozky;
			int pocet, pocetVcetneNeakt;
			string ixsEsu, msg;
			// The last argument limits the search to expert boxes, and gin_esu_isdsof selects the
			// surname as the search field, so the one expert box is found.
			esu.ExtRegOvereniFindDatabox2(1, esu.const_over_zdetailuesu_ds_lk, "", out nalezene, out pocet, out pocetVcetneNeakt, out ixsEsu, out polozky, out msg, "PFO_ZNALEC");
			Assert.Equal(1, pocet);
			Assert.Equal("zn12345", nalezene.Rows[0]["dbID"]);
		}

		[Fact]
		public void Ds1_PrihlaseniKIsds()
		{
			GEsuDs ds = new GEsuDs(Up);
			GString mailbox;
			string jmeno, heslo, otisk;
			int typAut;
			// Credentials exist for box type 30 only, so 40 gives false.
			Assert.True(ds.NactiAutorizacniUdaje(30, out mailbox, out jmeno, out heslo, out otisk, out typAut));
			Assert.Equal(new object[] { "mbx30", "podatelna", "tajne", 0 }, new object[] { mailbox.ToString(), jmeno, heslo, typAut });
			Assert.False(ds.NactiAutorizacniUdaje(40, out mailbox, out jmeno, out heslo, out otisk, out typAut));
			// gin_gex_isdsver only affects the provider variant (true).
			Server.Configuration.Parametry["gin_gex_isdsver"] = "2";
			Assert.Equal(IsdsAuthenticatonType.V2, ds.GetIsdsVersion(true));
			Assert.Equal(IsdsAuthenticatonType.V1, ds.GetIsdsVersion(false));
			// Editing the account row directly changes the authentication type used for
			// FindDataBox.
			Server.UctyDs[0].typ_aut = 10;
			Assert.Equal(10, ds.GetIsdsTypAutFindDataBox());
		}

		private static string Soubor(params string[] radky)
		{
			// Writes one ID per line into a new temporary file, which is not deleted afterwards.
			string soubor = Path.GetTempFileName();
			File.WriteAllLines(soubor, radky);
			return soubor;
		}

		private GString[] NaRozdelovniku(string ixsRzd)
		{
			// Lists the subject keys on one distribution list, in stored order.
			return Server.Gin.Rozdelovniky.Where(r => r.ixs_rzd == ixsRzd).Select(r => r.ixs_esu).ToArray();
		}

		[Fact]
		public void Ds2_SouborIdDoRozdelovnikuSIsds()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			GDetGinsesu aktivni = UlozenyEsu("Teplárna Pardubice, a.s.", "47114983");
			// Lines are: a saved subject's key, a box ID present in ISDS, an unknown box ID, an
			// unknown short ID, and an IČO|box-ID pair.
			string soubor = Soubor(aktivni.IxsEsu.ToString(), "abc1234", "xyz9999", "12345", "47114983|abc1234");
			string zprava = new GEsuDs(Up).NactiSouborSubjektuDoRozdelovniku("RZD1", soubor, true, false);
			// Expected counts: 4 loaded, 2 not found, 1 created from ISDS and 1 not created. Each
			// unfound ID is followed by a newline.
			Assert.Contains("Načteno: 4, \r\n nenalezených ID DS/ID ESU: 2", zprava);
			Assert.Contains("z dat ISDS založeno: 1, nezaloženo [nenalezen v ISDS, jiná chyba]: 1", zprava);
			Assert.Contains("xyz9999" + Environment.NewLine + "12345" + Environment.NewLine, zprava);
			GString zalozeny = new GDetGinsesu(Up).NajdiEsuDleIdDs("abc1234", out _);
			// The list holds the saved subject and the subject created from the ISDS box.
			Assert.Equal(new[] { aktivni.IxsEsu.ToString(), zalozeny.ToString() }, NaRozdelovniku("RZD1").Select(x => x.ToString()).ToArray());
		}

		[Fact]
		public void Ds2_StreamPredaJenAktivni()
		{
			GDetGinsesu neaktivni = Zanikly("47114983");
			GEsuDs ds = new GEsuDs(Up);
			// The stream overload defaults to active subjects only and skips the inactive one.
			// Passing false loads it, and the message names the file.
			Assert.Contains("Načteno: 0", ds.NactiSouborSubjektuDoRozdelovniku("RZD1", Text(neaktivni.IxsEsu + "\n"), false, false, "seznam.txt"));
			string zprava = ds.NactiSouborSubjektuDoRozdelovniku("RZD1", Text(neaktivni.IxsEsu + "\n"), false, false, "seznam.txt", false);
			Assert.Contains("Načteno: 1", zprava);
			Assert.Contains("ze souboru:seznam.txt", zprava);
			Assert.Single(NaRozdelovniku("RZD1"));
		}

		[Fact]
		public void Ds3_SouborIdDoRozdelovnikuSAres()
		{
			Ares("47114983", "Teplárna Pardubice, a.s.");
			GDetGinsesu neaktivni = Zanikly("25912345");
			GEsuDs ds = new GEsuDs(Up);
			// The ARES variant: "47114983" is in ARES and gets created, while the other two IDs
			// are not found.
			string zprava = ds.NactiSouborSubjektuDoRozdelovnikuDleAres("RZD1", Soubor("47114983", "99999999", "1234"), true, false);
			Assert.Contains("Načteno: 1, \r\n nenalezených ID DS/ID ESU: 2", zprava);
			Assert.Contains("z dat ARES založeno: 1, nezaloženo [nenalezen v ARES, jiná chyba]: 1", zprava);
			Assert.StartsWith("Teplárna Pardubice, a.s.", new GDetGinsesu(Up).GetEsuTxt(NaRozdelovniku("RZD1").Single()).ToString());
			// Stream s jenAktivni = false vezme i neaktivní subjekt
			zprava = ds.NactiSouborSubjektuDoRozdelovnikuDleAres("RZD2", Text(neaktivni.IxsEsu + "\n"), false, false, "seznam.txt", false);
			Assert.Contains("Načteno: 1", zprava);
			Assert.Single(NaRozdelovniku("RZD2"));
			// aktualizace z ARES, který IČO nezná: na rozdělovník nejde prázdné ID
			ds.NactiSouborSubjektuDoRozdelovnikuDleAres("RZD3", Soubor(UlozenyEsu("Vodárna, a.s.", "11111111").IxsEsu.ToString()), false, true);
			Assert.Empty(NaRozdelovniku("RZD3"));
		}

		[Fact]
		public void Ds4_SubjektZIsdsNaServeru()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			GEsuDs ds = new GEsuDs(Up);
			// Creating from a box ID returns the new key, which stores that box ID.
			string ixs = ds.WriteDetailEsuDleIdDs("abc1234", false);
			Assert.Equal("abc1234", new GDetGinsesu(Up).GetIdDs(ixs).ToString());
			string chyba;
			// With the last flag false the call returns "" and a message starting with OK. With
			// true it returns the subject key. An unknown box gives "" and a non-empty error
			// message.
			Assert.Equal("", ds.WriteDetailEsuDleIc(ixs, "25912345", false, false, out chyba));
			Assert.StartsWith("OK", chyba);
			Assert.Equal(ixs, ds.WriteDetailEsuDleIc(ixs, "25912345", false, true, out chyba));
			Assert.Equal("", ds.WriteDetailEsuDleIdDs(GString.Null, "xyz9999", false, out chyba));
			Assert.NotEqual("", chyba);
		}

		[Fact]
		public void Ds5_MajitelSchrankyDoMistnihoKatalogu()
		{
			Schranka("abc1234", "25912345", "Vodárna Pardubice, a.s.");
			GEsuDs ds = new GEsuDs(Up);
			tDbOwnerInfo info;
			// A lookup by ID also stores the box in the local catalogue, after which a lookup by
			// IČO finds its ID. An unknown IČO gives false.
			Assert.True(ds.GetInfoDataboxById("abc1234", false, out info));
			Assert.Equal("25912345", info.ic);
			Assert.Equal("abc1234", Server.Ginvids.Single().id_ds.ToString());
			Assert.True(ds.GetInfoDataboxByIc("25912345", false, out info));
			Assert.Equal("abc1234", info.dbID);
			Assert.False(ds.GetInfoDataboxByIc("99999999", false, out info));
		}
	}
}
