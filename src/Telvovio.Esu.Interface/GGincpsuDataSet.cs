/*
 * Typed DataSet holding one table of kod and nazev rows. The constructor adds the table to Tables,
 * Seznam returns that same instance, and FilterGincpsu names these two columns.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Číselník GINCPSU
	/// </summary>
	public class GGincpsuDataSet : DataSet
	{
		private readonly SeznamDataTable m_oSeznam = new SeznamDataTable();

		public GGincpsuDataSet()
		{
			Tables.Add(m_oSeznam);
		}

		public SeznamDataTable Seznam { get { return m_oSeznam; } }

		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			public GInt16 kod { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
