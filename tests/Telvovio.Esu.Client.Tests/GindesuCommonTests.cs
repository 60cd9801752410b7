/*
 * Most representative-person tests share the subject key Ixs and save through UlozZo. The server
 * assigns order numbers (Poradi) from 1 within each test, so the expected numbers follow the order
 * of saves. Configuration tests write entries into Server.Configuration.Parametry and expect
 * GEsuClientCommon's members to reflect each change immediately, even several changes within one
 * test. E1 feeds GExtRegistry a table of item/value pairs shaped like a registry comparison and
 * checks the subject fields it fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Telvovio.Documents;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Interface;
using Telvovio.Support.DataMessage;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>Zastupující osoby (G1–G8), společné pomůcky GEsuClientCommon (K1–K6) a převzetí z registru (E1).</summary>
	public class GindesuCommonTests : GEsuTest
	{
		/// <summary>
		/// No subject record is created under this key. It serves only as the subject part of each
		/// representative's key and as a filter value.
		/// </summary>
		private const string Ixs = "0000SE000001";

		/// <summary>Uloží ZO subjektu a nechá ji znovu načíst</summary>
		private GDetGindesu UlozZo(string prijmeni = "Novák")
		{
			// Titles, envelope lines and first name are fixed and only the surname varies, so two
			// calls give two distinct representatives under Ixs. The returned key parts are
			// discarded, and callers read them from the reloaded object instead.
			GDetGindesu zo = new GDetGindesu(Up) { IxsEsu = Ixs, TitulPred = "Ing.", Jmeno = "Jan", Prijmeni = prijmeni, TitulZa = "Ph.D.", St0 = "Ing. Jan Novák", St6 = "11000", St7 = "Praha" };
			zo.AutomatickeNacteniDetailu = true;
			GString ixs, lic;
			GInt16 poradi;
			zo.WriteGindesuDetail(out ixs, out lic, out poradi);
			return zo;
		}

		/// <summary>
		/// Two types map to subject type 30 with different legal forms and one maps to 20. K6 and
		/// E1 depend on these exact mappings.
		/// </summary>
		private void TypyOrganizace()
		{
			TypOrg(301, 30, "112", "PO");
			TypOrg(302, 30, "121", "PO_ZAK");
			TypOrg(101, 20, "107", "PFO");
		}

		[Fact]
		public void G1_NovaZoMaVychoziHodnoty()
		{
			GDetGindesu zo = new GDetGindesu(Up) { Prijmeni = "Novák", Lic = "JINA" };
			// SetDefaultsKey resets only the key: Lic becomes the session licence and Poradi
			// becomes -1, while data fields such as the surname survive. SetDefaults then clears
			// the data and sets Aktivita to 100.
			zo.SetDefaultsKey();
			Assert.Equal("MESTO01", zo.Lic.Value);
			Assert.Equal(-1, zo.Poradi.Value);
			Assert.Equal("Novák", zo.Prijmeni.Value);
			zo.SetDefaults();
			Assert.True(zo.IxsEsu.IsNull && zo.Prijmeni.IsNull);
			Assert.Equal(100, zo.Aktivita.Value);
		}

		[Fact]
		public void G2_NacteniZoSTextem()
		{
			// Set before the save, because the test expects the session's IxsSu to be recorded as
			// ZmenuProv.
			Up.SessionInfo.IxsSu = "0000SU000007";
			UlozZo();
			GDetGindesu zo = new GDetGindesu(Up);
			zo.ReadGindesuDetail(Ixs, "MESTO01", 1);
			// The expected text puts the prefix title before the names and the suffix title after
			// a comma.
			Assert.Equal("Ing. Jan Novák, Ph.D.", zo.ZastTxt.Value);
			Assert.Equal("0000SU000007", zo.ZmenuProv.Value);
			Assert.Equal("Praha", zo.St7.Value);
			// Reading with a null subject key is expected to fail, and the message starts with the
			// error code.
			GException chyba = Assert.ThrowsAny<GException>(() => zo.ReadGindesuDetail(GString.Null, "MESTO01", 1));
			Assert.StartsWith("23400015", chyba.Message);
		}

		[Fact]
		public void G3_UlozeniZoZnovuNactePodleVracenehoKlice()
		{
			// In a fresh server the first save under Ixs gets Poradi 1 and the second gets 2.
			Assert.Equal(1, UlozZo().Poradi.Value);
			GDetGindesu druha = UlozZo("Dvořák");
			Assert.Equal(2, druha.Poradi.Value);
			Assert.Equal("Ing. Jan Dvořák, Ph.D.", druha.ZastTxt.Value);
			// The third element of the returned key is Poradi. Writing the same sub-box ID again
			// with a different unit name returns the same 3, and the read below shows the new
			// name, so the call updates the existing representative rather than adding one.
			IGDbType[] klic = druha.WriteGindesuDetailDleDs(Ixs, "abc1234-1", "Odbor dopravy", 1);
			Assert.Equal(3, ((GInt16)klic[2]).Value);
			Assert.Equal(3, ((GInt16)druha.WriteGindesuDetailDleDs(Ixs, "abc1234-1", "Odbor silnic", 1)[2]).Value);
			GDetGindesu jednotka = new GDetGindesu(Up);
			jednotka.ReadGindesuDetail(Ixs, "MESTO01", 3);
			Assert.Equal("Odbor silnic", jednotka.ZastTxt.Value);
			// nová ZO po SetDefaults nepřebírá útvar, vnitřní adresaci ani typ ZO načtené
			jednotka.SetDefaults();
			jednotka.IxsEsu = Ixs;
			jednotka.Prijmeni = "Malý";
			jednotka.AutomatickeNacteniDetailu = true;
			jednotka.WriteGindesuDetail(out GString ixs, out GString lic, out GInt16 poradi);
			Assert.True(jednotka.Utvar.IsNull && jednotka.IdVnitrAdr.IsNull && jednotka.TypZO.Value == 0);
		}

		[Fact]
		public void G4_SeznamZoPodleFiltru()
		{
			UlozZo();
			UlozZo("Dvořák");
			GDetGindesu zo = new GDetGindesu(Up);
			// Filtering by Ixs alone returns both saved representatives. Adding a Poradi filter
			// narrows the result to one, so multiple filters are expected to combine.
			Assert.Equal(2, zo.SeznamZastupnychOsob(GString.Null, false, new GFilter<ColGindesu>(ColGindesu.IxsEsu, OperatorEnum.Equal, new GString(Ixs))).SeznamZastupnychOsob.Count);
			var seznam = zo.SeznamZastupnychOsob(GString.Null, false, new GFilter<ColGindesu>(ColGindesu.IxsEsu, OperatorEnum.Equal, new GString(Ixs)), new GFilter<ColGindesu>(ColGindesu.Poradi, OperatorEnum.Equal, new GInt16(2))).SeznamZastupnychOsob;
			Assert.Equal("Dvořák", seznam.Single().prijmeni.Value);
			// Passing a key with true makes the listing write a history entry carrying that key
			// for the representative it returns.
			zo.SeznamZastupnychOsob("0000PI000001", true, new GFilter<ColGindesu>(ColGindesu.Poradi, OperatorEnum.Equal, new GInt16(1)));
			Assert.Equal("0000PI000001", Server.Historie.Single(h => h.por_zast.Value == 1).ixp.Value);
		}

		[Fact]
		public void G5_OpravyZoATexty()
		{
			GDetGindesu zo = UlozZo();
			// Takes the eight envelope lines in order. The last one lands in St7.
			zo.OpravObalkovouAdresu("Jan Novák", "Úřad", "", "", "", "", "60200", "Brno");
			Assert.Equal("Brno", zo.St7.Value);
			// The call changes Aktivita on the object itself, not just on the server.
			zo.NastavAktivituZastupneOsoby(Ixs, "MESTO01", 1, 0);
			Assert.Equal(0, zo.Aktivita.Value);
			// znovu se načte ZO z argumentů, ne ta, kterou objekt drží
			GDetGindesu jina = new GDetGindesu(Up) { AutomatickeNacteniDetailu = true };
			jina.NastavAktivituZastupneOsoby(Ixs, "MESTO01", 1, 100);
			Assert.Equal("Novák", jina.Prijmeni.Value);
			// Without titles the text is just first name and surname. The data-box variant
			// prefixes the unit name followed by " - ".
			Assert.Equal("Jan Novák", zo.CreateZastTxt(GString.Null, "Jan", "Novák", "").Value);
			Assert.Equal("Podatelna - Jan Novák", zo.CreateZastTxtDS("Podatelna", "", "Jan", "Novák", "", 1).Value);
			// An unsaved representative cannot take an envelope address, and the error code is
			// checked by prefix.
			GException chyba = Assert.ThrowsAny<GException>(() => new GDetGindesu(Up).OpravObalkovouAdresu("a", "", "", "", "", "", "", ""));
			Assert.StartsWith("23400027", chyba.Message);
		}

		[Fact]
		public void G6_ObalkovaAdresaDoDokumentu()
		{
			GDocumentDataSet ds = new GDocumentDataSet();
			// Two document values come from the stored postcode: the raw value under ssl_ob_adr6
			// and a spaced form under ssl_ob_adrm6, so "11000" becomes "110 00".
			UlozZo().NaplnEle("zo", ds);
			Assert.Equal("11000", ds.Hodnoty["ssl_ob_adr6"]);
			Assert.Equal("110 00", ds.Hodnoty["ssl_ob_adrm6"]);
			Assert.Equal("Ing. Jan Novák", ds.Hodnoty["ssl_ob_adrm0"]);
			Assert.StartsWith("23400093", Assert.ThrowsAny<GException>(() => new GDetGindesu(Up).NaplnEle("zo", ds)).Message);
		}

		[Fact]
		public void G7_PorovnaniZoSPodschrankouPds()
		{
			Schranka("abc1234", null, "Město").Podschranky.Add(new GIsdsPodschranka { SubIDDS = "abc1234-1", JmenoJednotky = "Odbor dopravy", TypJednotky = "1" });
			GDetGinsesu esu = new GDetGinsesu(Up);
			// PdsHledej takes a fragment of the unit name, here "doprav", plus the box ID. The
			// resulting table is the registry side of the comparison below.
			DataTable podschranky = esu.PdsHledej(esu.PdsInit(), "doprav", "abc1234", "");
			GDetGindesu zo = new GDetGindesu(Up) { Utvar = "Odbor dopravy", IdVnitrAdr = "abc1234-2" };
			// Two rows are expected. The unit name matches (0), while the stored sub-box ID
			// "abc1234-2" differs from the registry's "abc1234-1" (2), and hodnota_ext carries the
			// registry value. With register 10 instead of Gindesu, the local value is empty.
			DataTable dt = zo.ExtRegVyhodnotOvereniPDSPorovnej(1, (GInt16)RegisterEnum.Gindesu, podschranky, 0);
			Assert.Equal(new short[] { 0, 2 }, dt.Rows.Cast<DataRow>().Select(r => (short)r["rozdil"]));
			Assert.Equal("abc1234-1", dt.Rows[1]["hodnota_ext"]);
			Assert.Equal("", zo.ExtRegVyhodnotOvereniPDSPorovnej(1, 10, podschranky, 0).Rows[0]["hodnota_ginis"]);
		}

		[Fact]
		public void G8_ExistujiZoKSubjektu()
		{
			GDetGindesu zo = UlozZo();
			// The check uses subject key, Poradi and licence: Poradi 1 exists, Poradi 9 does not,
			// and an unknown subject with null parts returns false.
			Assert.True(zo.ExistujiZastupneOsobyKExtSubjektu(Ixs, 1, "MESTO01"));
			Assert.False(zo.ExistujiZastupneOsobyKExtSubjektu(Ixs, 9, "MESTO01"));
			Assert.False(zo.ExistujiZastupneOsobyKExtSubjektu("0000SE000099", GInt16.Null, GString.Null));
		}

		[Fact]
		public void K1_RadkyPorovnaniSRegistrem()
		{
			// Trace of expected rozdil values. First name: "Jan" plus the middle name gives "Jan
			// Karel", so 0. Surname: "NOVAKOVA" against "Nováková" gives 1, the small difference.
			// The same pair with the sixth argument true gives 0. "Praha" against "Praha 4" with
			// the seventh argument true gives 0. A different firm name gives 2. "PFO" against
			// "PFO_ADVOK" by ISDS type gives 0.
			DataTable t = GEsuClientCommon.ExtRegVytvorDataTable();
			GIsdsOwnersDataSet.OwnersTableDataTable vlastnici = new GIsdsOwnersDataSet().OwnersTable;
			DataRow r = vlastnici.Pridej(new tDbOwnerInfo { pnFirstName = "Jan", pnMiddleName = "Karel", pnLastName = "Nováková", firmName = "Novák s.r.o.", adCity = "Praha 4" });
			GEsuClientCommon.ExtRegZapisNovyRadek(ref t, r, EsuRegistry.ISDS, ColGinsesu.Jmeno, "Jan Karel");
			GEsuClientCommon.ExtRegZapisNovyRadek(ref t, r, EsuRegistry.ISDS, ColGinsesu.Prijmeni, "NOVAKOVA");
			GEsuClientCommon.ExtRegZapisNovyRadek(ref t, r, EsuRegistry.ISDS, ColGinsesu.Prijmeni, "NOVAKOVA", true);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref t, r, EsuRegistry.ISDS, ColGinsesu.Obec, "Praha", false, true);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref t, r, EsuRegistry.ISDS, ColGinsesu.ObchodniJmeno, "Jiná firma");
			GEsuClientCommon.ExtRegZapisNovyRadekProTypISDS(ref t, "typ", "PFO", "PFO_ADVOK");
			Assert.Equal(new short[] { 0, 1, 0, 0, 2, 0 }, t.Rows.Cast<DataRow>().Select(x => (short)x["rozdil"]));
			Assert.Equal(new[] { "jmeno", "Jméno", "Jan Karel" }, new[] { t.Rows[0]["polozka"], t.Rows[0]["polozka_txt"], t.Rows[0]["hodnota_ext"] });
			Assert.Equal("Malý rozdíl", t.Rows[1]["rozdil_txt"]);

			// bez sloupce pnMiddleName platí samotné jméno
			DataTable jenJmeno = new DataTable();
			jenJmeno.Columns.Add("pnFirstName");
			jenJmeno.Rows.Add("Jan");
			GEsuClientCommon.ExtRegZapisNovyRadek(ref t, jenJmeno.Rows[0], EsuRegistry.ISDS, ColGinsesu.Jmeno, "Jan");
			// With no pnMiddleName column the registry value is just the first name, and the row
			// is a match.
			Assert.Equal(new object[] { "Jan", (short)0 }, new[] { t.Rows[6]["hodnota_ext"], t.Rows[6]["rozdil"] });

			List<GExtRegRozdilyDto> seznam = new List<GExtRegRozdilyDto>();
			GISDSSubjektDto dto = new GISDSSubjektDto();
			dto["pnFirstName"] = "Jan";
			dto["ic"] = "12345678";
			// The list overloads read the DTO by column name. A differing IČO gives 2, and the
			// item-name overload compares two equal dates as 0 and labels the item.
			GEsuClientCommon.ExtRegZapisNovyRadek(ref seznam, dto, EsuRegistry.ISDS, ColGinsesu.Jmeno, "Jan");
			GEsuClientCommon.ExtRegZapisNovyRadek(ref seznam, dto, EsuRegistry.ISDS, ColGinsesu.Ico, "87654321");
			GEsuClientCommon.ExtRegZapisNovyRadek(ref seznam, "dat_nar", "01.02.1980", "01.02.1980");
			Assert.Equal(new short[] { 0, 2, 0 }, seznam.Select(x => x.rozdil));
			Assert.Equal("Datum narození", seznam[2].polozka_txt);
		}

		[Fact]
		public void K2_UrovnePristupuZKonfigurace()
		{
			// Edit levels merge both parameters, so "10,30" plus "40" gives 10, 30 and 40. The
			// default for new records is the requested level 30 because it is in that list.
			Server.Configuration.Parametry["gin_rad_esusa"] = "10,30";
			Server.Configuration.Parametry["gin_rad_esus1"] = "40";
			Server.Configuration.Parametry["gin_esu_urprnp"] = "30";
			Assert.Equal(new short[] { 10, 30, 40 }, GEsuClientCommon.PravaEditaceEsu());
			Assert.Equal(30, GEsuClientCommon.GetNovyUrPriDefault().Value);
			// úrovně v libovolném pořadí: požadovaná se najde, jinak nejnižší
			Server.Configuration.Parametry["gin_rad_esusa"] = "30,40,10";
			Server.Configuration.Parametry["gin_esu_urprnp"] = "10";
			Assert.Equal(10, GEsuClientCommon.GetNovyUrPriDefault().Value);
			Server.Configuration.Parametry["gin_esu_urprnp"] = "20";
			Assert.Equal(10, GEsuClientCommon.GetNovyUrPriDefault().Value);
			Server.Configuration.Parametry["gin_rad_esusa"] = "10,30";
			// An empty parameter string parses to a single 0, not an empty array.
			Assert.Equal(new short[] { 0 }, GEsuClientCommon.ParsePrava(""));
			GEsuClientCommon common = new GEsuClientCommon(Up);
			// The instance property still includes "40" from gin_rad_esus1, which was never reset.
			Assert.Equal("10,30,40", common.gin_rad_esusa);
			Server.Configuration.Parametry["gin_rad_esusap"] = "5";
			Server.Configuration.Parametry["gin_rad_esusa2"] = "6";
			// The selection-window levels come from gin_rad_esusap and gin_rad_esusa2 until
			// gin_rad_esusv0 is set, after which only that value is expected. Browsing is allowed
			// for level 6, which is in that list, and not for 7.
			Assert.Equal("5,6", common.UrovnePristupuProVyberoveOkno);
			Assert.True(GEsuClientCommon.PravoProhlizeniEsu(6));
			Assert.False(GEsuClientCommon.PravoProhlizeniEsu(7));
			Server.Configuration.Parametry["gin_rad_esusv0"] = "7";
			Assert.Equal("7", common.UrovnePristupuProVyberoveOkno);
		}

		[Fact]
		public void K3_PravaSkupinovehoAdresarePodleFaze()
		{
			GEsuClientCommon common = new GEsuClientCommon(Up);
			// The properties read the phase at each access. In phase GSAUSU01 editing on behalf of
			// the organisation needs adk_esu_skuorg "1", and owner editing is only expected in
			// phase GSAADK01.
			Up.ApplicationInfo.Faze = "GSAUSU01";
			Assert.False(common.PravoSkupinyEsuEditovatZaOrganizaci);
			Server.Configuration.Parametry["adk_esu_skuorg"] = "1";
			Assert.True(common.PravoSkupinyEsuEditovatZaOrganizaci);
			Assert.False(common.PravoSkupinyEsuEditovatVlastnika);
			Up.ApplicationInfo.Faze = "GSAADK01";
			Assert.True(common.PravoSkupinyEsuEditovatVlastnika);
		}

		[Fact]
		public void K4_ZalogovaniGdprPolicka()
		{
			GEsuClientCommon common = new GEsuClientCommon(Up);
			// With gin_esu_lsezn unset nothing is logged. Once it is "1", a call with a null
			// subject key still writes nothing, and the other two calls add one entry each, in
			// call order.
			common.ZalogovatGdprPolickoEsu(Ixs, 20, "0000PI000001", "kontrola", "rodne_cislo");
			Assert.Empty(Server.Historie);
			Server.Configuration.Parametry["gin_esu_lsezn"] = "1";
			common.ZalogovatGdprPolickoEsu(GString.Null, 20, GString.Null, GString.Null, GString.Null);
			common.ZalogovatGdprPolickoEsu(Ixs, 20, "0000PI000001", "kontrola", "rodne_cislo");
			common.ZalogovatGdprPolickoEsuZo(Ixs, "MESTO01", 1, 20, 0, GString.Null);
			Assert.Equal(new short[] { (short)EsuZmenaHistorie.GDPR_VyvolaniGdpr, (short)EsuZoZmenaHistorie.GDPR_VyvolaniZoGdpr }, Server.Historie.Select(h => h.zmena_esu.Value));
			Assert.Equal("rodne_cislo", Server.Historie[0].seznam_udaju.Value);
			Assert.Equal(1, Server.Historie[1].por_zast.Value);
		}

		[Fact]
		public void K5_KontrolaSloupcuGdpr()
		{
			GEsuClientCommon common = new GEsuClientCommon(Up);
			// Column names match regardless of case and come back in lower case, and a non-GDPR
			// column gives "".
			Assert.Equal("jmeno", common.JeSloupecGdpr("Jmeno"));
			Assert.Equal("", common.JeSloupecGdpr("nazev"));
			Assert.False(GEsuClientCommon.IsVyvoj());
			DataTable tabulka = new DataTable("Seznam");
			tabulka.Columns.Add("jmeno");
			tabulka.Rows.Add("Jan");
			Server.Configuration.Parametry["gin_esu_lsezn"] = "1";
			StringWriter zapis = new StringWriter();
			TextWriterTraceListener posluchac = new TextWriterTraceListener(zapis);
			// Trace.Listeners is process-wide, so the listener is removed in finally to keep later
			// tests from writing into this StringWriter.
			Trace.Listeners.Add(posluchac);
			try
			{
				// A table with a GDPR column triggers the trace message. Adding the _gdpr_stav_log
				// column is expected to suppress it.
				common.ZkontrolujGdpr(Up, tabulka, "grid");
				Assert.Contains("GDPR KONTROLA", zapis.ToString());
				tabulka.Columns.Add("_gdpr_stav_log");
				zapis.GetStringBuilder().Clear();
				common.ZkontrolujGdpr(Up, tabulka, "grid");
				Assert.DoesNotContain("GDPR KONTROLA", zapis.ToString());
			}
			finally
			{
				Trace.Listeners.Remove(posluchac);
			}
		}

		[Fact]
		public void K6_PravniFormaATypOrganizace()
		{
			TypyOrganizace();
			GEsuClientCommon common = new GEsuClientCommon(Up);
			// An organisation type missing from the table gives "000" rather than null.
			Assert.Equal("112", common.GetPrFormaDleTypuOrg(301));
			Assert.Equal("000", common.GetPrFormaDleTypuOrg(999));
			GInt16 typEsu;
			// Legal form "101" is not in the seeded rows, yet 301 and subject type 30 are
			// expected. With legal form "121" and no type inputs, the mapped row gives 302 and its
			// subject type. An empty legal form gives null and leaves the passed subject type 20.
			Assert.Equal(301, common.GetTypOrgDlePrFormy("101", 20, 101, out typEsu).Value);
			Assert.Equal(30, typEsu.Value);
			// typ subjektu se odvodí z typu organizace právní formy
			Assert.Equal(302, common.GetTypOrgDlePrFormy("121", GInt16.Null, GInt16.Null, out typEsu).Value);
			Assert.Equal(30, typEsu.Value);
			// prázdná právní forma není obchodní společnost
			Assert.True(common.GetTypOrgDlePrFormy("", 20, 101, out typEsu).IsNull);
			Assert.Equal(20, typEsu.Value);
		}

		[Fact]
		public void E1_PrevzetiUdajuZRegistruDoSubjektu()
		{
			TypyOrganizace();
			// Rows are built the way a comparison result lists them: item name in polozka and
			// registry value in hodnota_ext.
			ExtRegOverSeznamDataSet ds = new ExtRegOverSeznamDataSet();
			foreach (string[] p in new[] { new[] { "id_ds", "abc1234" }, new[] { "typ", "PO" }, new[] { "ob_jmeno", "Novák Jan - stavby" }, new[] { "prijmeni", "Novák" },
				new[] { "jmeno", "Jan" }, new[] { "obec", "Praha" }, new[] { "psc", "11000" }, new[] { "cpop", "12" }, new[] { "ico", "12345678" }, new[] { "dat_nar", "01.02.1980" } })
			{
				ExtRegOverSeznamDataSet.ExtRegOverSeznamRow r = ds.ExtRegOverSeznam.NewRow();
				r.polozka = p[0];
				r.hodnota_ext = p[1];
				ds.ExtRegOverSeznam.Rows.Add(r);
			}
			GDetGinsesu esu = new GDetGinsesu(Up) { TypOrganizace = 101, Stat = 203 };
			GExtRegistry registr = new GExtRegistry(Up);
			registr.UpdateEsuDetail(ds.ExtRegOverSeznam, ref esu);
			// Expected mapping: the ISDS type PO selects the first organisation type seeded with
			// PO, which is 301 with subject type 30. Stat changes from 203 to 42. The name matches
			// the surname and first-name rows rather than the full ob_jmeno text.
			Assert.Equal(new object[] { "abc1234", (short)301, (short)30, "Novák Jan", (short)42, "11000", "12", "12345678" },
				new object[] { esu.IdDs.Value, esu.TypOrganizace.Value, esu.TypEsu.Value, esu.Nazev.Value, esu.Stat.Value, esu.Psc.Value, esu.CisloPopisne.Value, esu.Ico.Value });
			// The dat_nar text is day.month.year.
			Assert.Equal(new DateTime(1980, 2, 1), esu.DatNar.Value);
			// With the extra true argument the box ID goes to IdGex. A null subject reference
			// throws with the error code checked by prefix.
			registr.UpdateEsuDetail(ds.ExtRegOverSeznam, true, ref esu);
			Assert.Equal("abc1234", esu.IdGex.Value);
			GDetGinsesu zadny = null;
			Assert.StartsWith("23300087", Assert.ThrowsAny<GException>(() => registr.UpdateEsuDetail(ds.ExtRegOverSeznam, ref zadny)).Message);
		}
	}
}
