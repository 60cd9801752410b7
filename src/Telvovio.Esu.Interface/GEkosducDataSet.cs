/*
 * Typed DataSet with one table of published accounts, which the constructor registers in Tables.
 * Its table type adds a lookup by the pair of dic_cz and bu_txt.
 */
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Zveřejněné bankovní účty plátců DPH (EKOSDUC)
	/// </summary>
	public class GEkosducDataSet : DataSet
	{
		private readonly SeznamDataTable m_oSeznam = new SeznamDataTable();

		public GEkosducDataSet()
		{
			Tables.Add(m_oSeznam);
		}

		public SeznamDataTable Seznam { get { return m_oSeznam; } }

		public class SeznamDataTable : GDataTable<SeznamRow>
		{
			/// <summary>Účet plátce podle klíče: číselná část DIČ a účet ve tvaru "číslo/kód banky"</summary>
			public SeznamRow FindBydic_czbu_txt(decimal dic_cz, string bu_txt)
			{
				// A linear scan that returns the first match in table order, or null when none
				// matches. Rows with a null dic_cz are skipped before the cast. The row's bu_txt
				// goes through BaseValueTrimmed, while the argument is compared as given.
				return this.FirstOrDefault(r => !r.dic_cz.IsNull && (decimal)r.dic_cz == dic_cz && r.bu_txt.BaseValueTrimmed == bu_txt);
			}
		}

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			public GDecimal dic_cz { get { return Get<GDecimal>(); } set { Set(value); } }
			public GString bu_txt { get { return Get<GString>(); } set { Set(value); } }
			public GDate dat_zverejneni_od { get { return Get<GDate>(); } set { Set(value); } }
			public GDate dat_zverejneni_do { get { return Get<GDate>(); } set { Set(value); } }
		}
	}
}
