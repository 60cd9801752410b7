/*
 * Declares nested typed tables for batch verification: one for batch headers, and one whose rows
 * combine the header columns with per-subject columns. Each property reads or writes its column
 * through GDataRow's generic Get and Set.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Hromadné ověření subjektů v SZR: hlavičky (szrshro) a subjekty dávek s jejich stavem
	/// </summary>
	public class HromVyberRobDataSet : DataSet
	{
		/// <summary>
		/// Holds header rows alone; HromVyberRobDataTable holds the combined rows.
		/// </summary>
		public class szrshroDataTable : GDataTable<szrshroRow> { }

		public class szrshroRow : GDataRow
		{
			public szrshroRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 poradi_hro { get { return Get<GInt32>(); } set { Set(value); } }
			public GString ixs_fun { get { return Get<GString>(); } set { Set(value); } }
			public GInt32 ais { get { return Get<GInt32>(); } set { Set(value); } }
			public GString agenda { get { return Get<GString>(); } set { Set(value); } }
			public GString agendova_role { get { return Get<GString>(); } set { Set(value); } }
			public GString duvod_ucel { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GDateTime dat_zal { get { return Get<GDateTime>(); } set { Set(value); } }
		}

		public class HromVyberRobDataTable : GDataTable<HromVyberRobRow> { }

		/// <summary>Subjekt dávky s hlavičkou dávky</summary>
		public class HromVyberRobRow : szrshroRow
		{
			/// <summary>
			/// The builder passes through szrshroRow to GDataRow, so this row also exposes every
			/// szrshroRow property, such as poradi_hro and agenda.
			/// </summary>
			public HromVyberRobRow(DataRowBuilder builder) : base(builder) { }

			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// stav_over is a GInt16 code, while the two request IDs and status are strings.
			/// </summary>
			public GInt16 stav_over { get { return Get<GInt16>(); } set { Set(value); } }
			public GString iszr_zadost_id { get { return Get<GString>(); } set { Set(value); } }
			public GString fronta_zadost_id { get { return Get<GString>(); } set { Set(value); } }
			public GString status { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
