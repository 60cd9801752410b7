/*
 * Tests GReaderGinsesuPol, which lists subjects together with their representative persons,
 * against the shared in-memory Server tables. The Subjekt and Zo helpers seed subject rows and
 * representative rows. Each test then sets configuration parameters, builds a reader and checks
 * its output. The tests cover filtered and fast-filtered reading, selection through SetValidData,
 * anonymization of rows the user may not view, the insolvency and ISZR columns, and the row limit
 * with its single placeholder row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.ControlsLogic.Interface;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Xunit;

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>
	/// Seznam subjektů se zastupujícími osobami (GReaderGinsesuPol).
	/// </summary>
	public class ReaderGinsesuPolTests : GEsuTest
	{
		/// <summary>Čtení s ověřením, jak ho dělá SetValidData (anonymizace, insolvence, ISZR)</summary>
		private class GReaderOvereni : GReaderGinsesuPol
		{
			public GReaderOvereni(GUserProcess up) : base(up) { }
			/// <summary>
			/// Calls ReadDbDataFiltered with true and returns its DTO list directly, so the test
			/// can check the verification columns rather than a DataTable.
			/// </summary>
			public IList<GGinsesuPolDto> Cti(params GFilter<FilterGinsesuPol>[] filtry) { return ReadDbDataFiltered(true, filtry); }
		}

		/// <summary>
		/// Adds an active subject row (aktivita 100); stupen_ver defaults to 0, which matches no
		/// StupneOvereni row unless a test adds one.
		/// </summary>
		private void Subjekt(string ixs, string nazev, string ico, short typEsu, short urPri, short stupenVer = 0)
		{
			var s = Server.Subjekty.NewRow();
			s.ixs_esu = ixs;
			s.nazev = nazev;
			s.ico = ico;
			s.typ_esu = typEsu;
			s.ur_pri = urPri;
			s.stupen_ver = stupenVer;
			s.aktivita = 100;
			Server.Subjekty.Rows.Add(s);
		}

		/// <summary>
		/// Adds an active representative row under the fixed lic "MESTO01", which is the value
		/// later passed to SetValidData.
		/// </summary>
		private void Zo(string ixs, short poradi, string text)
		{
			var z = Server.ZastupneOsoby.NewRow();
			z.ixs_esu = ixs;
			z.lic = "MESTO01";
			z.poradi = poradi;
			z.zast_txt = text;
			z.aktivita = 100;
			Server.ZastupneOsoby.Rows.Add(z);
		}

		[Fact]
		public void RD1_FiltrovaneCteniVraciUlozeneRadky()
		{
			Server.Configuration.Parametry["gin_esu_lsezn"] = "1";
			Server.Configuration.Parametry["gin_rad_esusap"] = "1";
			Subjekt("ESU000000001", "Alfa s.r.o.", "25596641", 20, 1);
			Subjekt("ESU000000002", "Beta a.s.", "27082440", 20, 1);
			Zo("ESU000000001", 1, "Jan Novák");
			Zo("ESU000000001", 2, "Eva Malá");
			// ixp je dokument, pro který se seznam čte, ne sloupec řádků
			GReaderGinsesuPol reader = new GReaderGinsesuPol(Up) { Ixp = "PID1", FilterIxp = new GBaseFilter<GString>("PID1") };

			// Filtering by ico returns one row per representative, in poradi order 1 then 2, and
			// each row carries the subject's nazev.
			DataTable alfa = reader.ReadData(new GFilter<FilterGinsesuPol>(FilterGinsesuPol.ico, (GString)"25596641"));
			Assert.Equal(new[] { "Jan Novák", "Eva Malá" }, alfa.Rows.Cast<DataRow>().Select(r => (string)r["zast_txt"]));
			Assert.All(alfa.Rows.Cast<DataRow>(), r => Assert.Equal("Alfa s.r.o.", r["nazev"]));

			// The cast to the generic request type gives access to FastFilter; "Beta" matches only
			// the second subject, which has no representatives, so exactly one row comes back.
			var rq = (GAppLogicDataRequest<GFilter<FilterGinsesuPol>>)reader.CreateRequest();
			rq.FastFilter = "Beta";
			Assert.Equal("ESU000000002", (string)reader.ReadData(rq).Data.Single().ixs_esu);

			// Selects the representative with poradi 2 of the first subject. Together with the two
			// Alfa rows and the one Beta row read above, this makes the four GDPR history entries
			// for PID1.
			Assert.True(reader.SetValidData("ESU000000001", "MESTO01", 2));
			Assert.Equal("Eva Malá", (string)reader.ZastTxt);
			Assert.Equal(2, (short)reader.NumZast);
			// každý zobrazený řádek je v historii jako nahlédnutí (GDPR)
			Assert.Equal(4, Server.Historie.Count(h => h.zmena_esu == (short)EsuZmenaHistorie.EsuGdpr && h.ixp == "PID1"));
		}

		[Fact]
		public void RD1_RadekBezPravaProhlizeniJeAnonymizovan()
		{
			// With the list "1,2", Gama (ur_pri 2) reads in full, while Delta (ur_pri 5) is
			// anonymized, as the asserts below expect.
			Server.Configuration.Parametry["gin_rad_esusap"] = "1,2";
			Subjekt("ESU000000003", "Gama", "11111111", 10, 2);
			Subjekt("ESU000000004", "Delta", "22222222", 10, 5);
			Server.Subjekty.Last().mail = "delta@example.cz";
			Server.Subjekty.Last().jmeno = "Jan";
			GReaderGinsesuPol reader = new GReaderGinsesuPol(Up);

			Assert.True(reader.SetValidData("ESU000000004", GString.Null, GInt16.Null));
			Assert.True((bool)reader.Anonymizovano);
			// Anonymization clears the descriptive fields but keeps IxsEsu, so the row still
			// identifies its subject.
			Assert.True(reader.Nazev.IsNull && reader.Ico.IsNull && reader.TypEsu.IsNull && reader.Mail.IsNull && reader.Jmeno.IsNull);
			Assert.Equal("ESU000000004", (string)reader.IxsEsu);

			Assert.True(reader.SetValidData("ESU000000003", GString.Null, GInt16.Null));
			Assert.False((bool)reader.Anonymizovano);
			Assert.Equal("Gama", (string)reader.Nazev);
		}

		[Fact]
		public void RD1_InsolvenceAStavIszrKazdehoRadku()
		{
			// Each entry is a name=value pair, split on '=' into the parameter name and its value.
			foreach (var p in new[] { "gin_rad_esusap=1", "gin_esu_inzobr=1", "gin_rad_isirvar=3", "gin_esu_iszrvar=ano" })
				Server.Configuration.Parametry[p.Split('=')[0]] = p.Split('=')[1];
			// stupen_ver 55 matches the StupneOvereni row added below, so only Firma A gets ISZR
			// text; Firma B keeps 0 and gets none.
			Subjekt("ESU000000005", "Firma A", "33333333", 20, 1, 55);
			Subjekt("ESU000000006", "Firma B", "44444444", 20, 1);
			Subjekt("ESU000000007", "Firma C", "55555555", 20, 1);
			// Insolvency records exist for Firma A and Firma B only, so Firma C gets the third,
			// not-found text.
			Konkurs("33333333", "Firma A");
			Konkurs("44444444", "Firma B");
			GGincsesDataSet.SeznamRow st = Server.StupneOvereni.NewRow();
			st.stupen_ver = 55;
			st.stav_ver_txt = "Ověřeno ";
			Server.StupneOvereni.Rows.Add(st);

			// All three firms have typ_esu 20, so the filter returns them in insertion order A, B,
			// C.
			IList<GGinsesuPolDto> dtos = new GReaderOvereni(Up).Cti(new GFilter<FilterGinsesuPol>(FilterGinsesuPol.typEsu, (GInt16)20));

			Assert.Equal(new[] { "Konkurs", "Konkurs", "Zobrazit nenalezeno." }, dtos.Select(d => (string)d.insolvence));
			// The expected text ends without the trailing space present in the seeded
			// stav_ver_txt.
			Assert.Equal("#31920004 Ověřeno", (string)dtos[0].iszrTxt);
			Assert.Equal(1, (short)dtos[0].iszr);
			Assert.True(dtos[1].iszrTxt.IsNullOrEmpty && dtos[1].iszr.IsNull);
		}

		[Fact]
		public void RD1_ZaLimitemJenLimitniRadek()
		{
			// Three subjects of different typ_esu fit the limit of 3; a fourth subject below
			// pushes the result over the limit.
			Server.Configuration.Parametry["gin_esu_vybpof"] = "3";
			Server.Configuration.Parametry["gin_esu_lsezn"] = "1";
			Subjekt("ESU000000008", "Osoba 1", "", 20, 1);
			Subjekt("ESU000000009", "Osoba 2", "", 30, 1);
			Subjekt("ESU000000010", "Úřad", "", 10, 1);
			GReaderGinsesuPol reader = new GReaderGinsesuPol(Up);
			Assert.Equal(3, reader.ReadData().Rows.Count);

			Subjekt("ESU000000011", "Osoba 3", "", 20, 1);
			DataTable t = reader.ReadData();
			// Over the limit, the reader returns a single placeholder row instead of the data.
			Assert.Equal("PrekorcenLimitMaxLIMITLIMITLIMIT", t.Rows.Cast<DataRow>().Single()["nazev"]);
			// The three history entries all come from the first read; the over-limit read logs
			// nothing.
			Assert.Equal(3, Server.Historie.Count);
		}
	}
}
