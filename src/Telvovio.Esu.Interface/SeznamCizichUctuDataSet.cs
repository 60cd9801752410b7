/*
 * Holds the typed list of a subject's foreign bank accounts that IGEkosuci.SeznamCizichUctu
 * returns. The set has one table, created with it and registered in Tables by the constructor.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Seznam cizích bankovních účtů subjektu
	/// </summary>
	public class SeznamCizichUctuDataSet : DataSet
	{
		private readonly SeznamCizichUctuDataTable m_oSeznamCizichUctu = new SeznamCizichUctuDataTable();

		public SeznamCizichUctuDataSet()
		{
			Tables.Add(m_oSeznamCizichUctu);
		}

		public SeznamCizichUctuDataTable SeznamCizichUctu { get { return m_oSeznamCizichUctu; } }

		public class SeznamCizichUctuDataTable : GDataTable<SeznamCizichUctuRow> { }

		public class SeznamCizichUctuRow : GDataRow
		{
			public SeznamCizichUctuRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// ixs_esu, bu_ci and sk_ci carry the same values that NactiDetailCizihoUctu,
			/// NastavAktivituCizihoUctu and OpravCiziUcet take, which lets a list row feed those
			/// calls directly.
			/// </summary>
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GString bu_ci { get { return Get<GString>(); } set { Set(value); } }
			public GString sk_ci { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_esu_ban { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 mena { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>
			/// aktivita is a GInt16, like the value NastavAktivituCizihoUctu sets and
			/// NactiAktivituCizihoUctu returns.
			/// </summary>
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev_uctu { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>výsledek kontroly v registru plátců DPH: 0 zveřejněn, -1 nekontrolován, -2 nezveřejněn, -3 mimo dobu zveřejnění</summary>
			public GInt16 reg_dph_ok { get { return Get<GInt16>(); } set { Set(value); } }
		}
	}
}
