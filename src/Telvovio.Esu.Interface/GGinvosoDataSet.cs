/*
 * Typed DataSet with one table of rows that link two subjects, ixs_esu1 and ixs_esu2, with a
 * GInt16 typ_vztahu and a note. The constructor registers the table in Tables.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Vztahy mezi subjekty (GINVOSO)
	/// </summary>
	public class GGinvosoDataSet : DataSet
	{
		private readonly SeznamDataTable m_oSeznam = new SeznamDataTable();

		public GGinvosoDataSet()
		{
			Tables.Add(m_oSeznam);
		}

		public SeznamDataTable Seznam { get { return m_oSeznam; } }

		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// FilterGinvoso offers ixs_esu2 and typ_vztahu but not ixs_esu1.
			/// </summary>
			public GString ixs_esu1 { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_esu2 { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_vztahu { get { return Get<GInt16>(); } set { Set(value); } }
			public GString poznamka { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
