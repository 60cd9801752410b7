/*
 * Tests the registry lookups: persons in ROB, organizations in ROS, address resolution, data-box
 * owners and CRS. They run against a fake server that NaplnIszr fills in the constructor. Each
 * test drives a logic object and checks its VysledekOvereni and MessageBoxText. It also checks
 * what reached the server: usage records, the asynchronous queue, change subscriptions, usage
 * extracts or CRS queries. Some features are switched by Configuration.PrizIszr, DebugMode or
 * server parameters before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Interface.v3xsd;
using Telvovio.Iszr;
using Telvovio.Support.DataMessage;
using Telvovio.SzrRob.Client;
using Telvovio.SzrRob.Interface;
using Telvovio.Tools.CRS;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>Základní registry: ROB, ROS, RÚIAN, CRS</summary>
	public class RegistryTests : GEsuTest
	{
		/// <summary>
		/// Birth date shared by the seeded person and the name searches; a name search without it
		/// is rejected as insufficient.
		/// </summary>
		private static readonly DateTime s_dNarozeni = new DateTime(1980, 5, 17);

		public RegistryTests()
		{
			// xUnit creates a new instance per test, so every test starts from freshly filled ISZR
			// data.
			NaplnIszr();
		}

		private void HledatDleJmena(GVyberZRobLogic rob, bool asynchronne, string jmeno, bool diakritika)
		{
			// Searches by the fixed surname and birth date with the given first name, leaving the
			// card and AIFO arguments null.
			rob.Hledat("", asynchronne, "duvod", "role", "IXS1", "Novák Jan", GString.Null, diakritika, GString.Null, GString.Null, jmeno, "Novák", new GDate(s_dNarozeni), GInt32.Null);
		}

		[Fact]
		public void B1_HledaOsobuVRob()
		{
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			List<string> cekani = new List<string>();
			rob.WaitText += (s, e) => cekani.Add(e.Text);

			// diakritika is false, so the surname written without diacritics still finds AIFO1.
			rob.Hledat("", false, "duvod", "role", "IXS1", "Novák Jan", GString.Null, false, GString.Null, GString.Null, "Jan", "Novak", new GDate(s_dNarozeni), GInt32.Null);
			Assert.Equal(OvereniVSzrRob.OverenoSynchronne, rob.VysledekOvereni);
			Assert.Equal("AIFO1", rob.VystupData.Szrsrob.Single().aifo.Value);

			// podle průkazu; text čekání nese i údaj o diakritice
			rob.Hledat("", false, "duvod", "role", "IXS1", "Novák Jan", GString.Null, true, "123456789", "ID", GString.Null, GString.Null, GDate.Null, GInt32.Null);
			Assert.Equal(OvereniVSzrRob.OverenoSynchronne, rob.VysledekOvereni);
			// The wait text is collected through the WaitText event, and the last entry belongs to
			// this search.
			Assert.Contains("(s ohledem na diakritiku, číslo průkazu )", cekani.Last());

			rob.HledatDleAifo("", false, "duvod", "role", "IXS1", "AIFO1");
			Assert.Equal(1001, rob.VystupData.Szrsrob.Single().adresni_misto_kod.Value);

			// "Petr" with diacritics matches nobody, so the result is Neovereno and the message
			// carries the not-found text.
			HledatDleJmena(rob, false, "Petr", true);
			Assert.Equal(OvereniVSzrRob.Neovereno, rob.VysledekOvereni);
			Assert.Contains("ZAZNAMNENALEZEN", rob.MessageBoxText.Value);
			Assert.Contains("#23420037", rob.MessageBoxText.Value);
			// Three usage records: the name, card and AIFO searches each found AIFO1, while the
			// failed search logs nothing for it.
			Assert.Equal(3, Server.Iszr.Vyuziti.Count(v => v.Aifo == "AIFO1" && v.DuvodUcel == "duvod"));
		}

		[Fact]
		public void B1_OdmitneNedostatecnaKriteria()
		{
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			// Name without birth date: the search is refused before any request, so no usage is
			// logged.
			rob.Hledat("", false, "duvod", "role", "IXS1", "Novák Jan", GString.Null, true, GString.Null, GString.Null, "Jan", "Novák", GDate.Null, GInt32.Null);
			Assert.Equal(OvereniVSzrRob.ChybnaVyhledavaciKriteria, rob.VysledekOvereni);
			Assert.StartsWith("Nedostatečná kritéria pro hledání v ROB", rob.MessageBoxText.Value);
			Assert.Empty(Server.Iszr.Vyuziti);
		}

		[Fact]
		public void B1_VLadicimRezimuDohledaAifoPresEidentitu()
		{
			Server.Iszr.Osoby[0].Bsi = "BSI-77";
			Server.GinRegistr.ExtPrihlUcty.Add(new Telvovio.Gin.GExtPrihlUcetZaznam { IxsEsu = "IXS1", TypUctu = "NIA", IdEu = "BSI-77" });
			// The same criteria that are refused without DebugMode succeed once it is on. IXS1 has
			// an NIA account whose IdEu equals the person's Bsi, and that leads to AIFO1.
			Up.DebugMode = true;
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			rob.Hledat("", false, "duvod", "role", "IXS1", "Novák Jan", GString.Null, true, GString.Null, GString.Null, "Jan", "Novák", GDate.Null, GInt32.Null);
			Assert.Equal(OvereniVSzrRob.OverenoSynchronne, rob.VysledekOvereni);
			Assert.Equal("AIFO1", rob.VystupData.Szrsrob.Single().aifo.Value);
		}

		[Fact]
		public void B2_VyzvedneAsynchronniOdpovedZFronty()
		{
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			// Asynchronous search only queues a request; its id appears in the queue under DossId
			// IXS1.
			HledatDleJmena(rob, true, "Jan", true);
			Assert.Equal(OvereniVSzrRob.ZadanAsynchronniPozadavek, rob.VysledekOvereni);
			Assert.Equal("#27910306", rob.MessageBoxText.Value);
			GSzrsascDataSet fronta = new GRobBase(Up).SeznamAsyncPozadavku(new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.DossId, new GString("IXS1")));
			Assert.Equal(rob.IszrZadostId, fronta.Szrsasc.Single().iszr_zadost_id.Value);

			GVyberZRobLogic vyzvednuti = new GVyberZRobLogic(Up);
			// A separate logic object picks the answer up by request id alone.
			vyzvednuti.NactiZFronty(rob.IszrZadostId, "", "role", "duvod", "IXS1", "Novák Jan");
			Assert.Equal(OvereniVSzrRob.OverenoVyzvednutimZFronty, vyzvednuti.VysledekOvereni);
			Assert.Equal("AIFO1", vyzvednuti.VystupData.Szrsrob.Single().aifo.Value);

			// A second pickup of the same id finds nothing, so pickup consumes the queued answer.
			vyzvednuti.NactiZFronty(rob.IszrZadostId, "", "role", "duvod", "IXS1", "Novák Jan");
			Assert.Equal(OvereniVSzrRob.Neovereno, vyzvednuti.VysledekOvereni);
			Assert.StartsWith("ZADOST_NENALEZENA", vyzvednuti.Status.Value);
		}

		[Fact]
		public void B3_PrihlasiOdberZmenJenSPrenosemIszr()
		{
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			// Without PrizIszr no subscription is stored and a different message code is set.
			rob.PrihlasitZmeny("role", "duvod", "IXS1", "Novák Jan", "AIFO1");
			Assert.Equal("#27910313", rob.MessageBoxText.Value);
			Assert.Empty(Server.Iszr.Prihlaseni);

			Up.Configuration.PrizIszr = true;
			rob.PrihlasitZmeny("role", "duvod", "IXS1", "Novák Jan", "AIFO1");
			Assert.Equal("#27910312", rob.MessageBoxText.Value);
			rob.PrihlasitZmenyAisv("role", "duvod", "IXS1", "Novák Jan", "AIFO1");
			// Subscriptions are kept in call order: the ORG one first, then AISV.
			Assert.Equal(new[] { "ORG", "AISV" }, Server.Iszr.Prihlaseni.Select(p => p.Typ));
			Assert.Equal("IXS1", Server.Iszr.Prihlaseni[0].IxsEsu);
		}

		[Fact]
		public void B4_OdhlasiOdberAVyzvedneOdpoved()
		{
			Up.Configuration.PrizIszr = true;
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			rob.PrihlasitZmeny("role", "duvod", "IXS1", "Novák Jan", "AIFO1");
			List<string> pokusy = new List<string>();
			// With the flag true, the callback runs once, the subscription is removed and no queue
			// entry of type 21 remains.
			Assert.True(rob.OdhlasitZmeny("role", "duvod", "IXS1", "Novák Jan", "AIFO1", true, t => pokusy.Add(t)));
			Assert.Single(pokusy);
			Assert.Equal("Odhlášení sledování změn osoby proběhlo v pořádku.", rob.MessageBoxText.Value);
			Assert.Empty(Server.Iszr.Prihlaseni);
			Assert.Equal(0, Server.Iszr.Fronta.Count(z => z.typ_pozadavku.Value == 21));

			rob.PrihlasitZmenyAisv("role", "duvod", "IXS1", "Novák Jan", "AIFO1");
			// Passing false with a null callback still removes the AISV subscription.
			Assert.True(rob.OdhlasitZmenyAisv("role", "duvod", "IXS1", "Novák Jan", "AIFO1", false, null));
			Assert.Empty(Server.Iszr.Prihlaseni);
		}

		[Fact]
		public void B5_VypisVyuzitiUdaju()
		{
			Up.Configuration.PrizIszr = true;
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			rob.HledatDleAifo("", false, "duvod", "role", "IXS1", "AIFO1");
			// The extract covers today to tomorrow, so it includes the single usage from the AIFO
			// search above.
			GString id = rob.VypisVyuziti("AIFO1", new GDateTime(DateTime.Today), new GDateTime(DateTime.Now.AddDays(1)), "duvod");
			Assert.Equal(VysledekVypisuUdaju.OK, rob.VysledekVypisuUdaju);
			Assert.Single(Server.Iszr.Vypisy.Single().Vyuziti);

			GDateTime datumDo;
			// Pickup succeeds and sets datumDo, but the message reports that the extract is
			// incomplete.
			Assert.True(rob.VypisVyuzitiVyzvednout(id, "duvod", out datumDo));
			Assert.False(datumDo.IsNull);
			Assert.Contains("Výpis ale nebyl vyhotoven celý", rob.MessageBoxText.Value);

			// osoba, kterou ROB nezná: chyba přijde s vyzvednutím
			id = rob.VypisVyuziti("NEZNAMY", GDateTime.Null, GDateTime.Null, "duvod");
			Assert.False(rob.VypisVyuzitiVyzvednout(id, "duvod", out datumDo));
			Assert.StartsWith("OBJ_NEEXISTUJE", rob.MessageBoxText.Value);
		}

		[Fact]
		public void B6_PrevedeSeznamovyTvarNaRadek()
		{
			GSzrlrobDataSet vstup = new GSzrlrobDataSet();
			GSzrlrobDataSet.SzrlrobRow r = vstup.Szrlrob.NewRow();
			r.aifo = "AIFO1";
			r.datum_narozeni = s_dNarozeni;
			r.zmn_jmeno = 1;
			r.stav_telefon = "OVERENO";
			vstup.Szrlrob.Rows.Add(r);

			// The static conversion copies matching columns. misto_naroz_cr, left unset in the
			// input, comes out as 0.
			GSzrsrobDataSet.SzrsrobRow v = GVyberZRobLogic.ConvertSzrlrobToSzrsrob(vstup).Szrsrob.Single();
			Assert.Equal("AIFO1", v.aifo.Value);
			Assert.Equal(s_dNarozeni, v.datum_narozeni.Value);
			Assert.Equal(0, v.misto_naroz_cr.Value);
			Assert.Equal(1, v.zmn_jmeno.Value);
			Assert.Equal("OVERENO", v.stav_telefon.Value);
		}

		[Fact]
		public void S1_HledaOrganizaciVRosDleIco()
		{
			GVyberZRosLogic ros = new GVyberZRosLogic(Up);
			// Synchronous ROS search by ico; HledatE258 then fills VystupData, which contains an
			// active record.
			ros.Hledat("", false, "duvod", "role", "12345678", "IXS2", "Stavby");
			Assert.Equal(OvereniVSzrRob.OverenoSynchronne, ros.VysledekOvereni);
			Assert.Equal("Stavby Jan Novák s.r.o.", ros.VystupData.Szrsost[0].nazev.Value);
			ros.HledatE258("", false, "duvod", "role", "12345678", "IXS2", "Stavby");
			Assert.True(ros.JeAktivniZaznamVSzrsost(ros.VystupData));

			// Asynchronous search queues a request carrying the passed dossier id IXS2.
			ros.Hledat("", true, "duvod", "role", "12345678", "IXS2", "Stavby");
			Assert.Equal(OvereniVSzrRob.ZadanAsynchronniPozadavek, ros.VysledekOvereni);
			Assert.Equal("IXS2", Server.Iszr.Fronta.Single(z => z.iszr_zadost_id.Value == ros.IszrZadostId).doss_id.Value);

			// A blank ico throws GNonFatalException instead of setting a result.
			Assert.Throws<GNonFatalException>(() => ros.Hledat("", false, "duvod", "role", " ", "IXS2", "Stavby"));
		}

		[Fact]
		public void S1_IcoKtereRosNema()
		{
			GVyberZRosLogic ros = new GVyberZRosLogic(Up);
			ros.Hledat("", false, "duvod", "role", "87654321", "IXS2", "Nikdo");
			Assert.Equal(OvereniVSzrRob.Neovereno, ros.VysledekOvereni);
			// On an unknown ico VystupData stays null, not an empty set.
			Assert.Null(ros.VystupData);
			Assert.Contains("ZAZNAMNENALEZEN", ros.MessageBoxText.Value);
		}

		[Fact]
		public void V1_PrevezmeRadekRobSAdresouZRuian()
		{
			GVyberZRobLogic rob = new GVyberZRobLogic(Up);
			rob.HledatDleAifo("", false, "duvod", "role", "IXS1", "AIFO1");
			GSzrsrobDataSet.SzrsrobRow radek = rob.VystupData.Szrsrob[0];

			GSzrRobVysledekOvereni vysledek = new GSzrRobVysledekOvereni(Up);
			// Copies the residence address, data-box id and name from the row; without
			// PrevzitDorucAdresu the delivery code stays null.
			vysledek.NastavRobDleRadku(radek, "role", "duvod");
			Assert.Equal(new object[] { 1001, "Vodičkova", "700", "12", 11000, "abc1234", "Jan" },
				new object[] { vysledek.AdresaKod.Value, vysledek.Ulice.Value, vysledek.Cpop.Value, vysledek.Cor.Value, vysledek.PostaKod, vysledek.IdDs.Value, vysledek.Jmeno.Value });
			Assert.True(vysledek.AdresaKodDoruc.IsNull);

			vysledek.PrevzitDorucAdresu = true;
			// With PrevzitDorucAdresu, the delivery address (1002, Brno) replaces the address code
			// and also fills AdresaKodDoruc.
			vysledek.NastavRobDleRadku(radek, "role", "duvod");
			Assert.Equal(1002, vysledek.AdresaKod.Value);
			Assert.Equal(1002, vysledek.AdresaKodDoruc.Value);
			Assert.Equal("Brno", vysledek.Obec.Value);
			Assert.True(vysledek.DorucAdresaRuianButonEnabled);

			// bez doručovací adresy zůstane adresa pobytu
			radek.doruc_adr_cr = GInt32.Null;
			// With doruc_adr_cr cleared, the residence address 1001 is used again even though the
			// flag is still set.
			vysledek.NastavRobDleRadku(radek, "role", "duvod");
			Assert.Equal("1001 Vodičkova", vysledek.AdresaKod.Value + " " + vysledek.Ulice.Value);
		}

		[Fact]
		public void Vi1_UloziVlastnikaSchrankySKodemAdresy()
		{
			GGinvids vids = new GGinvids(Up);
			// The name is stored as last name then first name. City, street, both house numbers
			// and ZIP together resolve to address point 1001.
			vids.SaveOwner(new tDbOwnerInfo { dbID = "abc1234", pnFirstName = "Jan", pnLastName = "Novák", adCity = "Praha", adStreet = "Vodičkova", adNumberInStreet = "12", adNumberInMunicipality = "700", adZipCode = "110 00" });
			Assert.Equal(1001, Server.Ginvids.Single().adresni_misto.Value);
			Assert.Equal("Novák Jan", Server.Ginvids.Single().nazev.Value);

			// jen obec a PSČ: málo kritérií, adresa se neurčí
			vids.SaveOwner2(new tDbOwnerInfoExt2 { dbID = "xyz9876", ic = "12345678", firmName = "Stavby s.r.o.", adCity = "Brno", adZipCode = "602 00" });
			// Only city and ZIP are given, which is too little to pick an address point, so
			// adresni_misto stays null.
			Telvovio.Esu.Server.GEsuServer.GinvidsRow firma = Server.Ginvids.Single(s => s.id_ds.Value == "xyz9876");
			Assert.Equal("Stavby s.r.o.", firma.nazev.Value);
			Assert.True(firma.adresni_misto.IsNull);
		}

		[Fact]
		public void CR1_CtePodleUdajuRobVCrs()
		{
			Server.Crs.Subjekty.Add(new Subjekt { Aifo = "AIFO1", Jmeno = "Jan", Prijmeni = "Novák", DatumNarozeni = s_dNarozeni });
			// Maps the session's referent REF1 to the personal number sent with CRS queries.
			Server.GinRegistr.OsobniCislaReferentu["REF1"] = "4711";
			Up.SessionInfo.IxsRef = "REF1";
			GEsuCrsConnector crs = new GEsuCrsConnector(Up);
			// Without gin_crs_url and gin_crs_role configured, the call returns null.
			Assert.Null(crs.CtiPodleUdajuROB("Jan", "Novák", GString.Null, new GDate(s_dNarozeni), GString.Null, "duvod"));

			Server.Configuration.Parametry["gin_crs_url"] = "http://127.0.0.1/crs";
			Server.Configuration.Parametry["gin_crs_role"] = "CR01";
			Assert.Equal("AIFO1", crs.CtiPodleUdajuROB("Jan", "Novák", GString.Null, new GDate(s_dNarozeni), GString.Null, "duvod").Single().Aifo);
			// Once configured, a query with no match returns an empty list rather than null.
			Assert.Empty(crs.CtiPodleUdajuROB("Petr", "Novák", GString.Null, GDate.Null, GString.Null, "duvod"));
			GCrsDotaz dotaz = Server.Crs.Dotazy.First();
			// The first logged query carries the mapped personal number, the configured role and
			// the reason.
			Assert.Equal(new[] { "4711", "CR01", "duvod" }, new[] { dotaz.Oc, dotaz.Role, dotaz.Duvod });
		}
	}
}
