/*
 * Each test calls one client class (GGinhesu, GEsuSzrHrom, GGinsrup, GOsobniDoklady, GEsuUtils)
 * and then checks the server's in-memory tables or the returned values and messages. Vfr and Zip
 * build small RÚIAN exchange-format documents in memory, plain or zipped. The load tests feed them
 * to the same address-point table several times to tell new points from updates.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Telvovio.ControlsLogic.Client;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Interface.GOsobniDokladyDataSet;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>
	/// Historie, hromadné ověření, úpadci, osobní doklady a načítání souborů.
	/// </summary>
	public class HistorieADokladyTests : GEsuTest
	{
		[Fact]
		public void H1_ZmenyAGdprSeZapisiDoHistorie()
		{
			GGinhesu hes = new GGinhesu(Up);
			// History rows are appended in call order: the explicit change 410, then the two GDPR
			// calls, which both give 420. ZalogujGdpr adds a single 400 row, for E2 only, because
			// the row with an empty ixs_esu produces no entry.
			hes.PridejZmenuDoHistorie("E1", 410, 0, 1, 2, 0, GString.Null, GString.Null, 1, "P1", "Zn/1", "kontrola", GString.Null);
			hes.PridejZmenuDoHistorieGdpr("E1", 10, EsuZmenaHistorie.GDPR_VyvolaniGdpr, 1, 0, "P1");
			hes.PridejZmenuDoHistorieZoGdpr("E1", "MESTO01", 2, 10, 5, EsuZoZmenaHistorie.GDPR_VyvolaniZoGdpr, 1, 0, "P1");
			DataTable vysledek = new DataTable();
			vysledek.Columns.Add("ixs_esu");
			vysledek.Columns.Add("typ_esu", typeof(int));
			vysledek.Rows.Add("E2", 20);
			vysledek.Rows.Add("", 20);
			hes.ZalogujGdpr(vysledek);

			Assert.Equal(new short[] { 410, 420, 420, 400 }, Server.Historie.Select(r => r.zmena_esu.BaseValue));
			Assert.Equal("Zn/1", Server.Historie[0].akt_znacka.BaseValue);
			Assert.Equal(2, Server.Historie[2].por_zast.BaseValue);
			Assert.Equal("E2", Server.Historie[3].ixs_esu.BaseValue);
			Assert.Equal("AEJNP", Server.Historie[3].seznam_udaju.BaseValue);
			Assert.Equal(20, Server.Historie[3].typ_esu.BaseValue);
		}

		[Fact]
		public void H2_MaskyNezobrazenychAAnonymizovanychUdaju()
		{
			GGinhesu hes = new GGinhesu(Up);
			// Only checks that the masks are non-empty and differ from each other; their text is
			// not fixed here.
			Assert.NotEqual("", hes.ConstEsuTxtMaskNezobrazeno());
			Assert.NotEqual(hes.ConstEsuTxtMaskNezobrazeno(), hes.ConstEsuTxtMaskAnonymizovano());
		}

		[Fact]
		public void H3_OdstraneniStarychSubjektuNejdrivJenTest()
		{
			GGinhesu hes = new GGinhesu(Up);
			hes.PridejZmenuDoHistorieGdpr("E1", 10, EsuZmenaHistorie.EsuGdpr, 1, 0, "P1");
			string chyba;
			// With the test flag true the count of 1 is reported but the row stays. With false the
			// same count is reported and the row is deleted.
			Assert.Equal(1, hes.OdstraneniEsuStarychXDniTest("0", 10, true, out chyba));
			Assert.Equal(1, Server.Historie.Count);
			Assert.Equal(1, hes.OdstraneniEsuStarychXDniTest("0", 10, false, out chyba));
			Assert.Equal(0, Server.Historie.Count);
		}

		[Fact]
		public void HR1_DavkyHromadnehoOvereni()
		{
			Up.SessionInfo.IxsRef = "REF1";
			GEsuSzrHrom hro = new GEsuSzrHrom(Up);
			// Batch numbers start at 1 and each ZalozHromOvereni returns the number it used, so
			// after two batches the next one is 3. Each subject key passed becomes one row of that
			// batch.
			Assert.Equal(1, (int)hro.DalsiPoradiHromOvereni());
			Assert.Equal(1, (int)hro.ZalozHromOvereni(7, "A1", "R1", "účel", new GString[] { "E1", "E2" }));
			Assert.Equal(2, (int)hro.ZalozHromOvereni(7, "A2", "R1", "účel", new GString[] { "E3" }));
			Assert.Equal(3, (int)hro.DalsiPoradiHromOvereni());

			// The state update targets batch 1, subject E2 only, so the listing shows the request
			// ID and state on the second row.
			hro.UlozStavHromOvereni(1, "E2", 1, "Z1", "F1", "OK");
			var seznam = hro.SeznamHromOvereni("A1");
			Assert.Equal(new[] { "E1", "E2" }, seznam.Select(r => r.ixs_esu.BaseValue));
			Assert.Equal("Z1", seznam[1].iszr_zadost_id.BaseValue);
			Assert.Equal(1, seznam[1].stav_over.BaseValue);
			Assert.Equal("E3", hro.SeznamHromOvereni(GString.Null, new GFilter<ColSzrshro>(ColSzrshro.poradi_hro, new GInt32(2))).Single().ixs_esu.BaseValue);

			// Headers are filtered by the session's IxsRef, which is REF1 for both batches. The
			// update changes only batch 1's agenda, role, purpose and activity, while ais stays 7.
			hro.AktualizujHlavickuHromOvereni(1, "A3", "R2", "jiný účel", 0);
			Assert.Equal(2, hro.HlavickyHromOvereni("REF1", GInt32.Null).Count);
			var hlavicka = hro.HlavickyHromOvereni(GString.Null, 1).Single();
			Assert.Equal(new object[] { "A3", "R2", (short)0, 7 }, new object[] { hlavicka.agenda.BaseValue, hlavicka.agendova_role.BaseValue, hlavicka.aktivita.BaseValue, hlavicka.ais.BaseValue });
		}

		[Fact]
		public void UP1_OpravaUpadceAktualizujeUlozenyUpadek()
		{
			GGinsrup srup = new GGinsrup(Up);
			// Both calls share the same key, so the table keeps one row, and the later action and
			// date overwrite the earlier ones.
			srup.ZalozeniOpravaUpadce(7, "12345678", GString.Null, 1, 2, 3, new DateTime(2024, 5, 1), "https://isir.example/7");
			srup.ZalozeniOpravaUpadce(7, "12345678", GString.Null, 1, 2, 4, new DateTime(2024, 5, 2), "https://isir.example/7");
			var upadek = Server.Upadci.Single();
			Assert.Equal(4, upadek.akce_upadku.BaseValue);
			Assert.Equal(new DateTime(2024, 5, 2), upadek.dat_podnetu.BaseValue);
		}

		[Fact]
		public void OD1_DokladyUlozeneAFiltrovane()
		{
			GOsobniDoklady dok = new GOsobniDoklady(Up);
			SeznamDataTable nove = new SeznamDataTable();
			// The lambda only creates rows. One is saved through NovyDoklad and two are added to
			// the table for UlozDoklady, and E1's documents get IDs 1 and 2.
			Func<string, string, SeznamRow> doklad = (ixs, cislo) =>
			{
				SeznamRow r = nove.NewRow();
				r.ixs_esu = ixs; r.cislo_dokladu = cislo; r.druh_dokladu = 1;
				return r;
			};
			dok.NovyDoklad(doklad("E1", "100"));
			nove.Rows.Add(doklad("E1", "101"));
			nove.Rows.Add(doklad("E2", "200"));
			dok.UlozDoklady(nove);

			SeznamDataTable e1 = dok.SeznamDokladu(new GFilter<FilterOsobniDoklady>(FilterOsobniDoklady.ixs_esu, new GString("E1")));
			Assert.Equal(new[] { "100", "101" }, e1.Select(r => r.cislo_dokladu.BaseValue));
			Assert.Equal(new[] { 1, 2 }, e1.Select(r => r.id_dokladu.BaseValue));

			// An edit through UpravDoklad followed by a delete saved with UlozDoklady leaves E1
			// with only the first document, now carrying the new issuer.
			e1[0].vydal = "MÚ Brno";
			dok.UpravDoklad(e1[0]);
			e1[1].Delete();
			dok.UlozDoklady(e1);
			SeznamDataTable vse = dok.SeznamDokladu();
			Assert.Equal(new[] { "100", "200" }, vse.Select(r => r.cislo_dokladu.BaseValue));
			Assert.Equal("MÚ Brno", vse[0].vydal.BaseValue);
		}

		private static string Vfr(int kod, string psc)
		{
			// One street with code 501 and one address point that refers to it. The orientation
			// number and letter are separate elements, and U1 expects them joined as "3a". Only
			// the point code and postcode vary.
			return "<vf:VymennyFormat xmlns:vf=\"urn:cz:isvs:ruian:schemas:VymenneFormatyTypy:v1\" xmlns:ami=\"urn:cz:isvs:ruian:schemas:AdrMisIntTypy:v1\" xmlns:uli=\"urn:cz:isvs:ruian:schemas:UliceIntTypy:v1\"><vf:Data>"
				+ "<vf:Ulice><vf:Ulice><uli:Kod>501</uli:Kod><uli:Nazev>Masarykova</uli:Nazev></vf:Ulice></vf:Ulice><vf:AdresniMista>"
				+ "<vf:AdresniMisto><ami:Kod>" + kod + "</ami:Kod><ami:CisloDomovni>12</ami:CisloDomovni><ami:CisloOrientacni>3</ami:CisloOrientacni>"
				+ "<ami:CisloOrientacniPismeno>a</ami:CisloOrientacniPismeno><ami:Ulice><uli:Kod>501</uli:Kod></ami:Ulice><ami:Psc>" + psc + "</ami:Psc></vf:AdresniMisto>"
				+ "</vf:AdresniMista></vf:Data></vf:VymennyFormat>";
		}

		private static byte[] Zip(string xml)
		{
			// leaveOpen true keeps the MemoryStream usable after the archive is disposed. Both
			// using blocks end before ToArray, so the entry and central directory are written by
			// then.
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			using (StreamWriter w = new StreamWriter(zip.CreateEntry("zmeny.xml").Open()))
				w.Write(xml);
			return ms.ToArray();
		}

		[Fact]
		public void U1_NacteniAdresRuianZXmlZipAOdkazu()
		{
			GEsuUtils utils = new GEsuUtils(Up);
			GFileInfoDto soubor = new GFileInfoDto { FileName = "ob.xml" };
			// The message reports the file name and the counts of new and updated address points.
			Assert.Equal("ob.xml: nových adresních míst 1, aktualizovaných 0", (string)utils.NactiXMLRUIAN(Text(Vfr(1001, "60200")), soubor, false));
			var am = Server.AdresniMista.Single();
			Assert.Equal(new object[] { "Masarykova", 12, "3a" }, new object[] { am.ulice.BaseValue, am.cis_dom.BaseValue, am.cis_or.BaseValue });

			// The same point with a new postcode leaves the stored postcode unchanged when the
			// last argument is false, and updates it when true.
			utils.NactiXMLZeZIP(new MemoryStream(Zip(Vfr(1001, "60300"))), soubor, false);
			Assert.Equal("60200", am.psc.BaseValue);
			Assert.EndsWith("aktualizovaných 1", (string)utils.NactiXMLZeZIP(new MemoryStream(Zip(Vfr(1001, "60300"))), soubor, true));
			Assert.Equal("60300", am.psc.BaseValue);

			// The URL's file name is expected to be found in the Adresar directory, giving one new
			// point. AktualizujZmeny on that path with default options then counts the same point
			// as updated, so the table holds two points. The directory is removed only if the
			// asserts pass.
			string adresar = Directory.CreateTempSubdirectory().FullName;
			File.WriteAllBytes(Path.Combine(adresar, "20240131_ZZSZ.xml.zip"), Zip(Vfr(1002, "60400")));
			GNacistSouborZmenRUIANInputDto dto = new GNacistSouborZmenRUIANInputDto { Adresar = adresar };
			var ret = utils.NactiUrl(Text("https://vdp.cuzk.cz/vymenny_format/20240131_ZZSZ.xml.zip\n"), soubor, dto);
			Assert.Equal(new object[] { 1, 0, 1 }, new object[] { ret.Soubory.Count, ret.PocetAktualizovanych, ret.PocetNovych });
			Assert.Equal(1, utils.AktualizujZmeny(Path.Combine(adresar, "20240131_ZZSZ.xml.zip"), new GNacistSouborZmenRUIANInputDto()).PocetAktualizovanych);
			Assert.Equal(2, Server.AdresniMista.Count);
			Directory.Delete(adresar, true);
		}

		[Fact]
		public void U2_DavkaSubjektuZeSouboru()
		{
			// Semicolon-separated with a header row. Values are trimmed, the blank line is skipped
			// and a missing column becomes "".
			DavkoveZalozeniEsuDto davka = new GEsuUtils(Up).NactiSouborsDavkou(Text("ico;nazev\n12345678; Firma a.s.\n\n87654321\n"), new GFileInfoDto { FileName = "davka.csv" });
			Assert.Equal(new[] { "ico", "nazev" }, davka.Sloupce);
			Assert.Equal(2, davka.Subjekty.Count);
			Assert.Equal("Firma a.s.", davka.Subjekty[0]["nazev"]);
			Assert.Equal("", davka.Subjekty[1]["nazev"]);
		}

		[Fact]
		public void U3_SubjektCertifikatuIszrDleOtisku()
		{
			// A throwaway self-signed certificate. The subject lookup is expected to match it by
			// thumbprint among Server.IszrCertifikaty.
			using (ECDsa klic = ECDsa.Create())
			using (X509Certificate2 cert = new CertificateRequest("CN=ISZR Mesto, O=Mesto", klic, HashAlgorithmName.SHA256).CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1)))
			{
				Server.IszrCertifikaty.Add(cert);
				GEsuUtils utils = new GEsuUtils(Up);
				Assert.Equal("CN=ISZR Mesto, O=Mesto", (string)utils.GetIszrCertSubject(cert.Thumbprint));
			}
		}
	}
}
