/*
 * Declares column enums and typed row classes for following changes in the basic registers. They
 * cover persons signed up for change notices in ROB and records of what is followed. Each data set
 * nests its own table class and row class.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>Sloupce seznamu osob přihlášených k odběru změn v ROB</summary>
	public enum ColSzrvrob
	{
		/// <summary>
		/// Aifo, SledovatDoIdpav and DossId name the row fields aifo, sledovat_do_idpav and doss_id
		/// in a different spelling.
		/// </summary>
		Aifo,
		SledovatDoIdpav,
		DossId
	}

	/// <summary>Sloupce záznamů sledování změn v SZR</summary>
	public enum ColSzrsakt
	{
		/// <summary>
		/// These members match SeznamRow fields letter for letter; SeznamRow also has aifo, which
		/// has no member here.
		/// </summary>
		typ_registr,
		ovm,
		ais,
		agenda,
		aktivita
	}

	public class SeznamPrihlasenychZmenRobDataSet : DataSet
	{
		public class SeznamPrihlasenychKeZmenamDataTable : GDataTable<SeznamPrihlasenychKeZmenamRow> { }

		public class SeznamPrihlasenychKeZmenamRow : GDataRow
		{
			public SeznamPrihlasenychKeZmenamRow(DataRowBuilder builder) : base(builder) { }

			public GString aifo { get { return Get<GString>(); } set { Set(value); } }
			public GString doss_id { get { return Get<GString>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString typ { get { return Get<GString>(); } set { Set(value); } }
			public GString agenda { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 sledovat_do_idpav { get { return Get<GInt16>(); } set { Set(value); } }
			public GDateTime dat_prihlaseni { get { return Get<GDateTime>(); } set { Set(value); } }
		}
	}

	public class GSzrsaktDataSet : DataSet
	{
		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			public GInt16 typ_registr { get { return Get<GInt16>(); } set { Set(value); } }
			public GString aifo { get { return Get<GString>(); } set { Set(value); } }
			public GString ovm { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// ais is a GInt32, while typ_registr and aktivita are GInt16.
			/// </summary>
			public GInt32 ais { get { return Get<GInt32>(); } set { Set(value); } }
			public GString agenda { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
		}
	}
}
