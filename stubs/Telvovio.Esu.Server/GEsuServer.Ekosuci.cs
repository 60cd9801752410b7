// Stand-in for the ESU application server: foreign bank accounts of subjects (EKOSUCI) and the code list of bank codes.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEkosuci, IGSmeroveKodyBank
	{
		private readonly DetailCizihoUctuDataSet.DetailCizihoUctuDataTable m_oCiziUcty = new DetailCizihoUctuDataSet.DetailCizihoUctuDataTable();

		/// <summary>Číselník směrových kódů bank, jak ho naplní správce</summary>
		public GSmerovyKodBankyDataTable SmeroveKodyBank { get; } = new GSmerovyKodBankyDataTable();

		private DetailCizihoUctuDataSet.DetailCizihoUctuRow NajdiCiziUcet(GString ixsEsu, GString buCi, GString skCi)
		{
			return m_oCiziUcty.FirstOrDefault(r => Stejne(r.ixs_esu, ixsEsu) && Stejne(r.bu_ci, buCi) && Stejne(r.sk_ci, skCi));
		}

		public SeznamCizichUctuDataSet SeznamCizichUctu(GString ixsEsu, GFilter<ColEkosuci>[] filters)
		{
			SeznamCizichUctuDataSet ds = new SeznamCizichUctuDataSet();
			Kopiruj(GFiltr.Vyber(m_oCiziUcty, filters).Where(r => Stejne(((DetailCizihoUctuDataSet.DetailCizihoUctuRow)r).ixs_esu, ixsEsu)), ds.SeznamCizichUctu);
			return ds;
		}

		public DetailCizihoUctuDataSet.DetailCizihoUctuRow NactiDetailCizihoUctu(GString ixsEsu, GString cisloUctu, GString smerovyKod, ref DetailCizihoUctuDataSet detailDataSet)
		{
			DetailCizihoUctuDataSet.DetailCizihoUctuRow ucet = NajdiCiziUcet(ixsEsu, cisloUctu, smerovyKod);
			if (ucet == null)
				return null;
			detailDataSet.DetailCizihoUctu.Rows.Clear();
			detailDataSet.DetailCizihoUctu.ImportRow(ucet);
			return detailDataSet.DetailCizihoUctu[0];
		}

		public void VytvorCiziUcet(GString ixsEsu, GString buCi, GString skCi, GString ixsEsuBan, GInt16 mena, int prizFu, GString ixp, GString duvodUcel, int stavIVBU)
		{
			VytvorCiziUcet(ixsEsu, buCi, skCi, ixsEsuBan, mena, GString.Null, prizFu, ixp, duvodUcel, stavIVBU);
		}

		public void VytvorCiziUcet(GString ixsEsu, GString buCi, GString skCi, GString ixsEsuBan, GInt16 mena, GString nazevUctu, int prizFu, GString ixp, GString duvodUcel, int stavIVBU)
		{
			DetailCizihoUctuDataSet.DetailCizihoUctuRow ucet = m_oCiziUcty.NewRow();
			ucet.ixs_esu = ixsEsu;
			ucet.bu_ci = buCi;
			ucet.sk_ci = skCi;
			ucet.aktivita = 100;
			m_oCiziUcty.Rows.Add(ucet);
			ZapisUcet(ucet, mena, ixsEsuBan, nazevUctu, prizFu, ixp, duvodUcel, stavIVBU);
		}

		public void OpravCiziUcet(GString ixsEsu, GString cisloUctu, GString smerovyKod, GInt16 mena, GString ixsEsuBan, GInt16 aktivita, GString nazevUctu, int prizFu, GString ixp, GString duvodUcel, int stavIVBU)
		{
			DetailCizihoUctuDataSet.DetailCizihoUctuRow ucet = NajdiCiziUcet(ixsEsu, cisloUctu, smerovyKod);
			if (ucet == null)
				return;
			ucet.aktivita = aktivita;
			ZapisUcet(ucet, mena, ixsEsuBan, nazevUctu, prizFu, ixp, duvodUcel, stavIVBU);
		}

		private static void ZapisUcet(DetailCizihoUctuDataSet.DetailCizihoUctuRow ucet, GInt16 mena, GString ixsEsuBan, GString nazevUctu, int prizFu, GString ixp, GString duvodUcel, int stavIVBU)
		{
			ucet.mena = mena;
			ucet.ixs_esu_ban = ixsEsuBan;
			ucet.nazev_uctu = nazevUctu;
			ucet.priz_fu = prizFu;
			ucet.stav_ivbu = stavIVBU;
			ucet.ixp = ixp;
			ucet.duvod_ucel = duvodUcel;
		}

		public void NastavAktivituCizihoUctu(GString ixsEsu, GString buCi, GString skCi, GInt16 aktivita, GString ixp, GString duvodUcel)
		{
			DetailCizihoUctuDataSet.DetailCizihoUctuRow ucet = NajdiCiziUcet(ixsEsu, buCi, skCi);
			if (ucet == null)
				return;
			ucet.aktivita = aktivita;
			ucet.ixp = ixp;
			ucet.duvod_ucel = duvodUcel;
		}

		public GInt16 NactiAktivituCizihoUctu(GString ixsEsu, GString cisloUctu, GString smerovyKod)
		{
			DetailCizihoUctuDataSet.DetailCizihoUctuRow ucet = NajdiCiziUcet(ixsEsu, cisloUctu, smerovyKod);
			return ucet == null ? GInt16.Null : ucet.aktivita;
		}

		public GInt16 ZjistiStavIVBU(GString cisloUctu, GString smerovyKod)
		{
			DetailCizihoUctuDataSet.DetailCizihoUctuRow ucet = m_oCiziUcty.FirstOrDefault(r => Stejne(r.bu_ci, cisloUctu) && Stejne(r.sk_ci, smerovyKod));
			return ucet == null ? GInt16.Null : ucet.stav_ivbu;
		}

		/// <summary>Příznak napojení na státní pokladnu (parametr gin_esu_prizsp)</summary>
		public GInt16 ZjistiPriznakSP()
		{
			return new GInt16(Configuration.GetDatabaseParameter("gin_esu_prizsp", (short)0));
		}

		/// <summary>IČO, pod kterými je účet zveřejněn v registru plátců DPH, kromě IČO subjektu</summary>
		public GString[] KontrolaUctuNaIco(GString icoEsu, GString buCi, GString skCi)
		{
			string buTxt = Txt(buCi) + "/" + Txt(skCi);
			return m_oEkosduc.Where(r => Txt(r.bu_txt) == buTxt && !r.dic_cz.IsNull)
				.Select(r => ((decimal)r.dic_cz).ToString("00000000"))
				.Where(ico => ico != Txt(icoEsu)).Distinct().Select(ico => new GString(ico)).ToArray();
		}

		public DataTable VratSmeroveKody(bool pobocky)
		{
			List<GFilter<string>> filtry = new List<GFilter<string>>();
			if (!pobocky)
				filtry.Add(new GFilter<string>("pobocka", new GBoolean(false)));
			return GFiltr.VyberKopii(SmeroveKodyBank, filtry.ToArray());
		}
	}

	/// <summary>Směrový kód banky; pobocka je pobočka zahraniční banky</summary>
	public class GSmerovyKodBankyDataTable : GDataTable<GSmerovyKodBankyRow> { }

	public class GSmerovyKodBankyRow : GDataRow
	{
		public GSmerovyKodBankyRow(DataRowBuilder builder) : base(builder) { }

		public GString kod { get { return Get<GString>(); } set { Set(value); } }
		public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		public GBoolean pobocka { get { return Get<GBoolean>(); } set { Set(value); } }
	}
}
