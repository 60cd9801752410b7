/*
 * Holds one foreign bank account of a subject as a typed row. The set owns a single
 * DetailCizihoUctuDataTable, created with the set and registered in Tables by the constructor, and
 * the property returns that same instance. Rows are made with NewDetailCizihoUctuRow and put into
 * the table's Rows by AddDetailCizihoUctuRow.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Detail cizího bankovního účtu subjektu
	/// </summary>
	public class DetailCizihoUctuDataSet : DataSet
	{
		private readonly DetailCizihoUctuDataTable m_oDetailCizihoUctu = new DetailCizihoUctuDataTable();

		public DetailCizihoUctuDataSet()
		{
			Tables.Add(m_oDetailCizihoUctu);
		}

		public DetailCizihoUctuDataTable DetailCizihoUctu { get { return m_oDetailCizihoUctu; } }

		public class DetailCizihoUctuDataTable : GDataTable<DetailCizihoUctuRow>
		{
			public DetailCizihoUctuRow NewDetailCizihoUctuRow() { return NewRow(); }
			/// <summary>
			/// Rows.Add throws if the row already belongs to a table, so each row can be added only
			/// once.
			/// </summary>
			public void AddDetailCizihoUctuRow(DetailCizihoUctuRow row) { Rows.Add(row); }
		}

		public class DetailCizihoUctuRow : GDataRow
		{
			/// <summary>
			/// DataTable builds typed rows through this DataRowBuilder constructor; rows are not
			/// created with new.
			/// </summary>
			public DetailCizihoUctuRow(DataRowBuilder builder) : base(builder) { }

			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GString bu_ci { get { return Get<GString>(); } set { Set(value); } }
			public GString sk_ci { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_esu_ban { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 mena { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev_uctu { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 priz_fu { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 stav_ivbu { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>písemnost a účel poslední změny</summary>
			public GString ixp { get { return Get<GString>(); } set { Set(value); } }
			public GString duvod_ucel { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
