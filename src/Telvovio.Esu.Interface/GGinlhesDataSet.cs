/*
 * Typed DataSet with one table of search-log rows, which the constructor registers in Tables.
 * FilterGinlhes can filter these rows on duvod_hes, ixp and akt_znacka.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Log účelu hledání v ESU (GINLHES): dotaz je rozdělen do tří sloupců po 254 znacích
	/// </summary>
	public class GGinlhesDataSet : DataSet
	{
		private readonly SeznamDataTable m_oSeznam = new SeznamDataTable();

		public GGinlhesDataSet()
		{
			Tables.Add(m_oSeznam);
		}

		public SeznamDataTable Seznam { get { return m_oSeznam; } }

		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 por { get { return Get<GInt32>(); } set { Set(value); } }
			/// <summary>
			/// dotaz_1 to dotaz_3 are separate columns, so a reader that rebuilds the whole query
			/// text has to join them in order.
			/// </summary>
			public GString dotaz_1 { get { return Get<GString>(); } set { Set(value); } }
			public GString dotaz_2 { get { return Get<GString>(); } set { Set(value); } }
			public GString dotaz_3 { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// duvod_hes is a GInt16, while duvod_txt and duvod_uziv are separate text columns
			/// beside it.
			/// </summary>
			public GInt16 duvod_hes { get { return Get<GInt16>(); } set { Set(value); } }
			public GString duvod_txt { get { return Get<GString>(); } set { Set(value); } }
			public GString ixp { get { return Get<GString>(); } set { Set(value); } }
			public GString akt_znacka { get { return Get<GString>(); } set { Set(value); } }
			public GString duvod_uziv { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_ref { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_hled { get { return Get<GDateTime>(); } set { Set(value); } }
		}
	}
}
