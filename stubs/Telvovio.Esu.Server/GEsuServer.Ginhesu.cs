// Stand-in for the ESU application server, area GINHESU: the history of changes of and GDPR access to subjects, held in memory.
using System;
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGGinhesu
	{
		public class GinhesuDataTable : GDataTable<GinhesuRow> { }

		/// <summary>Záznam historie subjektu nebo jeho zastupující osoby</summary>
		public class GinhesuRow : GDataRow
		{
			public GinhesuRow(DataRowBuilder builder) : base(builder) { }

			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 zmena_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 upd_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 typ_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 typ_ag { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 ur_pri { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 z_int { get { return Get<GInt16>(); } set { Set(value); } }
			public GString ixs_prev { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_eko { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GString lic_zast { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 por_zast { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 typ_zast { get { return Get<GInt16>(); } set { Set(value); } }
			public GString ixp { get { return Get<GString>(); } set { Set(value); } }
			public GString akt_znacka { get { return Get<GString>(); } set { Set(value); } }
			public GString duvod_ucel { get { return Get<GString>(); } set { Set(value); } }
			public GString seznam_udaju { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_ref { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_zmeny { get { return Get<GDateTime>(); } set { Set(value); } }
		}

		/// <summary>Historie subjektů (GINHESU)</summary>
		public GinhesuDataTable Historie { get; } = new GinhesuDataTable();

		/// <summary>Odstraní subjekt z evidence; doplní ho část serveru, která drží subjekty.</summary>
		partial void OdstranEsu(string ixsEsu);

		private GinhesuRow NovyZaznamHistorie(GString ixsEsu, GInt16 zmena, GInt16 typAg, GInt16 zInt, GString ixp)
		{
			GinhesuRow r = Historie.NewRow();
			r.ixs_esu = ixsEsu;
			r.zmena_esu = zmena;
			r.typ_ag = typAg;
			r.z_int = zInt;
			r.ixp = ixp;
			r.ixs_ref = UserProcess.SessionInfo.IxsRef;
			r.dat_zmeny = DateTime.Now;
			return r;
		}

		public void PridejZmenuDoHistorie(GString ixsEsu, GInt16 zmenaEsu, GInt16 updEsu, GInt16 typAg, GInt16 urPri, GInt16 zInt, GString ixsPrev, GString ixsEko, GInt16 aktivita, GString ixp, GString aktZnacka, GString duvodUcel, GString seznamUdaju)
		{
			GinhesuRow r = NovyZaznamHistorie(ixsEsu, zmenaEsu, typAg, zInt, ixp);
			r.upd_esu = updEsu;
			r.ur_pri = urPri;
			r.ixs_prev = ixsPrev;
			r.ixs_eko = ixsEko;
			r.aktivita = aktivita;
			r.akt_znacka = aktZnacka;
			r.duvod_ucel = duvodUcel;
			r.seznam_udaju = seznamUdaju;
			Historie.Rows.Add(r);
		}

		public void PridejZmenuDoHistorieGdpr(GString ixsEsu, GInt16 typEsu, EsuZmenaHistorie zmenaEsu, GInt16 typAg, GInt16 zInt, GString ixp)
		{
			PridejZmenuDoHistorieGdpr(ixsEsu, typEsu, zmenaEsu, typAg, zInt, ixp, GString.Null, GString.Null);
		}

		public void PridejZmenuDoHistorieGdpr(GString ixsEsu, GInt16 typEsu, EsuZmenaHistorie zmenaEsu, GInt16 typAg, GInt16 zInt, GString ixp, GString duvodUcel, GString seznamUdaju)
		{
			GinhesuRow r = NovyZaznamHistorie(ixsEsu, (short)zmenaEsu, typAg, zInt, ixp);
			r.typ_esu = typEsu;
			r.duvod_ucel = duvodUcel;
			r.seznam_udaju = seznamUdaju;
			Historie.Rows.Add(r);
		}

		public void PridejZmenuDoHistorieZoGdpr(GString ixsEsu, GString licZast, GInt16 porZast, GInt16 typEsu, GInt16 typZast, EsuZoZmenaHistorie zmenaEsu, GInt16 typAg, GInt16 zInt, GString ixp)
		{
			GinhesuRow r = NovyZaznamHistorie(ixsEsu, (short)zmenaEsu, typAg, zInt, ixp);
			r.lic_zast = licZast;
			r.por_zast = porZast;
			r.typ_esu = typEsu;
			r.typ_zast = typZast;
			Historie.Rows.Add(r);
		}

		public string ConstEsuTxtMaskNezobrazeno()
		{
			return "<nezobrazeno>";
		}

		public string ConstEsuTxtMaskAnonymizovano()
		{
			return "<anonymizováno>";
		}

		/// <summary>Zapíše nahlédnutí na každý subjekt (a zastupující osobu) z řádků výsledku; prázdné jméno sloupce je výchozí sloupec.</summary>
		public void ZalogujGdpr(DataTable result, EsuZmenaHistorie zmena, string sloupecIxsEsu, string sloupecTypEsu, string sloupecIxp, string sloupecLicZast, string sloupecPorZast, string sloupecTypZo, string duvodUcel, string seznamUdaju)
		{
			Func<DataRow, string, string, object> hodnota = (radek, sloupec, vychozi) =>
			{
				string jmeno = string.IsNullOrEmpty(sloupec) ? vychozi : sloupec;
				return radek.Table.Columns.Contains(jmeno) ? radek[jmeno] : DBNull.Value;
			};
			foreach (DataRow radek in result.Rows)
			{
				GString ixsEsu = GString.Parse(hodnota(radek, sloupecIxsEsu, "ixs_esu"));
				if (ixsEsu.IsBlank(true))
					continue;
				GinhesuRow r = NovyZaznamHistorie(ixsEsu, (short)zmena, UserProcess.SessionInfo.TypAg, 0, GString.Parse(hodnota(radek, sloupecIxp, "ixp")));
				r["typ_esu"] = hodnota(radek, sloupecTypEsu, "typ_esu");
				r["lic_zast"] = hodnota(radek, sloupecLicZast, "lic_zast");
				r["por_zast"] = hodnota(radek, sloupecPorZast, "por_zast");
				r["typ_zast"] = hodnota(radek, sloupecTypZo, "typ_zo");
				r.duvod_ucel = duvodUcel;
				r.seznam_udaju = seznamUdaju;
				Historie.Rows.Add(r);
			}
		}

		/// <summary>
		/// Odstraní subjekty, jejichž poslední záznam historie je starší než lhůta (nejvýše maxPocetMazanych);
		/// při jenTest je jen spočítá.
		/// </summary>
		public int OdstraneniEsuStarychXDniTest(string lhutaDnuS, GInt32 maxPocetMazanych, bool jenTest, out string poslChybaTxt)
		{
			poslChybaTxt = "";
			int lhutaDnu;
			if (!int.TryParse(lhutaDnuS, out lhutaDnu))
			{
				poslChybaTxt = "Lhůta '" + lhutaDnuS + "' není počet dní";
				return 0;
			}
			DateTime mez = DateTime.Now.AddDays(-lhutaDnu);
			var stare = Historie.GroupBy(r => r.ixs_esu.BaseValue)
				.Where(g => g.Max(r => r.dat_zmeny.BaseValue) <= mez)
				.Select(g => g.Key).ToList();
			if (!maxPocetMazanych.IsNull)
				stare = stare.Take(maxPocetMazanych).ToList();
			if (!jenTest)
				foreach (string ixsEsu in stare)
				{
					foreach (GinhesuRow r in Historie.Where(r => r.ixs_esu.BaseValue == ixsEsu).ToList())
						Historie.Rows.Remove(r);
					OdstranEsu(ixsEsu);
				}
			return stare.Count;
		}
	}
}
