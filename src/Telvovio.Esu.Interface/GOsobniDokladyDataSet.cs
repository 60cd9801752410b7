/*
 * Row and table types for personal documents. The namespace carries the dataset name, and both
 * types sit directly in it instead of being nested in a DataSet subclass.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface.GOsobniDokladyDataSet
{
	public class SeznamDataTable : GDataTable<SeznamRow> { }

	/// <summary>
	/// Osobní doklad subjektu
	/// </summary>
	public class SeznamRow : GDataRow
	{
		public SeznamRow(DataRowBuilder builder) : base(builder) { }

		/// <summary>
		/// FilterOsobniDoklady names each of these columns except vydal.
		/// </summary>
		public GInt32 id_dokladu { get { return Get<GInt32>(); } set { Set(value); } }
		public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 druh_dokladu { get { return Get<GInt16>(); } set { Set(value); } }
		public GString cislo_dokladu { get { return Get<GString>(); } set { Set(value); } }
		public GString vydal { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
	}
}
