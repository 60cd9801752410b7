/*
 * Typed DataSet over one table of VAT payer rows. The constructor registers the Seznam table in
 * Tables, and Seznam hands out that same instance. Each row property reads and writes its column
 * through GDataRow's generic Get and Set.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Plátci DPH, jak je naposledy vrátil registr (EKOSDIC)
	/// </summary>
	public class GEkosdicDataSet : DataSet
	{
		private readonly SeznamDataTable m_oSeznam = new SeznamDataTable();

		public GEkosdicDataSet()
		{
			// Without this the table would not belong to the DataSet, so code that works through
			// Tables, such as merging or serialising, would not see it.
			Tables.Add(m_oSeznam);
		}

		public SeznamDataTable Seznam { get { return m_oSeznam; } }

		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			public GString dic { get { return Get<GString>(); } set { Set(value); } }
			public GDecimal dic_cz { get { return Get<GDecimal>(); } set { Set(value); } }
			/// <summary>1 nespolehlivý plátce, 0 spolehlivý; Null když ho registr nezná</summary>
			public GInt16 priz_nesp_pla { get { return Get<GInt16>(); } set { Set(value); } }
			public GDateTime dat_zver_nesp { get { return Get<GDateTime>(); } set { Set(value); } }
			public GString cislo_fu { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_dotazu { get { return Get<GDateTime>(); } set { Set(value); } }
		}
	}
}
