/*
 * Holds a VAT payer and its published bank accounts in two typed tables. The tables are added to
 * Tables in that order, so Tables[0] is PlatceDph and Tables[1] is UcetPlatce. Each table is
 * created with the set and exposed through a readonly field. Account rows carry no dic, so nothing
 * in a row itself ties an account to its payer.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Plátce DPH a jeho zveřejněné účty z registru plátců DPH
	/// </summary>
	public class EsuEkonomickySubjektDphDataSet : DataSet
	{
		private readonly PlatceDphDataTable m_oPlatceDph = new PlatceDphDataTable();
		private readonly UcetPlatceDataTable m_oUcetPlatce = new UcetPlatceDataTable();

		public EsuEkonomickySubjektDphDataSet()
		{
			Tables.Add(m_oPlatceDph);
			Tables.Add(m_oUcetPlatce);
		}

		public PlatceDphDataTable PlatceDph { get { return m_oPlatceDph; } }
		public UcetPlatceDataTable UcetPlatce { get { return m_oUcetPlatce; } }

		public class PlatceDphDataTable : GDataTable<PlatceDphRow> { }
		public class UcetPlatceDataTable : GDataTable<UcetPlatceRow> { }

		public class PlatceDphRow : GDataRow
		{
			public PlatceDphRow(DataRowBuilder builder) : base(builder) { }

			public GString dic { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>ANO, NE nebo NENALEZEN</summary>
			public GString nespolehlivy_platce { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_zver_nesp { get { return Get<GDateTime>(); } set { Set(value); } }
			public GString cislo_fu { get { return Get<GString>(); } set { Set(value); } }
		}

		public class UcetPlatceRow : GDataRow
		{
			public UcetPlatceRow(DataRowBuilder builder) : base(builder) { }

			public GString bu_txt { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// dat_zverejneni_od and dat_zverejneni_do bound the period an account was published;
			/// both are GDate.
			/// </summary>
			public GDate dat_zverejneni_od { get { return Get<GDate>(); } set { Set(value); } }
			public GDate dat_zverejneni_do { get { return Get<GDate>(); } set { Set(value); } }
		}
	}
}
