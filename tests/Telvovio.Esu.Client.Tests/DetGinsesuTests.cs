/*
 * Tests the subject detail GDetGinsesu, and GDetGindesu for representative persons, against rows
 * the tests put into Server tables and settings made through Up.Configuration.Parametry and
 * Up.UserSettings. Each test builds its data first: subjects through UlozenyEsu or NovyEsu,
 * codebook rows through TypOrg, Ares and Konkurs, or direct NewRow and Rows.Add calls. It then
 * calls the detail's methods and checks the returned keys, texts and counts. Several tests change
 * a parameter partway through and assert again, so the same call is expected to answer differently
 * before and after the change, and the order of steps inside a test matters. Failures are checked
 * by exception type and by the code string Kod returns for the exception.
 */
using System;
using System.Collections;
using System.Linq;
using Telvovio.ControlsLogic.Interface;
using Telvovio.Documents;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Server;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>
	/// Detail subjektu GDetGinsesu: úlohy D1–D27.
	/// </summary>
	public class DetGinsesuTests : GEsuTest
	{
		[Fact]
		public void D1_NovySubjektSVychozimiHodnotami()
		{
			// Two organisation types are registered for subject type 20. The default type
			// organisation checked below is 21, the smaller one, not 25, which was registered
			// first.
			TypOrg(25, 20);
			TypOrg(21, 20);
			GDetGinsesu esu = new GDetGinsesu(Up);
			Assert.Equal("", esu.IxsEsu.ToString());
			// A fresh detail has an empty key and these defaults: subject type 20, state 42,
			// activity 100, organisation type 21 and NeaktObaInt 0.
			Assert.Equal(new short[] { 20, 42, 100, 21, 0 }, new short[] { esu.TypEsu, esu.Stat, esu.Aktivita, esu.TypOrganizace, esu.NeaktObaInt });
			// These three changes are all made before SetDefaults runs again, so they all bear on
			// its second result: culture 10, the user setting switched off, and no organisation
			// types left.
			Up.Configuration.DbCulture = 10;
			Up.UserSettings.Nastaveni["GDEV00N0BCYC/AktObAdrModulemInt"] = "False";
			Server.TypyOrganizace.Clear();
			esu.AlType = typeof(IGDetGinsesu);
			esu.SetDefaults();
			// After those changes, both states become 235, the organisation type falls back to 70
			// with the type list empty, and NeaktObaInt becomes 1.
			Assert.Equal(new short[] { 235, 235, 70, 1 }, new short[] { esu.Stat, esu.StatSp, esu.TypOrganizace, esu.NeaktObaInt });
		}

		[Fact]
		public void D2_D4_UlozeniANacteniDetailu()
		{
			GDetGinsesu novy = NovyEsu("Novák Jan", "25912345");
			novy.Jmeno = "Jan";
			novy.Prijmeni = "Novák";
			novy.DatNar = new DateTime(1980, 5, 1);
			novy.MiJmeno = "Johann";
			novy.TypOrganizace = 60;
			novy.Bic = "KOMBCZPP";
			GString ixs = novy.WriteGinsesuDetail();
			// Writing returns the new key but leaves IxsEsu empty on this object. Compare the
			// write with AutomatickeNacteniDetailu set further down.
			Assert.Equal("", novy.IxsEsu.ToString());

			GDetGinsesu adresa = NovyEsu("Novák Jan - doručovací");
			// Address type 2 is written as a separate subject. It counts as this subject's
			// delivery address only after EditaceVazbyAdresy links the two.
			adresa.TypAdr = 2;
			GString ixsAdresy = adresa.WriteGinsesuDetail();
			Up.Configuration.Parametry["gin_esu_poumid"] = "1";
			GDetGinsesu esu = new GDetGinsesu(Up);
			esu.ReadGinsesuDetail(ixs);
			Assert.Equal(new[] { ixs.ToString(), "Novák Jan", "25912345", "Jan", "Novák", "Johann", "KOMBCZPP", "Novák Jan, Na Výsluní 1205, 53002 Pardubice" },
				new[] { esu.IxsEsu, esu.Nazev, esu.Ico, esu.Jmeno, esu.Prijmeni, esu.MiJmeno, esu.Bic, esu.EsuTxt }.Select(s => s.ToString()));
			Assert.Equal(new DateTime(1980, 5, 1), (DateTime)esu.DatNar);
			Assert.False(esu.ExistujeDorucovaci);
			// The flag changes only after the detail is read again. The read on the next line is
			// needed for the following assertion.
			esu.EditaceVazbyAdresy(ixsAdresy, ixs, true, esu.DatZmena);
			esu.ReadGinsesuDetail(ixs);
			Assert.True(esu.ExistujeDorucovaci);

			// po zápisu se detail načte znovu podle vráceného klíče
			GDetGinsesu dalsi = NovyEsu("Družstvo Podhradí");
			dalsi.AutomatickeNacteniDetailu = true;
			// With automatic reloading on, the object takes the returned key and the EU identifier
			// it was written with.
			GString ixsDalsi = dalsi.WriteGinsesuDetailTestWs("EU-77", "https://autorita.example");
			Assert.Equal(ixsDalsi.ToString(), dalsi.IxsEsu.ToString());
			Assert.Equal("EU-77", dalsi.IdEu.ToString());
			// An empty key is refused before any lookup, with code 23400053.
			GArgumentNullException chyba = Assert.Throws<GArgumentNullException>(() => esu.ReadGinsesuDetail(""));
			Assert.Equal("23400053", Kod(chyba));
		}

		[Fact]
		public void D3_SzrUdajeSubjektu()
		{
			// Both ISZR parameters and the default agenda must be set before the subject is saved
			// for the SZR values to be stored.
			Up.Configuration.Parametry["gin_iszr_povole"] = "1";
			Up.Configuration.Parametry["gin_szr_aiseo"] = "1";
			Up.SharedLogic.IszrDefaultAgenda = "A343";
			GDetGinsesu esu = UlozenyEsu("Novák Jan", null, e => { e.Aifo = "AIFO-1"; e.AifoIseo = "ISEO-1"; });
			Assert.Equal("AIFO-1", esu.Aifo.ToString());
			// AIFO ISEO jen s licenčním certifikátem, který instalace nemá
			Assert.Equal("", esu.AifoIseo.ToString());
			Assert.Equal("", esu.FrontaIszrZadostId.ToString());
			// Switching ISZR off and reading the SZR data again clears Aifo. The parameter is
			// therefore checked at read time, not only at write time.
			Up.Configuration.Parametry["gin_iszr_povole"] = "0";
			esu.ReadSzrData(esu.IxsEsu);
			Assert.Equal("", esu.Aifo.ToString());
		}

		[Fact]
		public void D6_D7_ObalkovaAdresa()
		{
			GDetGinsesu esu = NovyEsu("Stavební bytové družstvo Podhradí");
			esu.CastObce = "Zelené Předměstí";
			esu.CisloOrientacni = "7";
			esu.GenerateSt = true;
			// The house number and orientation number join as 1205/7, and the town part follows
			// the city after a dash. St7, the state line, stays empty for the home state 42.
			Assert.Equal(new[] { "Stavební bytové družstvo Podhradí", "Na Výsluní 1205/7, Pardubice - Zelené Předměstí", "53002 Pardubice", "53002", "" },
				new[] { esu.St3, esu.St4, esu.St5, esu.St6, esu.St7 }.Select(s => s.ToString()));
			Assert.False(esu.GenerovaniObalkoveAdresyDosloKOriznuti);

			// This postcode codebook row maps 53002 to the post office Pardubice 2. It is used
			// once gin_esu_obaladr is 1.
			GGinspscDataSet.SeznamRow posta = Server.Ginspsc.NewRow();
			posta.stat = 42;
			posta.psc = "53002";
			posta.posta = "Pardubice 2";
			Server.Ginspsc.Rows.Add(posta);
			Up.Configuration.Parametry["gin_esu_obaladr"] = "1";
			esu.Prijmeni = "Nováková";
			esu.Jmeno = "Marie";
			esu.TitulPred = "Ing.";
			esu.TitulZa = "Ph.D.";
			// With the parameter on, the layout moves up one line. The name with titles goes to
			// St2, the street to St3, the city with its part to St4, and the post office name to
			// St5.
			Assert.Equal(new[] { "Ing. Marie Nováková, Ph.D.", "Na Výsluní 1205/7", "Pardubice - Zelené Předměstí", "Pardubice 2" },
				new[] { esu.St2, esu.St3, esu.St4, esu.St5 }.Select(s => s.ToString()));
			// PSČ mimo číselník: ne pošta předchozího PSČ, ale obec
			esu.Psc = "53009";
			Assert.Equal("Pardubice", esu.St5.ToString());
			esu.Psc = "53002";
			Assert.Equal("Pardubice 2", esu.St5.ToString());
			// For state 203, St7 carries the state name from Stat_String. The state is then set
			// back to 42 so the later lines use the home layout.
			esu.Stat = 203;
			esu.Stat_String = "Slovenská republika";
			Assert.Equal("Slovenská republika", esu.St7.ToString());
			esu.Stat = 42;

			esu.Jmeno = "Marie Terezie Walburga Amálie Kristýna";
			esu.Prijmeni = "Habsbursko-Lotrinská";
			// The expected St2 is exactly 50 characters and breaks inside the hyphenated surname,
			// with no titles. GenerovaniObalkoveAdresyDosloKOriznuti reports that the cut
			// happened.
			Assert.Equal("Marie Terezie Walburga Amálie Kristýna Habsbursko-", esu.St2.ToString());
			Assert.True(esu.GenerovaniObalkoveAdresyDosloKOriznuti);

			// The envelope lines are saved and read back before the document is filled, so the
			// values checked come from the stored subject.
			esu.IxsEsu = esu.WriteGinsesuDetail();
			esu.ReadGinsesuDetail(esu.IxsEsu);
			GDocumentDataSet ds = new GDocumentDataSet();
			esu.NaplnEle("esu", ds);
			// The postcode appears in the document as 530 02, with a space after three digits. The
			// fifth envelope line keeps the post office name.
			Assert.Equal("530 02", ds.Hodnoty["ssl_ob_adrm6"]);
			Assert.Equal("Pardubice 2", ds.Hodnoty["ssl_ob_adr5"]);
		}

		[Fact]
		public void D8_D9_D10_UdajeKontrolyHledani()
		{
			// Subject a carries every identifier that the lookups below search by.
			GDetGinsesu a = UlozenyEsu("Novák Jan", "25912345", e => { e.RodneCislo = "8005011234"; e.Oc = "OC-1"; e.Dic = "CZ25912345"; e.EMail = "jan@novak.example"; e.Telefon = "777111222"; e.IdDs = "abc1234"; e.IdGex = "gex777"; e.DatNar = new DateTime(1980, 5, 1); });
			// Subject b shares a's ICO but has state 203 and access level 20. The "same value on
			// another subject" checks need this duplicate.
			GDetGinsesu b = UlozenyEsu("Novák Jan ml.", "25912345", e => { e.Stat = 203; e.UrPri = 20; });
			GString txt;
			Assert.Equal("25912345", a.GetIco(a.IxsEsu).ToString());
			Assert.Equal("8005011234", a.GetRc(a.IxsEsu).ToString());
			Assert.Equal(new DateTime(1980, 5, 1), (DateTime)a.GetDatNar(a.IxsEsu));
			Assert.Equal(100, (short)a.GetAktivita(a.IxsEsu));
			// For this subject, GetIxsEko returns the subject's own key.
			Assert.Equal(a.IxsEsu.ToString(), a.GetIxsEko(a.IxsEsu).ToString());
			Assert.Equal("abc1234", a.GetIdDs(a.IxsEsu).ToString());
			Assert.Equal("gex777", a.GetIdGex(a.IxsEsu).ToString());
			GString nazev, rc, ico, oc, dic, esuTxt;
			GInt16 urPri, aktivita;
			a.ReadEsuRcIcoEsuTxt(a.IxsEsu, out nazev, out urPri, out rc, out ico, out oc, out dic, out esuTxt, out aktivita);
			Assert.Equal("OC-1", oc.ToString());

			Assert.True(a.ExistEsu(a.IxsEsu));
			// An unknown key gives false, not an exception.
			Assert.False(a.ExistEsu("0000SE999999"));
			Assert.True(a.ExistIco("25912345"));
			Assert.True(a.ExistIco("25912345", (GInt16)20));
			// a's own key is excluded, so the true result comes from b, which has the same ICO.
			Assert.True(a.ExistStejneIcoNaJinemEsu("25912345", a.IxsEsu, GString.Null, 203, false));
			// Searched from b with b excluded, the birth number and OC are found on a.
			Assert.True(b.ExistPAMStejneRcNaJinemEsu("8005011234", b.IxsEsu));
			Assert.True(b.ExistPAMStejneOcNaJinemEsu("OC-1", b.IxsEsu));
			Assert.Equal(a.IxsEsu.ToString(), b.ExistPAMStejneOcRcNaJinemEsu("R", GString.Null, "8005011234", b.IxsEsu).ToString());
			// The DIC CZ25912345 belongs to ICO 25912345. Asking with a different ICO, 25999999,
			// reports the conflict.
			Assert.True(a.ExistDicSJinymIco("25999999", "CZ25912345"));

			Assert.Equal(a.IxsEsu.ToString(), a.NajdiEsuDleMailu("jan@novak.example").ToString());
			Assert.Equal(a.IxsEsu.ToString(), a.NajdiEsuDleRC("8005011234", GString.Null, out txt).ToString());
			Assert.Equal("Novák Jan, Na Výsluní 1205, 53002 Pardubice", txt.ToString());
			Assert.Equal(a.IxsEsu.ToString(), a.NajdiEsuDleIdDs("abc1234", out txt).ToString());
			Assert.Equal(a.IxsEsu.ToString(), a.NajdiEsuDleIdGex("gex777", out txt).ToString());
			Assert.Equal(a.IxsEsu.ToString(), a.NajdiEsuDleTelefonu("777111222", ref txt).ToString());
			Assert.Equal(b.IxsEsu.ToString(), a.NajdiEsuDle("stat", new GInt16(203), GString.Null, out txt).ToString());
			int kod;
			Assert.Equal(a.IxsEsu.ToString(), a.NajdiEsuDleIcoDic("25912345", "CZ25912345", GString.Null, GString.Null, GString.Null, false, out kod, out txt).ToString());
			Assert.Equal(1, kod);
			GInt16 pocet;
			// Both a and b have ICO 25912345, so the count is 2.
			a.NajdiEsuDleIcoDicBU("25912345", GString.Null, GString.Null, GString.Null, true, out pocet);
			Assert.Equal(2, (short)pocet);
			// hledání ve skupině
			new Telvovio.Gin.Client.GGinRozdelovnikyEsu(Up).VlozSubjektDoRozdelovnikuEsu("RZD1", b.IxsEsu, GInt16.Null);
			// Restricted to group RZD1, the ICO lookup returns b, the only member, although a has
			// the same ICO.
			Assert.Equal(b.IxsEsu.ToString(), a.NajdiEsuDleICO("25912345", "RZD1", out txt).ToString());
			Assert.True(a.IsEsuGroupMember(b.IxsEsu, "RZD1"));
			// A data box owner record is matched to subjects by its dbID against id_ds.
			Assert.Equal(a.IxsEsu.ToString(), a.GetEsuDleDSInfo(new Telvovio.Support.DataMessage.tDbOwnerInfo { dbID = "abc1234" }).Single().ToString());
		}

		[Fact]
		public void D11_ZastupujiciOsoby()
		{
			GDetGinsesu esu = UlozenyEsu("Město Podhradí", "00274046", e => e.IdDs = "xyz7890");
			GDetGindesu zo = new GDetGindesu(Up);
			zo.IxsEsu = esu.IxsEsu;
			zo.Jmeno = "Petr";
			zo.Prijmeni = "Dvořák";
			zo.EMail = "petr@podhradi.example";
			zo.Telefon = "466111222";
			zo.IdVnitrAdr = "PODATELNA";
			GString ixs, lic, zastTxt = GString.Null;
			GInt16 poradi;
			// The write returns the representative's key, its lic value and its order number.
			// These three identify the person in ExistZo and in the lookups below.
			zo.WriteGindesuDetail(out ixs, out lic, out poradi);
			Assert.True(esu.ExistZo(esu.IxsEsu, lic, poradi));
			GString licM = GString.Null;
			GInt16 porM = GInt16.Null;
			// The ref arguments are filled with the found person's lic and order number. The test
			// checks the order number against the one returned by the write.
			Assert.Equal(esu.IxsEsu.ToString(), esu.NajdiZoDleMailu("petr@podhradi.example", ref licM, ref porM, ref zastTxt).ToString());
			Assert.Equal(poradi, porM);
			Assert.Equal(esu.IxsEsu.ToString(), esu.NajdiZoDleTelefonu("466111222", ref licM, ref porM, ref zastTxt).ToString());
			GInt16 porP;
			GString licP;
			Assert.True(esu.NajdiZoDlePrijmeni(esu.IxsEsu, "Dvořák", "Petr", out porP, out licP));
			Assert.Equal(esu.IxsEsu.ToString(), esu.NajdiZoDleIdVnitrAdr(esu.IxsEsu, "PODATELNA", ref licM, ref porM, ref zastTxt).ToString());
			GString txt;
			bool nalezenaZo;
			// A lookup by data box together with the internal address PODATELNA returns the
			// subject and reports that a representative matched as well.
			Assert.Equal(esu.IxsEsu.ToString(), esu.NajdiEsuDleIdDs("xyz7890", "PODATELNA", false, out txt, out nalezenaZo).ToString());
			Assert.True(nalezenaZo);
		}

		[Fact]
		public void D12_D13_D14_SeznamyPoctyOblibene()
		{
			GDetGinsesu a = UlozenyEsu("Družstvo Podhradí", "25912345");
			GDetGinsesu b = UlozenyEsu("Družstvo Záhoří", "26912345", e => e.Obec = "Chrudim");
			// A Mesto filter matches the Obec value Chrudim, which only b has.
			SeznamExternichSubjektuDataSet ds = a.SeznamExternichSubjektu(new GFilter<ColGinsesu>(ColGinsesu.Mesto, OperatorEnum.Equal, new GString("Chrudim")));
			Assert.Equal(b.IxsEsu.ToString(), ds.SeznamExternichSubjektu.Single().ixs_esu.ToString());
			// The lowercase pattern družstvo% matches both names, which start with a capital D.
			// The count is 2 because case is ignored.
			Assert.Equal(2, a.PocetExternichSubjektuVSeznamu(new GFilter<ColGinsesu>(ColGinsesu.nazev, OperatorEnum.LikeIgnoreCase, new GString("družstvo%"))));
			Assert.Throws<GArgumentNullException>(() => a.SeznamExternichSubjektu(null));

			Assert.Equal(a.IxsEsu.ToString(), a.ReadDetailRow(a.IxsEsu).ixs_esu.ToString());
			// An unknown key in ReadDetailRow throws a non-fatal exception with code 23400082.
			// ExistEsu, by contrast, returns false for the same key.
			GNonFatalException chyba = Assert.Throws<GNonFatalException>(() => a.ReadDetailRow("0000SE999999"));
			Assert.Equal("23400082", Kod(chyba));

			Assert.True(a.AddFavourite(FavouriteCriteria.Uzivatel, b.IxsEsu));
			Assert.Equal(1, a.PocetOblibenychExternichSubjektuVSeznamu(FavouriteCriteria.Uzivatel));
			// Listing with IXP1 and the reason kontrola also writes a GDPR history record on b, as
			// the next assertion checks.
			Assert.Equal(b.IxsEsu.ToString(), a.SeznamExternichSubjektu(true, "IXP1", "kontrola", true, FavouriteCriteria.Uzivatel).SeznamExternichSubjektu.Single().ixs_esu.ToString());
			Assert.Contains(a.SeznamHistorieExtSubjektu(b.IxsEsu).SeznamHistorie, h => h.zmena_esu == (short)EsuZmenaHistorie.EsuGdpr && h.ixp.ToString() == "IXP1");
			a.ClearFavourite(FavouriteCriteria.Uzivatel, b.IxsEsu);
			Assert.Equal(0, a.PocetOblibenychExternichSubjektuVSeznamu(FavouriteCriteria.Uzivatel));

			// Looked up by ICO 26912345, b is offered as a possible address of a. After linking,
			// it is listed among a's addresses.
			Assert.Equal(b.IxsEsu.ToString(), a.SeznamMozAdrExtSubjektu(a.IxsEsu, GString.Null, "26912345").SeznamMozAdr.Single().ixs_esu.ToString());
			a.EditaceVazbyAdresy(b.IxsEsu, a.IxsEsu, true, a.DatZmena);
			Assert.Equal(b.IxsEsu.ToString(), a.SeznamAdresExternichSubjektu(a.IxsEsu, GString.Null).SeznamAdres.Single().ixs_esu.ToString());
			Assert.Equal(1, (int)a.PocetAdres(a.IxsEsu));

			// Rows added directly to the server tables are enough for the counting methods and
			// GetIdExt to find them.
			var dav = Server.Intddav.NewRow();
			dav.ixs_esu = a.IxsEsu;
			Server.Intddav.Rows.Add(dav);
			var ext = Server.Ginsexu.NewRow();
			ext.ixs_esu = a.IxsEsu; ext.id_ext = "EXT-1";
			Server.Ginsexu.Rows.Add(ext);
			Assert.Equal(new[] { 1, 1 }, new int[] { a.PocetIntddav(a.IxsEsu), a.PocetGinsexu(a.IxsEsu) });
			Assert.Equal("EXT-1", a.GetIdExt(a.IxsEsu).ToString());

			Ginsteo();
			Assert.Equal("Družstvo Podhradí", a.SeznamSubjektuGinsteo("25912345").SeznamSubjektuGinsteo[0].nazev.ToString());

		}

		[Fact]
		public void D15_FiltrPodobnychSubjektu()
		{
			GDetGinsesu a = UlozenyEsu("Družstvo Podhradí", "00274046");
			// With nazev, ico, rc{1}, a legal subject (type 10) with no birth number gets only a
			// name filter and an ICO filter.
			Up.Configuration.Parametry["gin_esu_kondup"] = "nazev, ico, rc{1}";
			GDetGinsesu b = NovyEsu("Družstvo Podhradí", "274046");
			b.TypEsu = 10;
			ArrayList filtr = b.FiltrPodobnychEsu(b);
			GFilter<ColGinsesu>[] filtry = filtr.Cast<GFilter<ColGinsesu>>().ToArray();
			Assert.Equal(new[] { ColGinsesu.Nazev, ColGinsesu.IC }, filtry.Select(f => f.FilterId));
			// b's ICO 274046 is searched as 00274046, left-padded with zeros to eight digits, so
			// it matches a.
			Assert.Equal("00274046", filtry[1].OperatorValueList[0].Value.ToString());
			Assert.Equal(a.IxsEsu.ToString(), b.SeznamExternichSubjektu(filtry).SeznamExternichSubjektu.Single().ixs_esu.ToString());
			// bez rodného čísla a bez jména a příjmení v definici se podobné nehledají
			Up.Configuration.Parametry["gin_esu_kondup"] = "ico, rc{1}";
			Assert.Null(b.FiltrPodobnychEsu(b));
			// vlastní subjekt se vylučuje, %nazev% hledá bez ohledu na velikost písmen
			Up.Configuration.Parametry["gin_esu_konduo"] = "%nazev%";
			// The first filter excludes the subject's own key with NotEqual. The name filter uses
			// LikeIgnoreCase because of the %nazev% form.
			filtry = a.FiltrPodobnychEsu(a).Cast<GFilter<ColGinsesu>>().ToArray();
			Assert.Equal(new[] { OperatorEnum.NotEqual, OperatorEnum.LikeIgnoreCase }, filtry.Select(f => f.OperatorValueList[0].Operator));
			// Only a is saved, and a is excluded, so nothing is found.
			Assert.Empty(a.SeznamExternichSubjektu(filtry).SeznamExternichSubjektu);
			// jméno a příjmení hledá malými písmeny bez ohledu na velikost písmen
			Action<GDetGinsesu> osoba = e => { e.TypEsu = 20; e.Jmeno = "Jan"; e.Prijmeni = "Novák"; };
			GDetGinsesu fo = UlozenyEsu("Novák Jan", null, osoba);
			// This parameter is set only for the person search, and the searched detail gets
			// person type 20 before filtering.
			Up.Configuration.Parametry["gin_esu_konduf"] = "jmeno, prijmeni";
			GDetGinsesu hledany = NovyEsu("Novák Jan");
			osoba(hledany);
			filtry = hledany.FiltrPodobnychEsu(hledany).Cast<GFilter<ColGinsesu>>().ToArray();
			Assert.Equal(fo.IxsEsu.ToString(), hledany.SeznamExternichSubjektu(filtry).SeznamExternichSubjektu.Single().ixs_esu.ToString());
		}

		[Fact]
		public void D16_Opravneni()
		{
			// Two access levels are configured: 10 and 20.
			Up.Configuration.Parametry["gin_rad_esusa"] = "10";
			Up.Configuration.Parametry["gin_rad_esus1"] = "20";
			GDetGinsesu nenacteny = new GDetGinsesu(Up);
			// Without a loaded subject, both checks throw, with codes 23400023 and 26200001.
			Assert.Equal("23400023", Kod(Assert.Throws<GEsuClientException>(() => nenacteny.LzeOpravitSubjekt())));
			Assert.Equal("26200001", Kod(Assert.Throws<GEsuClientException>(() => nenacteny.LzeEditovatZastupnouOsobu)));
			GDetGinsesu a = UlozenyEsu("Družstvo Podhradí", null, e => e.UrPri = 10);
			GDetGinsesu b = UlozenyEsu("Družstvo Záhoří", null, e => e.UrPri = 30);
			// a, at level 10, may be corrected and b, at level 30, may not. LzeOpravitSubjekt2
			// stays false until ssl_opra_esu is ANO.
			Assert.Equal(new[] { true, false, false }, new[] { a.LzeOpravitSubjekt(), b.LzeOpravitSubjekt(), a.LzeOpravitSubjekt2(a.IxsEsu) });
			Up.Configuration.Parametry["ssl_opra_esu"] = "ANO";
			Assert.True(a.LzeOpravitSubjekt2(a.IxsEsu));
			Assert.Equal(new[] { true, false }, new[] { a.LzePridatAdresu(a.IxsEsu), a.LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(a.IxsEsu) });
			// b cannot be corrected, but its ISDS data may still be completed. a, which can be
			// corrected, gets false here.
			Assert.True(b.LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(b.IxsEsu));
			Up.Configuration.Parametry["gin_rad_esusazo"] = "10";
			Assert.Equal(new[] { true, false }, new[] { a.LzeEditovatZastupnouOsobu, b.LzeEditovatZastupnouOsobu });
			// The two configured levels are returned joined by a comma, and the smallest of them
			// is 10.
			Assert.Equal("10,20", a.UrovenPristupuUzivatele2());
			Assert.Equal(10, (short)a.GetUrovenPristupuUzivateleNejmensi());
			Up.Configuration.Parametry["gin_rad_esusv0"] = "30";
			Assert.Equal("30", a.UrovenPristupuUzivateleProCteniSubjektu());
			int esuEdit, zoEdit;
			string cte, edi, duvod;
			// a gets 0 with a non-empty reason. b gets 1, with esuEdit 0.
			Assert.Equal(0, a.PristupKDetailuEsu(a.IxsEsu, GString.Null, out esuEdit, out zoEdit, out cte, out edi, out duvod));
			Assert.NotEqual("", duvod);
			Assert.Equal(1, b.PristupKDetailuEsu(b.IxsEsu, GString.Null, out esuEdit, out zoEdit, out cte, out edi, out duvod));
			Assert.Equal(0, esuEdit);
		}

		[Fact]
		public void D17_UpravyUlozenehoSubjektu()
		{
			GDetGinsesu a = UlozenyEsu("Družstvo Podhradí", "25912345");
			GDetGinsesu b = UlozenyEsu("Družstvo Podhradí II", "25912345");
			// With no loaded subject, the envelope correction throws code 23400026.
			Assert.Equal("23400026", Kod(Assert.Throws<GEsuClientException>(() => new GDetGinsesu(Up).OpravObalkovouAdresu("1", "2", "3", "4", "5", "6", "7", "8"))));
			// After the IXP and the reason, the envelope lines start with St0. Here St0 is
			// Družstvo and St1 is Podhradí.
			a.OpravObalkovouAdresu("IXP1", "oprava", "Družstvo", "Podhradí", "", "", "", "", "", "");
			Assert.Equal("Podhradí", a.St1.ToString());
			// zastaralé přetížení posílá subjekt na první místo
			a.OpravObalkovouAdresu(b.IxsEsu, "Druhé", "", "", "", "", "", "", "");
			b.ReadGinsesuDetail(b.IxsEsu);
			Assert.Equal("Druhé", b.St0.ToString());

			// Activity 900 is written to b through a's detail, using b's change date.
			a.EditaceAktivity(b.IxsEsu, 900, b.DatZmena, "IXP1", "zrušení");
			Assert.Equal(900, (short)a.GetAktivita(b.IxsEsu));
			// Asked by ico, a is offered b as the subject to link, since they share ICO 25912345.
			Assert.Equal(b.IxsEsu.ToString(), a.GetEsuProNapojeni(a.IxsEsu, "ico", 0).ToString());
			a.Napojeni(a.IxsEsu, b.IxsEsu, GString.Null, 1, 0, 0, a.DatZmena);
			Assert.Equal(a.IxsEsu.ToString(), b.SeznamNapojExtSubjektu(b.IxsEsu).SeznamNapoj.Single().ixs_esu.ToString());
			a.Odpojeni(a.IxsEsu, 1, "IXP1", "rozdělení", a.DatZmena);
			Assert.Empty(b.SeznamNapojExtSubjektu(b.IxsEsu).SeznamNapoj);

			// bez e-mailu ho opraví server, jinak se zapíše celý detail
			a.OpravMail("info@podhradi.example");
			Assert.Equal(new[] { "info@podhradi.example", a.IxsEsu.ToString() }, new[] { a.EMail.ToString(), a.NajdiEsuDleMailu("info@podhradi.example").ToString() });
			a.OpravMail("druzstvo@podhradi.example");
			Assert.Equal(a.IxsEsu.ToString(), a.NajdiEsuDleMailu("druzstvo@podhradi.example").ToString());
			// With no loaded subject, the e-mail change throws code 23400079.
			Assert.Equal("23400079", Kod(Assert.Throws<GEsuClientException>(() => new GDetGinsesu(Up).OpravMail("x@y.example"))));
		}

		[Fact]
		public void D18_NajdiNeboZalozAdresu()
		{
			GDetGinsesu trvala = UlozenyEsu("Družstvo Podhradí", null, e => e.IdDs = "abc1234");
			DetailEsuDataSet.DetailEsuRow adresa = new DetailEsuDataSet().DetailEsu.NewRow();
			adresa.nazev = "Družstvo Podhradí - pobočka";
			adresa.typ_adr = 2;
			adresa.ulice = "Palackého";
			adresa.cpop = "12";
			adresa.obec = "Chrudim";
			adresa.id_ds = "abc1234";
			GDetGinsesu esu = new GDetGinsesu(Up);
			// A delivery address (type 2) sharing the data box is created under the permanent
			// subject and becomes its delivery address.
			GString ixs = esu.NajdiNeboZalozAdresu("IXP1", trvala.IxsEsu, adresa);
			Assert.Equal(ixs.ToString(), trvala.NajdiDorucAdresuEsu(trvala.IxsEsu).ToString());
			// A second call with the same row returns the existing key, and the address count
			// stays 1, so no duplicate is created.
			Assert.Equal(ixs.ToString(), new GDetGinsesu(Up).NajdiNeboZalozAdresu("IXP1", trvala.IxsEsu, adresa).ToString());
			Assert.Equal(1, (int)trvala.PocetAdres(trvala.IxsEsu));
			adresa.typ_adr = GInt16.Null;
			// Without an address type, the call throws instead of creating the address.
			Assert.Throws<GNullReferenceException>(() => new GDetGinsesu(Up).NajdiNeboZalozAdresu("IXP1", trvala.IxsEsu, adresa));
		}

		[Fact]
		public void D19_LogovaniDoHistorie()
		{
			GDetGinsesu esu = UlozenyEsu("Novák Jan");
			// Logging a display without a loaded subject throws code 26200002.
			Assert.Equal("26200002", Kod(Assert.Throws<GEsuClientException>(() => new GDetGinsesu(Up).LogovaniZobrazeniDetailuEsu("IXP1", "ZN1", "kontrola", "rc"))));
			esu.LogovaniZobrazeniDetailuEsu("IXP1", "ZN1", "kontrola", "rc");
			esu.LogovaniOvereniEsuVSzr("IXP2", "ZN2", "ověření");
			SeznamHistorieExtSubjektuDataSet.SeznamHistorieDataTable historie = esu.SeznamHistorieExtSubjektu(esu.IxsEsu).SeznamHistorie;
			// Code 410 records the display with its list of data (rc) and file mark ZN1. Code 510
			// records the SZR check with its reason.
			Assert.Contains(historie, h => h.zmena_esu == 410 && h.seznam_udaju.ToString() == "rc" && h.akt_znacka.ToString() == "ZN1");
			Assert.Contains(historie, h => h.zmena_esu == 510 && h.duvod_ucel.ToString() == "ověření");
		}

		[Fact]
		public void D20_Ciselniky()
		{
			// Types 30 and 31 both have legal form 121. Type 20 has form 101.
			TypOrg(30, 30, "121", "PO");
			TypOrg(31, 30, "121", "PO_REQ");
			TypOrg(20, 20, "101", "FO");
			GEsuServer.TypEsuRow t = Server.TypyEsu.NewRow();
			t.typ_esu = 30;
			t.nazev = "Právnická osoba";
			Server.TypyEsu.Rows.Add(t);
			GEsuServer.StatRow s = Server.Staty.NewRow();
			s.stat = 203;
			s.sis_aa = "SK";
			Server.Staty.Rows.Add(s);
			GDetGinsesu esu = new GDetGinsesu(Up);
			// For form 121, the candidate type 31 is kept because it has that form. Candidate 20
			// has form 101, so 30 is returned instead. The unregistered ISDS type PO_ZAK also
			// gives 30.
			Assert.Equal(new short[] { 30, 31, 30, 30, 203 }, new short[] { esu.GetTypEsuDleTypuOrg(31), esu.GetTypOrgDleKodPrFormy("121", 31), esu.GetTypOrgDleKodPrFormy("121", 20),
				esu.ISDSGetTypOrgDleIsds("PO_ZAK"), esu.GetStatDleSisAA("SK") });
			Assert.Equal(new[] { "Právnická osoba", "121", "PO_REQ" }, new[] { esu.GetTypEsuTxt(30), esu.GetKodPrFormyFormaDleTypuOrg(30), esu.ISDSGetTypEsuVIsds(31) }.Select(x => x.ToString()));
			// No organisation type belongs to subject type 40, so the result is null.
			Assert.True(esu.GetTypOrgMinDleTypEsu(40).IsNull);

			// The ARES record's legal form is what GetAresPrForma returns.
			Ares("25912345", "Družstvo Podhradí").KodPravniFormy = "121";
			string prForma;
			Assert.True(esu.GetAresPrForma("25912345", out prForma));
			Assert.Equal("121", prForma);
		}

		[Fact]
		public void D21_D22_D23_InsolvenceBicRuian()
		{
			// The insolvency record has the ICO, the name and a birth number, so all three lookups
			// below find the same status.
			Konkurs("25912345", "Novák Jan").rc = "8005011234";
			GDetGinsesu esu = UlozenyEsu("Novák Jan", "25912345");
			Assert.Equal(new[] { "Konkurs", "Konkurs", "Konkurs" }, new[] { esu.GetStavInsolvenceDleIco("25912345"), esu.GetStavInsolvenceDleRc("8005011234"),
				esu.GetStavInsolvenceDleNazvuAAdresy(GString.Null, GString.Null, "Novák Jan", GString.Null, GString.Null, GString.Null, GDate.Null) }.Select(x => x.ToString()));

			// This row gives state 42 the code CZ. In a BIC, the code is carried by positions five
			// and six.
			GEsuServer.StatRow s = Server.Staty.NewRow();
			s.stat = 42;
			s.sis_aa = "CZ";
			Server.Staty.Rows.Add(s);
			string chyba;
			// The four-letter KOMB is rejected with 0 and an error text. The eleven-character
			// KOMBCZPPXXX passes with 1 and is stored.
			Assert.Equal(0, esu.BucTestBic(esu.IxsEsu, 1, "KOMB", 42, out chyba));
			Assert.NotEqual("", chyba);
			Assert.Equal(1, esu.BucTestBic(esu.IxsEsu, 1, "KOMBCZPPXXX", 42, out chyba));
			esu.ReadEkovbicDetail(esu.IxsEsu);
			Assert.Equal("KOMBCZPPXXX", esu.Bic.ToString());

			// The address point's postcode is 530 02, with a space. The subject is still matched
			// on its street and house number.
			GEsuServer.AdresniMistoRow m = Server.AdresniMista.NewRow();
			m.kod_adm = 25021478;
			m.ulice = "Na Výsluní";
			m.cis_dom = 1205;
			m.psc = "530 02";
			Server.AdresniMista.Rows.Add(m);
			// The check returns 1 and stores the address point code, as the read on the next lines
			// shows.
			Assert.Equal(1, (int)esu.OverEsuVRuian(esu.IxsEsu, 1));
			esu.ReadGinsesuDetail(esu.IxsEsu);
			Assert.Equal("25021478", esu.KodUirAdr.ToString());
			// The second subject's street Jiná has no address point. The check over all subjects
			// then returns 1.
			UlozenyEsu("Družstvo Podhradí", null, e => e.Ulice = "Jiná");
			Assert.Equal(1, (int)esu.OverVsechnyEsuVRuian(GInt16.Null));
		}

		[Fact]
		public void D24_D25_D27_TooltipyMapyDokumenty()
		{
			GDetGinsesu esu = UlozenyEsu("Družstvo Podhradí");
			// The tooltip is empty until the subject has been updated from ARES.
			Assert.Equal("", esu.GetTooltipZmenenyEsu(esu.IxsEsu));
			Ares("25912345", "Družstvo Podhradí");
			string chyba;
			Assert.Equal(esu.IxsEsu.ToString(), esu.WriteGinsesuDleAres(esu.IxsEsu, "25912345", out chyba).ToString());
			Assert.NotEqual("", esu.GetTooltipZmenenyEsu(esu.IxsEsu));
			Assert.Equal(esu.GetTooltipZmenenyEsu(esu.IxsEsu), esu.TooltipZmenenyEsu(esu.IxsEsu));
			// For stopped processing, the tooltip text is the message code prefixed with #.
			Assert.Equal("#23420035", esu.GetTooltipEsuZastavenoZpracovaniUdaju(esu.IxsEsu));

			// The address is joined as street, house number/orientation number, comma, city, then
			// percent-encoded as UTF-8. ý becomes %C3%BD, í becomes %C3%AD, / becomes %2F and the
			// comma becomes %2C.
			Assert.Equal("http://mapy.cz/?st=search&fr=Na%20V%C3%BDslun%C3%AD%201205%2F7%2C%20Pardubice",
				GDetGinsesu.AdresaUrlProMapyCz("Na Výsluní", "1205", "7", GString.Null, "Pardubice"));
			// Without a street, the city name stands before the house number: Lhota 12, Lhota.
			Assert.Equal("http://mapy.cz/?st=search&fr=Lhota%2012%2C%20Lhota", GDetGinsesu.AdresaUrlProMapyCz(GString.Null, "12", GString.Null, GString.Null, "Lhota"));

			GEsuServer.DokumentRow d = Server.Dokumenty.NewRow();
			d.ixp = "IXP1";
			d.typ_dokumentu = "Žádost";
			d.typ_ag = 3;
			Server.Dokumenty.Rows.Add(d);
			GString ixsTyp, typDok, znacka;
			GInt16 typAg;
			// The document row is found by its IXP, and its document type is returned through an
			// out argument.
			Assert.True(esu.GetPidTypDokAgenda("IXP1", out ixsTyp, out typDok, out typAg, out znacka));
			Assert.Equal("Žádost", typDok.ToString());
		}

		[Fact]
		public void D26_DatumAktualizaceZeSzr()
		{
			Up.Configuration.Parametry["gin_iszr_povole"] = "1";
			Up.SharedLogic.IszrDefaultAgenda = "A343";
			GDetGinsesu esu = UlozenyEsu("Novák Jan", "25912345", e => e.Aifo = "AIFO-1");
			// Saving with Aifo while ISZR is on gives an AIFO update date for agenda A343.
			Assert.False(esu.GetDatAktAifo(esu.IxsEsu, "A343").IsNull);
			bool sledovani;
			// Before any ROS update there is no date, and the subject is not reported as watched.
			// A null ICO gives null too.
			Assert.True(esu.GetSzrDatAktIcoNeboZudRos(esu.IxsEsu, "25912345", out sledovani).IsNull);
			Assert.False(sledovani);
			Assert.True(esu.GetSzrDatAktIco(GString.Null).IsNull);
			// Organisation 25912345 is added to the ISZR register before the update, so the update
			// has a record to take.
			Server.Iszr.Organizace.Add(new Telvovio.Iszr.GRosOrganizace { Ico = 25912345, Nazev = "Družstvo Podhradí" });
			new GEsuRos(Up).Aktualizuj1EsuDleIco(esu.IxsEsu, "25912345", null, GString.Null);
			Assert.False(esu.GetSzrDatAktIco("25912345", esu.IxsEsu).IsNull);
			Assert.False(esu.GetSzrDatAktIcoNeboZudRos(esu.IxsEsu, "25912345", out sledovani).IsNull);
			Assert.True(sledovani);
			esu.ReadGinsesuDetail(esu.IxsEsu);
			// After the update, the name comes from the register and the verification degree is
			// 100.
			Assert.Equal(new[] { "Družstvo Podhradí", "100" }, new[] { esu.Nazev.ToString(), esu.StupenVerifikace.ToString() });
		}
	}
}
