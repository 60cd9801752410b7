/*
 * Holds one typed table of the persons who represent subjects. Unlike the other data sets here,
 * the table lives in an auto-property with a private setter. It is assigned and registered in
 * Tables in one constructor statement. The property and Tables therefore hold the same instance
 * unless the class itself reassigns it.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>Zastupující osoby subjektů (GINDESU)</summary>
	public class SeznamZastupnychOsobDataSet : DataSet
	{
		public SeznamZastupnychOsobDataSet()
		{
			// The assignment expression yields the new table, so Add registers exactly the object
			// the property returns.
			Tables.Add(SeznamZastupnychOsob = new SeznamZastupnychOsobDataTable());
		}

		/// <summary>
		/// The private setter keeps callers from swapping in a table that is not registered in
		/// Tables.
		/// </summary>
		public SeznamZastupnychOsobDataTable SeznamZastupnychOsob { get; private set; }

		public class SeznamZastupnychOsobDataTable : GDataTable<SeznamZastupnychOsobRow> { }

		public class SeznamZastupnychOsobRow : GDataRow
		{
			public SeznamZastupnychOsobRow(DataRowBuilder b) : base(b) { }
			/// <summary>
			/// Each row belongs to a subject through ixs_esu, with lic and poradi stored beside it.
			/// </summary>
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GString lic { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 poradi { get { return Get<GInt16>(); } set { Set(value); } }
			public GString poznamka { get { return Get<GString>(); } set { Set(value); } }
			public GString prijmeni { get { return Get<GString>(); } set { Set(value); } }
			public GString jmeno { get { return Get<GString>(); } set { Set(value); } }
			public GString funkce { get { return Get<GString>(); } set { Set(value); } }
			public GString tel { get { return Get<GString>(); } set { Set(value); } }
			public GString mail { get { return Get<GString>(); } set { Set(value); } }
			public GString fax { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// st0 through st7 are eight separate GString properties of the same shape.
			/// </summary>
			public GString st0 { get { return Get<GString>(); } set { Set(value); } }
			public GString st1 { get { return Get<GString>(); } set { Set(value); } }
			public GString st2 { get { return Get<GString>(); } set { Set(value); } }
			public GString st3 { get { return Get<GString>(); } set { Set(value); } }
			public GString st4 { get { return Get<GString>(); } set { Set(value); } }
			public GString st5 { get { return Get<GString>(); } set { Set(value); } }
			public GString st6 { get { return Get<GString>(); } set { Set(value); } }
			public GString st7 { get { return Get<GString>(); } set { Set(value); } }
			public GString tit_pred { get { return Get<GString>(); } set { Set(value); } }
			public GString tit_za { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// aktivita is a GInt16, as on the foreign-account rows, and typ_zo below is another
			/// GInt16 code.
			/// </summary>
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GString id_vnitr_adr { get { return Get<GString>(); } set { Set(value); } }
			public GString zast_txt { get { return Get<GString>(); } set { Set(value); } }
			public GString utvar { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_zo { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>Kdo změnu provedl (IxsSu)</summary>
			public GString zmenu_prov { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
