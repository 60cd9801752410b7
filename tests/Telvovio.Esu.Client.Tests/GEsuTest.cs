/*
 * Shared fixture for the client tests. Each test-class instance builds its own in-memory
 * GEsuServer and a GUserProcess wired to it, so client objects created with Up read and write that
 * server's tables. The protected helpers seed the server's registry tables before a test calls
 * client code: data boxes, ARES, ÚPVS, VERA, ISIR, GINSTEO, ISZR and organisation types. Helpers
 * that return the new row or object let the caller fill in more fields. Kod and Text adapt
 * exception messages and string input for assertions.
 */
using System;
using System.IO;
using System.Text;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Server;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Interface;
using Telvovio.Iszr;
using Telvovio.Support.DataMessage;
using Xunit;

// Proces uživatele je jeden (GUserProcess.Current), testy proto běží po jednom.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>
	/// Společná příprava: server a proces uživatele zapojené jako u volajícího klienta, a záznamy, které volající vkládá do registrů.
	/// </summary>
	public abstract class GEsuTest
	{
		/// <summary>
		/// Created per instance, and xUnit builds a new test-class instance for every test, so each
		/// test starts with empty tables, configuration and history.
		/// </summary>
		protected readonly GEsuServer Server = new GEsuServer();
		protected readonly GUserProcess Up;

		protected GEsuTest()
		{
			// Up must be built on Server and not on another instance, otherwise the seeded rows
			// would be invisible to the client classes under test.
			Up = new GUserProcess(Server);
			// Tests depend on this value: G1 expects SetDefaultsKey to replace any Lic with it,
			// and many tests pass it as the licence part of a representative's key.
			Up.SessionInfo.LicAdr = "MESTO01";
		}

		/// <summary>Neuložený subjekt typu 30 s adresou</summary>
		protected GDetGinsesu NovyEsu(string nazev, string ico = null)
		{
			// Only the name and the optional IČO vary. The type and the address fields are fixed,
			// so subjects created here differ only in those two values.
			return new GDetGinsesu(Up) { TypEsu = 30, Nazev = nazev, Ico = ico, Ulice = "Na Výsluní", CisloPopisne = "1205", Obec = "Pardubice", Psc = "53002" };
		}

		/// <summary>Uložený subjekt, znovu načtený ze serveru</summary>
		protected GDetGinsesu UlozenyEsu(string nazev, string ico = null, Action<GDetGinsesu> doplnit = null)
		{
			// The callback runs before the flag is set and before the write, so anything it sets
			// is part of the stored record. D43 uses it to save a verification level.
			GDetGinsesu esu = NovyEsu(nazev, ico);
			if (doplnit != null)
				doplnit(esu);
			esu.AutomatickeNacteniDetailu = true;
			esu.WriteGinsesuDetail();
			return esu;
		}

		/// <summary>
		/// Adds one mapping row of organisation type, subject type, legal-form code and ISDS box
		/// type. Lookups such as GetTypOrgDlePrFormy and the ISDS box-type mapping in IsdsTests are
		/// expected to read these rows, so each test seeds only the types it needs.
		/// </summary>
		protected void TypOrg(short typOrg, short typEsu, string prForma = "", string isds = "")
		{
			GEsuServer.TypOrganizaceRow r = Server.TypyOrganizace.NewRow();
			r.typ_org = typOrg; r.typ_esu = typEsu; r.kod_pr_formy = prForma; r.typ_isds = isds;
			Server.TypyOrganizace.Rows.Add(r);
		}

		/// <summary>Datová schránka v ISDS (stav null = aktivní)</summary>
		protected GIsdsSchranka Schranka(string id, string ico, string firma, int? stav = null, tDbType typ = tDbType.PO)
		{
			// Every box gets the same address fields. D42 expects the subject's house and
			// orientation numbers to come from adNumberInMunicipality and adNumberInStreet.
			GIsdsSchranka s = new GIsdsSchranka { dbID = id, dbType = typ, ic = ico, firmName = firma, dbState = stav, adCity = "Pardubice", adDistrict = "Zelené Předměstí",
				adStreet = "Na Výsluní", adNumberInMunicipality = "1205", adNumberInStreet = "3", adZipCode = "530 02" };
			// G7 and D47 add sub-boxes, and D41 adds periods, to the returned object after this
			// call, and they expect later searches to see them.
			Server.Isds.Schranky.Add(s);
			return s;
		}

		/// <summary>Ekonomický subjekt v ARES (služba 1 nebo 2); další údaje doplní volající</summary>
		protected EsuEkonomickySubjektDataSet.EkonomickySubjektRow Ares(string ico, string nazev, short sluzba = 1)
		{
			// TypSluzby defaults to 1 and only IČO, name and municipality are set. The caller gets
			// the row back to add anything else.
			EsuEkonomickySubjektDataSet.EkonomickySubjektRow r = Server.Ares.EkonomickySubjekt.NewRow();
			r.TypSluzby = sluzba; r.ICO = ico; r.Nazev = nazev; r.NazevObce = "Pardubice";
			Server.Ares.EkonomickySubjekt.Rows.Add(r);
			return r;
		}

		/// <summary>Slovenský subjekt v ÚPVS</summary>
		protected void Upvs(string uri, string ico, string nazev, string obec, bool pravnicka, bool aktivni)
		{
			// Both flags are required, so each ÚPVS row states explicitly whether it is a legal
			// person and whether its box is active.
			GUpvsSubjektRow r = Server.Upvs.NewRow();
			r.uri = uri; r.ico = ico; r.nazev = nazev; r.obec = obec; r.pravnicka_osoba = pravnicka; r.aktivni_schranka = aktivni;
			Server.Upvs.Rows.Add(r);
		}

		protected GVeraOrganizaceRow VeraOrganizace(string nazev, string ico, string obec)
		{
			// Only name, company ID and city are set, and the row is returned so the caller can
			// fill other columns.
			GVeraOrganizaceRow r = Server.VeraOrganizace.NewRow();
			r.name = nazev; r.company_id = ico; r.city = obec;
			Server.VeraOrganizace.Rows.Add(r);
			return r;
		}

		protected void VeraObyvatel(string jmeno, string prijmeni, DateTime narozen, string obec = null)
		{
			// obec may stay null, so a resident row can have no city.
			GVeraObyvatelRow r = Server.VeraObyvatele.NewRow();
			r.firstname = jmeno; r.lastname = prijmeni; r.birthday = narozen; r.city = obec;
			Server.VeraObyvatele.Rows.Add(r);
		}

		/// <summary>Konkurs v insolvenčním rejstříku ISIR</summary>
		protected InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniRow Konkurs(string ico, string nazev)
		{
			InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniRow r = Server.Isir.SeznamInsolvencnichRizeni.NewRow();
			// The proceeding kind and its text are fixed, so rows added here differ only in IČO
			// and name.
			r.ico = ico; r.nazev = nazev; r.druh_stav_rizeni = 3; r.druh_stav_r_txt = "Konkurs";
			Server.Isir.SeznamInsolvencnichRizeni.Rows.Add(r);
			return r;
		}

		/// <summary>Subjekt 25912345 v místním registru GINSTEO</summary>
		protected void Ginsteo()
		{
			SeznamSubjektuGinsteoDataSet.SeznamSubjektuGinsteoRow g = Server.Ginsteo.NewRow();
			// The name parts are set to empty strings rather than left unset. This gives the
			// single GINSTEO row a complete set of name columns with a fixed key.
			g.klic = "25912345"; g.nazev = "Družstvo Podhradí"; g.prijmeni = ""; g.jmeno = ""; g.titulp = ""; g.titulz = "";
			g.nvkp = "Husova 1205/12"; g.ncasto = "Zelené Předměstí"; g.nobec = "Pardubice"; g.psc = "53002";
			Server.Ginsteo.Rows.Add(g);
		}

		/// <summary>ISZR: adresy RÚIAN 1001 (Praha) a 1002 (Brno), osoba AIFO1 v ROB, organizace 12345678 v ROS</summary>
		protected void NaplnIszr()
		{
			// The person's residence code points at the first address and the delivery code at the
			// second, while the organisation points at the first. This lets tests check both
			// lookups from one seed.
			Server.Iszr.Adresy.Add(new GRuianAdresa { Kod = 1001, ObecKod = 554782, Obec = "Praha", CastObce = "Nové Město", Ulice = "Vodičkova", CisloDomovni = 700, CisloOrientacni = 12, Psc = 11000 });
			Server.Iszr.Adresy.Add(new GRuianAdresa { Kod = 1002, ObecKod = 582786, Obec = "Brno", CastObce = "Veveří", Ulice = "Údolní", CisloDomovni = 53, CisloOrientacni = 5, Psc = 60200 });
			GRobOsoba osoba = new GRobOsoba { Aifo = "AIFO1", Jmeno = "Jan", Prijmeni = "Novák", DatumNarozeni = new DateTime(1980, 5, 17), AdresniMistoKod = 1001, DorucAdresaKod = 1002, IdDs = "abc1234" };
			osoba.Doklady.Add(new GRobDoklad { Druh = "ID", Cislo = "123456789" });
			Server.Iszr.Osoby.Add(osoba);
			Server.Iszr.Organizace.Add(new GRosOrganizace { Ico = 12345678, Nazev = "Stavby Jan Novák s.r.o.", PravniForma = 112, AdresniMistoKod = 1001, IdDs = "xyz9876" });
		}

		/// <summary>Kód chyby ze zprávy výjimky ("kód: #text ...")</summary>
		protected static string Kod(Exception e)
		{
			// Takes the text before the first colon, so "23400076: ..." yields "23400076". A
			// message with no colon is returned whole.
			return e.Message.Split(':')[0];
		}

		protected static MemoryStream Text(string text)
		{
			// Encoding.GetBytes adds no byte-order mark, and the new stream is positioned at 0, so
			// readers see exactly the given text from its start.
			return new MemoryStream(Encoding.UTF8.GetBytes(text));
		}
	}
}
