/*
 * Each test seeds data into the Server object inherited from GEsuTest (VAT payer register,
 * parameters, lookup tables, ISIR data, UPVS records) and then drives one client class built over
 * Up, asserting on what it returns. Platce and Ucet build VAT payer records with published
 * accounts whose dates are relative to today, so the published or ended state does not depend on
 * when the tests run. Tests that check published accounts call GEkosdic.OverDicDph after seeding
 * the register and before the account checks. Several tests also show that features switch on
 * through Server.Configuration.Parametry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Server;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Xunit;
using Nesp = Telvovio.Esu.Interface.GrozhraniCRPDPHTypes.NespolehlivyPlatceType;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>
	/// Cizí účty, registr plátců DPH, ARES, VERA, ÚPVS, ISIR, kontroly GDPR, log hledání.
	/// </summary>
	public class UctyAExterniDataTests : GEsuTest
	{
		/// <summary>
		/// Every payer built here starts as reliable (NE); the tests that need an unreliable payer
		/// set nespolehlivyPlatce to ANO afterwards.
		/// </summary>
		private static GrozhraniCRPDPHTypes.InformaceOPlatciType Platce(string dic, params GrozhraniCRPDPHTypes.UcetType[] ucty)
		{
			return new GrozhraniCRPDPHTypes.InformaceOPlatciType { dic = dic, nespolehlivyPlatce = Nesp.NE, zverejneneUcty = ucty };
		}

		/// <summary>Účet zveřejněný od (do) daného počtu dní od dneška</summary>
		private static GrozhraniCRPDPHTypes.UcetType Ucet(string ucet, int odDnu, int? doDnu = null)
		{
			// The text must have the form number/bank code: without a '/' casti[1] throws
			// IndexOutOfRangeException, and any prefix must be set separately, as the X1 test
			// does.
			string[] casti = ucet.Split('/');
			// Example: Ucet("444/0600", -60, -5) is published from 60 days ago and ended 5 days
			// ago, so today it is no longer published.
			return new GrozhraniCRPDPHTypes.UcetType
			{
				cislo = casti[0],
				kodBanky = casti[1],
				datumZverejneni = DateTime.Today.AddDays(odDnu),
				datumZverejneniUkonceni = doDnu.HasValue ? DateTime.Today.AddDays(doDnu.Value) : (DateTime?)null
			};
		}

		/// <summary>
		/// Checks creating, editing and listing foreign accounts of subjects, and finding an IČO
		/// through the VAT register.
		/// </summary>
		[Fact]
		public void A1_CiziUctySubjektu()
		{
			// A newly built GEkosuci is expected to hold aktivita 100 in its Detail before
			// anything is loaded.
			GEkosuci ucty = new GEkosuci(Up);
			Assert.Equal(100, (short)ucty.Detail.aktivita);
			ucty.VytvorCiziUcet("ESU1", "123456789", "0100", "BAN1", 0, "Provozní", 1, "IXP1", "kontrola", 2);
			ucty.VytvorCiziUcet("ESU1", "987654321", "0300", "BAN2", 1);
			ucty.VytvorCiziUcet("ESU2", "555", "0800", GString.Null, 0);
			// This edit gives the second ESU1 account currency 2, aktivita 100 and a new name; the
			// next call sets the first one to 900, so the aktivita 100 filter below matches only
			// 987654321.
			ucty.OpravCiziUcet("ESU1", "987654321", "0300", 2, "BAN2", 100, "Mzdový");
			ucty.NastavAktivituCizihoUctu("ESU1", "123456789", "0100", 900);
			// An empty subject identifier is rejected as if it were null.
			Assert.Throws<GArgumentNullException>(() => ucty.NastavAktivituCizihoUctu("", "1", "0100", 100));

			Assert.Equal(2, ucty.SeznamCizichUctu("ESU1").Count);
			Assert.Equal("987654321", (string)ucty.SeznamCizichUctu("ESU1", new GFilter<ColEkosuci>(ColEkosuci.aktivita, new GInt16(100))).Single().bu_ci);
			ucty.NactiDetailCizihoUctu("ESU1", "987654321", "0300");
			Assert.Equal("Mzdový", (string)ucty.Detail.nazev_uctu);
			Assert.Equal(2, (short)ucty.Detail.mena);
			Assert.Equal(900, (short)ucty.NactiAktivituCizihoUctu("ESU1", "123456789", "0100"));
			Assert.Equal(2, (short)ucty.ZjistiStavIVBU("123456789", "0100"));
			// The flag comes from parameter gin_esu_prizsp: 0 while it is unset, 1 once it is "1".
			Assert.Equal(0, (short)ucty.ZjistiPriznakSP());
			Server.Configuration.Parametry["gin_esu_prizsp"] = "1";
			Assert.Equal(1, (short)ucty.ZjistiPriznakSP());

			// účet zveřejněný v registru plátců DPH pod IČO
			Server.RegistrPlatcuDph.Add(Platce("CZ25596641", Ucet("123456789/0100", -30)));
			// After the register check, the account is reported under IČO 25596641, the DIČ
			// without its CZ prefix; asking with that same IČO returns nothing.
			new GEkosdic(Up).OverDicDph(new List<string> { "CZ25596641" });
			Assert.Equal(new[] { "25596641" }, ucty.KontrolaUctuNaIco("123456789", "0100").Select(i => (string)i));
			Assert.Empty(ucty.KontrolaUctuNaIco("25596641", "123456789", "0100"));
		}

		/// <summary>
		/// Checks the per-account state written into reg_dph_ok and the error text built from the
		/// accounts that do not match.
		/// </summary>
		[Fact]
		public void A2_KontrolaUctuVRegistruPlatcuDph()
		{
			// 111 has been published for 30 days, 222 is published only from 10 days ahead, and
			// 444 stopped being published 5 days ago.
			Server.RegistrPlatcuDph.Add(Platce("CZ25596641", Ucet("111/0100", -30), Ucet("222/0300", 10), Ucet("444/0600", -60, -5)));
			// 0 means every DIČ was found; DI1 shows 1 when one is missing.
			Assert.Equal(0, new GEkosdic(Up).OverDicDph(new List<string> { "CZ25596641" }));
			GEkosuci ucty = new GEkosuci(Up);
			// 333/0800 v registru zveřejněn není
			foreach (string bu in new[] { "111/0100", "222/0300", "333/0800", "444/0600" })
				ucty.VytvorCiziUcet("ESU1", bu.Split('/')[0], bu.Split('/')[1], GString.Null, 0);
			SeznamCizichUctuDataSet.SeznamCizichUctuDataTable seznam = ucty.SeznamCizichUctu("ESU1");

			string chyba = ucty.KontrolaRegistruPlatcuDph("CZ25596641", seznam);

			// Rows come back in the order they were created: 111 is published (0), 222 not yet and
			// 444 no longer (-3), and 333 is not in the register at all (-2).
			Assert.Equal(new short[] { 0, -3, -2, -3 }, seznam.Select(r => (short)r.reg_dph_ok));
			string text = "Nesoulad registru plátců DPH s bankovním účtem: ";
			// Each account that does not match adds one line ending in "\n\r", in list order; the
			// published account 111 adds none.
			Assert.Equal(text + "222/0300 zadaným na ESU\n\r" + text + "333/0800 zadaným na ESU\n\r" + text + "444/0600 zadaným na ESU\n\r", chyba);
		}

		[Fact]
		public void SK1_SmeroveKodyBank()
		{
			foreach (string kod in new[] { "0100", "0300", "7910" })
			{
				GSmerovyKodBankyRow r = Server.SmeroveKodyBank.NewRow();
				r.kod = kod;
				// Only 7910 is marked as a branch, so the false call leaves it out (two codes) and
				// the true call returns all three.
				r.pobocka = kod == "7910";
				Server.SmeroveKodyBank.Rows.Add(r);
			}
			GSmeroveKodyBank kody = new GSmeroveKodyBank(Up);
			Assert.Equal(new[] { "0100", "0300" }, kody.VratSmeroveKody(false).Rows.Cast<DataRow>().Select(r => (string)r["kod"]));
			Assert.Equal(3, kody.VratSmeroveKody(true).Rows.Count);
		}

		[Fact]
		public void P1_SlovenskeSubjektyAEDesk()
		{
			// The three UPVS records include two in Bratislava and one whose lookup below reports
			// no active mailbox.
			Upvs("ico://sk/35763469", "35763469", "Slovak Telekom, a.s.", "Bratislava", true, true);
			Upvs("ico://sk/00151742", "00151742", "Obec Záhorie", "Záhorie", true, false);
			Upvs("rc://sk/8001011234", "", "Ján Novák", "Bratislava", false, true);
			GEsuPsr psr = new GEsuPsr(Up);
			GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq = new GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto>
			{
				Data = new GDohledaniSkSubjektuPodleKriteriiInputDto { obec = "bratislava" }
			};

			// The city is given in lower case but both Bratislava records are found, so the match
			// ignores case.
			List<GDohledaneSkSubjektyDto> nalezene = psr.DohledaniSkSubjektuPodleKriterii(rq).Data;
			Assert.Equal(2, nalezene.Count);
			// Of the two results, only the one whose name matches the upper-case name differing
			// just in case is picked.
			Assert.Equal("rc://sk/8001011234", (string)psr.PorovnejDohledaneSubjekty(nalezene, new DetailEsuDto { nazev = "JÁN NOVÁK" }).Single().uri);

			rq.Data = new GDohledaniSkSubjektuPodleKriteriiInputDto { ico = "00151742" };
			Assert.False(psr.OvereniZdaMaUriAktivniSchrankuNaDorucovani(rq).Data.ma_aktivni_schranku);
			OverEDeskSchrankuOutputDto edesk = psr.OverEDeskSchranku(new GServiceActionRequest<OverEDeskSchrankuInputDto>
			{
				Data = new OverEDeskSchrankuInputDto { url = "http://localhost/overEDeskSchranku", uri = "ico://sk/35763469" }
			}).Data;
			Assert.True(edesk.existuje && edesk.aktivni);

			// With no key, the subject is written and its new key returned; giving that key back
			// returns the same key, and the count of one active subject shows that no second
			// subject was created.
			GString ixsEsu = psr.WriteDetailEsuDleIdUri(null, "ico://sk/35763469");
			Assert.False(ixsEsu.IsNullOrEmpty);
			Assert.Equal(ixsEsu, psr.WriteDetailEsuDleIdUri(ixsEsu, "ico://sk/35763469"));
			Assert.Equal(1, new GEsuGdprKontroly(Up).PocetAktivnichEsu());
		}

		[Fact]
		public void X1_AresDphVera()
		{
			// Two ARES records share one IČO; only the one seeded with 2 has flags, so reading
			// with 2 returns them and reading with 1 gives null flags.
			Ares("25596641", "Firma s.r.o.");
			Ares("25596641", "Firma s.r.o.", 2).Priznaky_subjektu = "NAAANN";
			VeraOrganizace("Technické služby", "00012345", "Kolín");
			VeraOrganizace("Technická univerzita", "46747885", "Liberec");
			VeraObyvatel("Jan", "Novák", new DateTime(1980, 5, 1));
			VeraObyvatel("Petr", "Novák", new DateTime(1975, 2, 3));
			// The prefix, number and bank code come back joined as "19-111/0100".
			GrozhraniCRPDPHTypes.InformaceOPlatciType platce = Platce("CZ25596641", new GrozhraniCRPDPHTypes.UcetType { predcisli = "19", cislo = "111", kodBanky = "0100", datumZverejneni = DateTime.Today });
			platce.nespolehlivyPlatce = Nesp.ANO;
			Server.RegistrPlatcuDph.Add(platce);
			GEsuExtData ext = new GEsuExtData(Up);

			Assert.Equal("NAAANN", (string)ext.DetailEkoSubjektu("25596641", 2).EkonomickySubjekt[0].Priznaky_subjektu);
			Assert.True(ext.DetailEkoSubjektu("25596641", 1).EkonomickySubjekt[0].Priznaky_subjektu.IsNull);

			EsuEkonomickySubjektDphDataSet dph = ext.DetailEkoSubjektuDph("CZ25596641");
			Assert.Equal("ANO", (string)dph.PlatceDph[0].nespolehlivy_platce);
			Assert.Equal("19-111/0100", (string)dph.UcetPlatce.Single().bu_txt);

			// The trailing '*' matches by prefix, so both organizations match the name and the
			// upper-case city narrows the result to one.
			DataTable org = ext.VeraHledejOrganizaci(new GEsuVeraOrganizace { name = "technick*", city = "KOLÍN" });
			Assert.Equal("00012345", org.Rows.Cast<DataRow>().Single()["company_id"]);
			// Both residents match the surname prefix; the birth date leaves only one.
			DataTable oby = ext.VeraHledejObyvatele(new GEsuVeraObyvatel { lastname = "Novák*", birthday = new DateTime(1980, 5, 1) });
			Assert.Equal("Jan", oby.Rows.Cast<DataRow>().Single()["firstname"]);
			// A URI with no matching UPVS record yields a null key instead of a new subject.
			Assert.True(ext.WriteDetailEsuDleIdUri(null, "ico://sk/00000000").IsNull);
		}

		[Fact]
		public void X2_UrlDetailuEsuVAres()
		{
			// With no parameters set, a built-in ARES address is returned with the IČO in its
			// query.
			GEsuExtData ext = new GEsuExtData(Up);
			Assert.Equal("http://wwwinfo.mfcr.cz/cgi-bin/ares/darv_res.cgi?ICO=25596641&odp=html&jazyk=cz&xml=true", (string)ext.UrlDetailuEsuVRegistru("25596641"));
			// The @(ico) placeholder in gin_ares1_url is replaced by the IČO.
			Server.Configuration.Parametry["gin_ares1_url"] = "http://localhost/ares/res?ico=@(ico)";
			Assert.Equal("http://localhost/ares/res?ico=25596641", (string)ext.UrlDetailuEsuVRegistru("25596641"));
			// Once gin_ares_url is set it takes precedence over gin_ares1_url, and the IČO is
			// appended to a fixed path below it.
			Server.Configuration.Parametry["gin_ares_url"] = "http://localhost/ares";
			Assert.Equal("http://localhost/ares/ekonomicke-subjekty/res/25596641", (string)ext.UrlDetailuEsuVRegistru("25596641"));
			// Debug mode switches to a different path below the same base.
			Up.DebugMode = true;
			Assert.Equal("http://localhost/ares/ekonomicke-subjekty-v-be/rest/ekonomicke-subjekty/25596641", (string)ext.UrlDetailuEsuVRegistru("25596641"));
		}

		[Fact]
		public void GC1_KontrolyGdprANastaveni()
		{
			// First checks every control with nothing configured (empty texts, zero counts, a
			// message about the missing parameter), then sets parameters and server state and
			// checks again.
			GEsuGdprKontroly kontroly = new GEsuGdprKontroly(Up);
			Assert.Equal("", kontroly.KontrolaGinIszrEsuprf());
			Assert.Equal("Parametr gin_esu_vybpof není nastaven.", kontroly.KontrolaGinEsuVybPof());
			Assert.True(kontroly.ParamPosledneNastaven("gin_iszr_esuprf", "1").IsNull);
			Assert.Equal(0, kontroly.KontrolaAdministracePravnichForem() + kontroly.KontrolaLogovaniIszr() + kontroly.PocetAktivnichEsu());
			Assert.Equal("", kontroly.KontrolaUrovniPristupu());

			// správce nastaví parametry a NoDBConfig, Trezor pošle avizaci
			foreach (string[] p in new[] { new[] { "gin_iszr_esuprf", "1" }, new[] { "gin_esu_vybpof", "100" }, new[] { "gin_esu_admpof", "1" }, new[] { "gin_iszr_logws", "/tmp/iszr" }, new[] { "gin_esu_loghled", "1" } })
				Server.Configuration.Parametry[p[0]] = p[1];
			Server.NastaveniParametru["gin_iszr_esuprf"] = new DateTime(2024, 3, 1);
			Server.NoDbConfig["contr_uroven_pristupu"] = "ano";
			Server.AvizaceSpravcum.Add("Trezor: nový certifikát");
			Server.Gin010D = "Produkční databáze";
			Assert.Equal("#23420033 #23420034", kontroly.KontrolaGinIszrEsuprf());
			// The date returned is the one recorded in Server.NastaveniParametru for the
			// parameter; before that it was null.
			Assert.Equal(new DateTime(2024, 3, 1), (DateTime)kontroly.ParamPosledneNastaven("gin_iszr_esuprf", "1"));
			Assert.Equal("", kontroly.KontrolaGinEsuVybPof());
			Assert.Equal(1, kontroly.KontrolaAdministracePravnichForem());
			Assert.Equal(1, kontroly.KontrolaLogovaniIszr());
			Assert.NotEqual("", kontroly.KontrolaUrovniPristupu());
			string avizace = "";
			// The count is returned and the text of the notice is filled through the ref argument.
			Assert.Equal(1, kontroly.PocetAvizaci(ref avizace));
			Assert.Equal("Trezor: nový certifikát", avizace);
			// The result depends only on the text in Gin010D: 0 for the first text, 1 for the
			// second.
			Assert.Equal(0, kontroly.KontrolaDemoDb());
			Server.Gin010D = "Demo = 1A";
			Assert.Equal(1, kontroly.KontrolaDemoDb());

			// subjekt založený dnes bez data vzniku; dvě hledání, jedno bez důvodu
			Upvs("ico://sk/35763469", "35763469", "Slovak Telekom, a.s.", "Bratislava", true, true);
			// The subject is created today without a date of origin, so PocetNeurceno(7) and
			// KontrolaVznikuNeurceno count it.
			new GEsuPsr(Up).WriteDetailEsuDleIdUri(null, "ico://sk/35763469");
			GGinlhes log = new GGinlhes(Up);
			// These writes reach the log only because gin_esu_loghled was set to "1" above (see
			// LH1); the first entry has reason 0 and no text, so it is the one counted as having
			// no reason.
			log.Zapis("a", "", "", 0, "", "", "", "");
			log.Zapis("b", "", "", 20, "Určení identity", "", "", "");
			Assert.Equal(1, kontroly.PocetAktivnichEsu());
			Assert.Equal(1, (int)kontroly.PocetNeurceno(7));
			Assert.EndsWith(": 1", kontroly.KontrolaVznikuNeurceno(7));
			Assert.Equal("", kontroly.KontrolaGdprTypEsuNeurceno());
			Assert.Equal(2, kontroly.PocetNahleduNaEsu());
			Assert.Equal(1, kontroly.PocetNevyplnenychDuvodu());
		}

		[Fact]
		public void CP1_CiselnikGincpsu()
		{
			foreach (string nazev in new[] { "A", "B" })
			{
				GGincpsuDataSet.SeznamRow r = Server.Gincpsu.NewRow();
				// Codes are numbered from the row count, giving 1 for A and 2 for B, so the filter
				// on code 2 returns B.
				r.kod = (short)(Server.Gincpsu.Count + 1);
				r.nazev = nazev;
				Server.Gincpsu.Rows.Add(r);
			}
			GGincpsu ciselnik = new GGincpsu(Up);
			Assert.Equal(2, ciselnik.Seznam().Count);
			Assert.Equal("B", (string)ciselnik.Seznam(new GFilter<FilterGincpsu>(FilterGincpsu.kod, new GInt16(2))).Single().nazev);
		}

		[Fact]
		public void VO1_VztahySubjektu()
		{
			// Three rows are saved but two share the pair ESU1–ESU2 and type 1; the list holds two
			// rows and the type 1 row carries the later note, so the second save for that key
			// replaced the first.
			GGinvoso vztahy = new GGinvoso(Up);
			foreach (string[] v in new[] { new[] { "ESU2", "1", "jednatel" }, new[] { "ESU3", "2", "" }, new[] { "ESU2", "1", "společník" } })
			{
				GGinvosoDataSet.SeznamRow r = new GGinvosoDataSet().Seznam.NewRow();
				r.ixs_esu1 = "ESU1";
				r.ixs_esu2 = v[0];
				r.typ_vztahu = short.Parse(v[1]);
				r.poznamka = v[2];
				vztahy.Uloz(r);
			}
			Assert.True(vztahy.ExistujeVztah("ESU1", "ESU2", 1));
			Assert.Equal(2, vztahy.Seznam("ESU1").Count);
			Assert.Equal("společník", (string)vztahy.Seznam("ESU1", new GFilter<FilterGinvoso>(FilterGinvoso.typ_vztahu, new GInt16(1))).Single().poznamka);
		}

		[Fact]
		public void LH1_LogUceluHledani()
		{
			GGinlhes log = new GGinlhes(Up);
			// The Ico filter has no value and does not appear in the logged query text.
			GFilter<ColGinsesu>[] filtry = { new GFilter<ColGinsesu>(ColGinsesu.Nazev, new GString("Novák")), new GFilter<ColGinsesu>(ColGinsesu.Ico) };
			log.Zapis("hledání", filtry, DuvodHledaniEsu.UrceniIdentity, "Určení identity", "IXP1", "SZ 1/2024", "");
			// With gin_esu_loghled unset, Zapis writes nothing.
			Assert.Equal(0, log.Seznam().Count);

			Server.Configuration.Parametry["gin_esu_loghled"] = "1";
			log.Zapis("hledání", filtry, DuvodHledaniEsu.UrceniIdentity, "Určení identity", "IXP1", "SZ 1/2024", "");
			string op = Convert.ToString(OperatorEnum.Equal);
			GGinlhesDataSet.SeznamRow zaznam = log.Seznam().Single();
			// The query text is the given text followed by " column:value:operator; " for each
			// filter that has a value; short queries leave parts 2 and 3 empty.
			Assert.Equal("hledání Nazev:Novák:" + op + "; ", (string)zaznam.dotaz_1);
			Assert.Equal(new[] { "", "" }, new[] { (string)zaznam.dotaz_2, (string)zaznam.dotaz_3 });
			// The UrceniIdentity reason is stored as 20; DuvodHledaniEsu.Default is stored as 0,
			// which the filter below relies on.
			Assert.Equal(20, (short)zaznam.duvod_hes);
			Assert.Equal("SZ 1/2024", (string)zaznam.akt_znacka);

			// dotaz delší než 508 znaků: hodnoty zkrácené na 50 znaků, tři části po 254 znacích
			GFilter<ColGinsesu>[] dlouhe = Enumerable.Range(0, 10).Select(i => new GFilter<ColGinsesu>(ColGinsesu.Obec, new GString(new string('x', 60)))).ToArray();
			log.Zapis("dlouhý", dlouhe, DuvodHledaniEsu.Default, "", "", "", "");
			// Each 60-character value is cut to 50 and followed by "...". With op "Equal", one
			// piece is 6 + 50 + 5 + 5 + 2 = 68 characters, so ten pieces plus "dlouhý" give 686,
			// split into parts of 254, 254 and 178 characters.
			string cely = "dlouhý" + string.Concat(Enumerable.Repeat(" Obec:" + new string('x', 50) + "... :" + op + "; ", 10));
			GGinlhesDataSet.SeznamRow dlouhy = log.Seznam(new GFilter<FilterGinlhes>(FilterGinlhes.duvod_hes, new GInt16(0))).Single();
			Assert.True(cely.Length > 508);
			Assert.Equal(cely.Substring(0, 254), (string)dlouhy.dotaz_1);
			Assert.Equal(cely.Substring(254, 254), (string)dlouhy.dotaz_2);
			Assert.Equal(cely.Substring(508), (string)dlouhy.dotaz_3);
		}

		[Fact]
		public void DU1_ZverejneneUctyPlatcuDph()
		{
			// Two payers with three accounts in total; the filter takes the DIČ as a number
			// without the CZ prefix and returns only the first payer's two accounts.
			Server.RegistrPlatcuDph.Add(Platce("CZ25596641", Ucet("111/0100", -30), Ucet("222/0300", -30)));
			Server.RegistrPlatcuDph.Add(Platce("CZ00012345", Ucet("333/0800", -30)));
			new GEkosdic(Up).OverDicDph(new List<string> { "CZ25596641", "CZ00012345" });
			GEkosduc registr = new GEkosduc(Up);
			Assert.Equal(3, registr.Seznam().Count);
			GEkosducDataSet.SeznamDataTable ucty = registr.Seznam(new GFilter<FilterEkosduc>(FilterEkosduc.DIC, new GDecimal(25596641m)));
			Assert.Equal(new[] { "111/0100", "222/0300" }, ucty.Select(r => (string)r.bu_txt));
		}

		[Fact]
		public void DI1_PlatciDphANespolehliviPlatci()
		{
			Server.RegistrPlatcuDph.Add(Platce("CZ25596641", Ucet("111/0100", -30), Ucet("444/0600", -60, -5)));
			GrozhraniCRPDPHTypes.InformaceOPlatciType nespolehlivy = Platce("CZ00012345");
			nespolehlivy.nespolehlivyPlatce = Nesp.ANO;
			nespolehlivy.datumZverejneniNespolehlivosti = new DateTime(2024, 1, 15);
			Server.RegistrPlatcuDph.Add(nespolehlivy);
			GEkosdic dic = new GEkosdic(Up);

			// Spaces and a "cz" prefix in any case are removed.
			Assert.Equal("25596641", (string)dic.DicZformatuj(" cz 2559 6641", true));
			Assert.Equal(25596641m, (decimal)dic.GetDicCz("CZ25596641", true));
			GrozhraniCRPDPHTypes.InformaceOPlatciType[] info;
			// Status 0 is returned for the whole request, and a DIČ not in the register comes back
			// as NENALEZEN in the same position as in the input.
			Assert.Equal(0, dic.GetNespolehlivyPlatce(new List<string> { "CZ00012345", "CZ99999999" }, "http://localhost/crpdph", GProxyType.None, "", "", "", out info).statusCode);
			Assert.Equal(new[] { Nesp.ANO, Nesp.NENALEZEN }, info.Select(i => i.nespolehlivyPlatce));

			// False before OverDicDph and true after it, so OverDicDph records that the register
			// was queried today.
			Assert.False(dic.BylDnesDotazDoRegistru("CZ25596641"));
			// The result 1 comes from CZ99999999 being missing; GetErrTxt(1) gives its message.
			// All three DIČs are still listed.
			Assert.Equal(1, dic.OverDicDph(new List<string> { "CZ25596641", "CZ00012345", "CZ99999999" }));
			Assert.Equal("DIČ nebylo v registru plátců DPH nalezeno.", dic.GetErrTxt(1));
			Assert.True(dic.BylDnesDotazDoRegistru("CZ25596641"));
			Assert.Equal(3, dic.Seznam().Count);
			Assert.Equal("CZ00012345", (string)dic.Seznam(new GFilter<FilterEkosdic>(FilterEkosdic.priz_nesp_pla, new GInt16(1))).Single().dic);
			Assert.Equal(new short[] { 0, 1 }, new[] { (short)dic.GetPrizNespPla("CZ25596641"), (short)dic.GetPrizNespPla("CZ00012345") });
			// The count includes the account whose publication has ended.
			Assert.Equal(2, (int)dic.GetPocetUctu("CZ25596641"));

			GDateTime datum;
			Assert.Equal(RegDphStatusBU.Zverejnen, dic.OverUcetVRegistru("CZ25596641", "111/0100"));
			// For an ended account the out argument receives the end of publication, 5 days before
			// today.
			Assert.Equal(RegDphStatusBU.Nezverejnen, dic.OverUcetVRegistru("CZ25596641", "444/0600", out datum));
			Assert.Equal(DateTime.Today.AddDays(-5), (DateTime)datum);
		}

		[Fact]
		public void IR1_InsolvencniRejstrikIsir()
		{
			// Seeds two proceedings, a state code list, one event with a document, one related
			// proceeding and the document bytes, then queries each through GInsolvencniRizeni.
			InsolvencniRizeniDataSet isir = Server.Isir;
			foreach (object[] r in new[] { new object[] { "INS 100/2023", "25596641", "", "Firma s.r.o.", "Praha", null, 3, new DateTime(2024, 2, 1) },
				new object[] { "INS 200/2024", "", "8001011234", "Jan Novák", "Kolín", new DateTime(1980, 1, 1), 1, new DateTime(2023, 5, 1) } })
			{
				InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniRow row = isir.SeznamInsolvencnichRizeni.NewRow();
				row.spis_znacka = (string)r[0];
				row.ico = (string)r[1];
				row.rc = (string)r[2];
				row.nazev = (string)r[3];
				row.obec = (string)r[4];
				row.dat_nar = r[5] == null ? GDate.Null : new GDate((DateTime)r[5]);
				row.druh_stav_rizeni = (int)r[6];
				row.dat_zmeny = (DateTime)r[7];
				isir.SeznamInsolvencnichRizeni.Rows.Add(row);
			}
			InsolvencniRizeniDataSet.CiselnikStavRizeniRow stav = isir.CiselnikStavRizeni.NewRow();
			stav.druh_stav_rizeni = 3;
			stav.druh_stav_r_txt = "Konkurs";
			isir.CiselnikStavRizeni.Rows.Add(stav);
			InsolvencniRizeniDataSet.DetailInsolvencnihoRizeniRow udalost = isir.DetailInsolvencnihoRizeni.NewRow();
			udalost.spis_znacka = "INS 100/2023";
			udalost.udalost = "Vyhláška o zahájení";
			udalost.url_dokumentu = "http://localhost/isir/doc/vyhlaska.pdf?id=1";
			isir.DetailInsolvencnihoRizeni.Rows.Add(udalost);
			InsolvencniRizeniDataSet.SouvisejiciRizeniRow souv = isir.SouvisejiciRizeni.NewRow();
			souv.spis_znacka = "INS 100/2023";
			souv.spis_znacka_souv = "INS 101/2023";
			isir.SouvisejiciRizeni.Rows.Add(souv);
			Server.IsirDokumenty["http://localhost/isir/doc/vyhlaska.pdf?id=1"] = new byte[] { 1, 2, 3 };
			GInsolvencniRizeni ir = new GInsolvencniRizeni(Up);

			Assert.Equal("INS 100/2023", (string)ir.SeznamInsolvencnichRizeni("25596641", GString.Null, GString.Null).Single().spis_znacka);
			// The name is given in lower case yet the record is found, so the match ignores case.
			Assert.Equal(1, ir.SeznamInsolvencnichRizeni(GString.Null, "8001011234", "jan novák", "Kolín", GString.Null, GString.Null).Count);
			GDateTime od2024 = new DateTime(2024, 1, 1);
			// Only the first proceeding has state 3 and a change date inside the given lower
			// bound.
			Assert.Equal("INS 100/2023", (string)ir.SeznamInsolvencnichRizeni(GString.Null, GString.Null, GString.Null, GString.Null, GDateTime.Null, GString.Null, new GInt16(3), od2024, GDate.Null).Single().spis_znacka);

			InsolvencniRizeniDataSet.DetailInsolvencnihoRizeniRow detail = ir.DetailInsolvencnihoRizeni("INS 100/2023").Single();
			Assert.Equal("Konkurs", (string)ir.CiselnikStavRizeni().Single().druh_stav_r_txt);
			Assert.Equal("INS 101/2023", (string)ir.SeznamSouvisejicichRizeni("INS 100/2023").Single().spis_znacka_souv);
			string koncovka;
			// The bytes stored under the event's document address are returned, and the extension
			// is taken from the path without its query part.
			Assert.Equal(new byte[] { 1, 2, 3 }, ir.StahniSoubor(detail.url_dokumentu, out koncovka));
			Assert.Equal("pdf", koncovka);
			// An address with no stored document returns null.
			Assert.Null(ir.StahniSoubor("http://localhost/isir/doc/jiny.pdf", GProxyType.None, "", "", "", out koncovka));
		}
	}
}
