/*
 * Tests for the ROB (GEsuRob) and ROS (GEsuRos) client classes. Each test builds the client over
 * Up and seeds server collections or configuration parameters. It then calls the client and
 * re-reads a GDetGinsesu to check what the call stored or returned. xUnit creates a new instance
 * for every test, so the constructor's seeding runs again before each one and no test sees another
 * test's changes to these settings.
 */
using System;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Server;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Iszr;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRos.Interface;
using Telvovio.SzrRuian.Interface;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>
	/// Vazby subjektu na základní registry: GEsuRob (R1–R8) a GEsuRos (O1–O6).
	/// </summary>
	public class EsuRobRosTests : GEsuTest
	{
		/// <summary>
		/// Runs before every test: seeds ISZR data, maps legal form 112 to organisation type 30 and
		/// sets the default agenda that most calls below pass explicitly as "A343".
		/// </summary>
		public EsuRobRosTests()
		{
			NaplnIszr();
			// O1 asserts this mapping in both directions (112 → 30 and 30 → 112). O3 creates its
			// subject with type 30 and expects that type to be stored.
			Server.TypOrgDlePravniFormy[112] = 30;
			// R6 later adds an Agendy row for this same code; only then does
			// MaDefaultAgendaPristupDoRob become true.
			Up.SharedLogic.IszrDefaultAgenda = "A343";
		}

		[Fact]
		public void R1_R2_VazbyNaAifoAAktualizaceZRob()
		{
			GEsuRob rob = new GEsuRob(Up);
			GDetGinsesu esu = UlozenyEsu("Novák Jan");
			rob.UlozAifo(esu.IxsEsu, "AIFO1", new DateTime(2024, 1, 2), "A343", 0, GString.Null, GString.Null, GString.Null, GString.Null, GString.Null);
			rob.UlozAifoIseo(esu.IxsEsu, "ISEO1", "OVM1", 7, "A343", "CR1", "REF1", "kontrola", GString.Null, GString.Null, GString.Null);
			rob.UlozAifoIsc(esu.IxsEsu, "ISC1", "OVM1", 7, "A343", "CR1", "REF1", "kontrola", GString.Null, GString.Null, GString.Null);
			GInt16 nahradni;
			// The ISEO, ISC and plain AIFO getters are checked together against what the three
			// Uloz calls stored; the out flag of GetAifoIseo is not examined.
			Assert.Equal(new[] { "AIFO1", "ISEO1", "ISC1" }, new[] { rob.GetAifo(esu.IxsEsu, "A343"), rob.GetAifoIseo(esu.IxsEsu, "OVM1", 7, "A343", out nahradni), rob.GetAifoIsc(esu.IxsEsu, "OVM1", 7, "A343") }.Select(a => a.ToString()));
			Assert.Equal(new DateTime(2024, 1, 2), (DateTime)rob.GetDatAktVazby(esu.IxsEsu, "AIFO1"));
			// This is true here and false after AktualizujEsuDleAifo, so the update changes the
			// state this call checks.
			Assert.True(rob.ExistujeDorucANeexistujeZalozeneEsuDoruc("AIFO1"));

			// The update is expected to return an empty collection. The subject must be re-read
			// afterwards, because the update writes to storage, not to this in-memory object.
			Assert.Empty(rob.AktualizujEsuDleAifo("AIFO1", null));
			esu.ReadGinsesuDetail(esu.IxsEsu);
			Assert.Equal(new[] { "Jan", "Novák", "Vodičkova", "700", "12", "100" }, new object[] { esu.Jmeno, esu.Prijmeni, esu.Ulice, esu.CisloPopisne, esu.CisloOrientacni, esu.StupenVerifikace }.Select(a => a.ToString()));
			Assert.False(rob.ExistujeDorucANeexistujeZalozeneEsuDoruc("AIFO1"));
			// After deactivation the AIFO getter for the same agenda yields null or empty.
			rob.ZneaktivniAifo(esu.IxsEsu, "AIFO1", "A343", GInt32.Null);
			Assert.True(rob.GetAifo(esu.IxsEsu, "A343").IsNullOrEmpty);
		}

		[Fact]
		public void R3_R5_OvereniVRobAFrontaIszr()
		{
			GEsuRob rob = new GEsuRob(Up);
			GDetGinsesu esu = UlozenyEsu("Novák");
			esu.Aifo = "AIFO1";
			GBoolean pokus = false;
			// On success the subject's own IxsEsu comes back and the ref flag is set to true.
			Assert.Equal(esu.IxsEsu.ToString(), rob.ZaktualizujEsuDleRob("kontrola", "CR1", esu, ref pokus).ToString());
			Assert.True(pokus);
			esu.ReadGinsesuDetail(esu.IxsEsu);
			Assert.Equal("Jan", esu.Jmeno.ToString());
			esu.Aifo = "AIFO9";
			// An AIFO that does not match the seeded ROB data makes the call throw a GException
			// with this code instead of updating.
			Assert.Equal("23400101", Kod(Assert.Throws<GException>(() => rob.ZaktualizujEsuDleRob("kontrola", "CR1", esu, ref pokus))));

			// A queue request row is tied to the subject through doss_id. Once gin_iszr_povole is
			// "1", ReadSzrData reports the request id Z1.
			GSzrsascDataSet.SzrsascRow pozadavek = Server.Iszr.Fronta.NewRow();
			pozadavek.iszr_zadost_id = "Z1";
			pozadavek.typ_pozadavku = 10;
			pozadavek.doss_id = esu.IxsEsu;
			pozadavek.agenda = "A343";
			pozadavek.status = "E05";
			Server.Iszr.Fronta.Rows.Add(pozadavek);
			Up.Configuration.Parametry["gin_iszr_povole"] = "1";
			esu.ReadSzrData(esu.IxsEsu);
			Assert.Equal("Z1", esu.FrontaIszrZadostId.ToString());
			// After removal, a fresh ReadSzrData reports an empty request id, not Z1.
			rob.OdstranitZFronty(esu.IxsEsu, "Z1");
			esu.ReadSzrData(esu.IxsEsu);
			Assert.Equal("", esu.FrontaIszrZadostId.ToString());
		}

		[Fact]
		public void R4_PrihlaseniKeZmenam()
		{
			GEsuRob rob = new GEsuRob(Up);
			// Both subscriptions share agenda, OVM and AIS 7, so the totals below count 2.
			Server.Iszr.Prihlaseni.Add(new GIszrPrihlaseni { Typ = "ORG", Aifo = "AIFO1", IxsEsu = "ESU1", Agenda = "A343", Ovm = "OVM1", Ais = 7, Aktivita = 1 });
			Server.Iszr.Prihlaseni.Add(new GIszrPrihlaseni { Typ = "ORG", Aifo = "AIFO2", IxsEsu = "ESU2", Agenda = "A343", Ovm = "OVM1", Ais = 7, Aktivita = 1 });
			// Filtering by AIFO leaves one row, whose doss_id is the IxsEsu given in the first
			// subscription.
			Assert.Equal("ESU1", rob.SeznamPrihlasenychKeZmenam(false, GString.Null, new GFilter<ColSzrvrob>(ColSzrvrob.Aifo, OperatorEnum.Equal, new GString("AIFO1"))).Rows.Single().doss_id.ToString());
			Assert.Equal(2, (int)rob.PocetPrihlasenychKeZmenam());
			Assert.Equal(2, (int)rob.PocetRobPrihlasenychKeZmenam("A343", 7));
			// After NastavAktivituSzrsakt, no subscription matches SledovatDoIdpav = 1, yet
			// SeznamSledovaniZmen still lists both entries.
			rob.NastavAktivituSzrsakt(1, "OVM1", 7, "A343", 0);
			Assert.Equal(0, rob.PocetPrihlasenychKeZmenam(new GFilter<ColSzrvrob>(ColSzrvrob.SledovatDoIdpav, OperatorEnum.Equal, new GInt16(1))).BaseValue);
			Assert.Equal(2, rob.SeznamSledovaniZmen().Count);
		}

		[Fact]
		public void R6_R7_R8_AdresySzrInfoServer()
		{
			GEsuRob rob = new GEsuRob(Up);
			GString ulice = GString.Null, cast = GString.Null, cor = GString.Null, cpop = GString.Null, obec = GString.Null, psc = GString.Null;
			// Worked parse: in "700/12" the part before the slash becomes cpop and the part after
			// becomes cor; the PSČ "110 00" loses its space and becomes "11000".
			Assert.True(rob.RozeberJednoradkovyTvarAdresy("Vodičkova 700/12, Nové Město, 110 00 Praha", ref ulice, ref cast, ref cor, ref cpop, ref obec, ref psc));
			Assert.Equal(new[] { "Vodičkova", "Nové Město", "12", "700", "Praha", "11000" }, new[] { ulice, cast, cor, cpop, obec, psc }.Select(a => a.ToString()));
			GSzrsadrDsDataSet.SeznamRow adresa = new GSzrsadrDsDataSet().Seznam.NewRow();
			adresa.obec_nazev = "Brno";
			adresa.ulice_nazev = "Údolní";
			adresa.cislo_domovni = 53;
			adresa.cislo_orientacni = 5;
			adresa.posta_kod = 60200;
			// The values set in the address row overwrite the ref fields; cast and cor are not
			// asserted after this call.
			rob.AktualizujAdresuDoPolozek(adresa, ref obec, ref ulice, ref cast, ref cor, ref cpop, ref psc);
			Assert.Equal(new[] { "Brno", "Údolní", "53", "60200" }, new[] { obec, ulice, cpop, psc }.Select(a => a.ToString()));
			Assert.Equal("Praha, Rakousko", rob.GetMistoSvetCr("Rakousko", GInt16.Null, 554782));

			// With gin_iszr_povole unset and no agenda row, the info text is empty and
			// default-agenda access is false.
			Assert.Equal("", rob.GetSzrInfo());
			Assert.False(rob.MaDefaultAgendaPristupDoRob());
			Up.Configuration.Parametry["gin_iszr_povole"] = "1";
			GIszrDataset.IszrAgendyRow agenda = Up.SharedLogic.Agendy.NewRow();
			agenda.agenda = "A343";
			agenda.s_prist_rob = 20;
			Up.SharedLogic.Agendy.Rows.Add(agenda);
			Assert.True(rob.MaDefaultAgendaPristupDoRob());
			// The access level comes from s_prist_rob of the agenda row just added.
			Assert.Equal(20, (short)rob.GetUrPriDleAgendy("A343"));
			Assert.StartsWith("SZR egon20241127 agenda: A343", rob.GetSzrInfo());

			// Registering a script makes JeNactenDBScript return 1 for its name, and
			// MaxRevizeModulu report its revision for phase ESU.
			Server.DbSkripty.Add(new GEsuServer.GDbSkript { Nazev = "RUIAN-2283", Faze = "ESU", Revize = "0012" });
			Assert.Equal(1, rob.JeNactenDBScript("RUIAN-2283"));
			Assert.Equal("0012", rob.MaxRevizeModulu("ESU").ToString());
			Assert.False(rob.GetDatAkt().IsNull);
		}

		[Fact]
		public void O1_O2_O6_ZadostiACiselnikyRos()
		{
			GEsuRos ros = new GEsuRos(Up);
			// The agenda request id is stored under the first argument and read back by that same
			// key.
			ros.UlozAgendaZadostId("ESU1", "12345678", "A343", 7, "AZ1", "IZ1", GString.Null);
			Assert.Equal("AZ1", ros.GetAgendaZadostId("ESU1").ToString());
			GRosDataSet ds = new GRosDataSet();
			GRosDataSet.SzrsoagRow ovm = ds.Szrsoag.NewRow();
			ovm.kod_ovm = "OVM1";
			ds.Szrsoag.Rows.Add(ovm);
			// The returned index is the row position of the matching kod_ovm; here it is the only
			// row, index 0.
			Assert.Equal(0, ros.RadekSrzsoagDleKodOvm(ds, "OVM1"));
			// Given IČO and type 30, the legal form 112 from the constructor mapping is returned.
			Assert.Equal(112, (int)ros.ExistujeSzrsosoSTypemOrganizace(12345678, 30));
			Assert.Equal(12345678, (int)ros.ExistujeSzrsosaASzrsrobAktivni(12345678, "Jan", "Novák"));
			Assert.Equal(new short[] { 112, 30 }, new short[] { ros.GetKodPrFormyDleTypOrg(30), ros.GetTypOrgDleKodPrFormy(112) });
			Assert.Equal("právnická osoba", ros.GetTypDatSchrTxt(20).ToString());
			Assert.False(ros.GetDatAkt().IsNull);
		}

		[Fact]
		public void O3_O4_O5_AktualizaceZRos()
		{
			GEsuRos ros = new GEsuRos(Up);
			// The subject created from ROS data is found by IČO, and its name, data box, type and
			// street come from the seeded ROS record.
			ros.ZalozitEsuDleIco("12345678", null, "A343", 30);
			GDetGinsesu esu = new GDetGinsesu(Up);
			GString txt;
			esu.ReadGinsesuDetail(esu.NajdiEsuDleICO("12345678", GString.Null, out txt));
			Assert.Equal(new[] { "Stavby Jan Novák s.r.o.", "xyz9876", "30", "Vodičkova" }, new object[] { esu.Nazev, esu.IdDs, esu.TypOrganizace, esu.Ulice }.Select(a => a.ToString()));

			// Shortening the stored name creates a difference from ROS; the following update call
			// is still expected to return an empty collection.
			esu.Nazev = "Stavby";
			esu.WriteGinsesuDetail();
			Assert.Empty(ros.AktualizujEsuDleIco("12345678", null));
			GBoolean pokus = false;
			// ZaktualizujEsuDleRos restores the ROS name, returns the subject's IxsEsu and sets
			// the flag.
			Assert.Equal(esu.IxsEsu.ToString(), ros.ZaktualizujEsuDleRos("kontrola", "CR1", esu, ref pokus).ToString());
			Assert.True(pokus);
			esu.ReadGinsesuDetail(esu.IxsEsu);
			Assert.Equal("Stavby Jan Novák s.r.o.", esu.Nazev.ToString());
			esu.Ico = "87654321";
			// An IČO that does not match the seeded ROS data throws with this code.
			Assert.Equal("23400102", Kod(Assert.Throws<GException>(() => ros.ZaktualizujEsuDleRos("kontrola", "CR1", esu, ref pokus))));

			// The role-specific list wins over the agenda list, an empty role falls back to the
			// agenda list, and with no agenda entry the gin_iszr_rosud parameter supplies the
			// list.
			Server.RosUdajeDleAgendy["A343"] = "nazev,adresa,id_ds";
			Server.RosUdajeDleRole["CR1"] = "nazev,adresa";
			string udaje;
			ros.NactiSeznamUdaju("A343", "CR1", out udaje);
			Assert.Equal("nazev,adresa", udaje);
			ros.NactiSeznamUdaju("A343", "", out udaje);
			Assert.Equal("nazev,adresa,id_ds", udaje);
			Server.RosUdajeDleAgendy.Clear();
			Up.Configuration.Parametry["gin_iszr_rosud"] = "nazev";
			ros.NactiSeznamUdaju("A343", "", out udaje);
			Assert.Equal("nazev", udaje);
		}
	}
}
