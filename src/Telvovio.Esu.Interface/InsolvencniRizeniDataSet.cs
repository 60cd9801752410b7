/*
 * Holds the typed tables that the ISIR lookups return. One DataSet owns four tables, created
 * together with the set and registered in Tables by the constructor. Each property hands out that
 * same instance for the set's whole life. Row properties call Get and Set with no column argument,
 * so column lookup happens inside GDataRow and not here. The spis_znacka column appears in the
 * list, detail and related-proceedings rows, which lets those tables be joined by file mark.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Insolvenční řízení z rejstříku ISIR
	/// </summary>
	public class InsolvencniRizeniDataSet : DataSet
	{
		/// <summary>
		/// Readonly and created with the instance, so the table the property returns is always the
		/// one registered in Tables.
		/// </summary>
		private readonly SeznamInsolvencnichRizeniDataTable m_oSeznamInsolvencnichRizeni = new SeznamInsolvencnichRizeniDataTable();
		private readonly DetailInsolvencnihoRizeniDataTable m_oDetailInsolvencnihoRizeni = new DetailInsolvencnihoRizeniDataTable();
		private readonly CiselnikStavRizeniDataTable m_oCiselnikStavRizeni = new CiselnikStavRizeniDataTable();
		private readonly SouvisejiciRizeniDataTable m_oSouvisejiciRizeni = new SouvisejiciRizeniDataTable();

		/// <summary>
		/// A DataTable can belong to only one DataSet, so these fresh tables are added here and
		/// nowhere else; Add throws if a table already has a set.
		/// </summary>
		public InsolvencniRizeniDataSet()
		{
			Tables.Add(m_oSeznamInsolvencnichRizeni);
			Tables.Add(m_oDetailInsolvencnihoRizeni);
			Tables.Add(m_oCiselnikStavRizeni);
			Tables.Add(m_oSouvisejiciRizeni);
		}

		/// <summary>
		/// Returns the field directly rather than looking the table up in Tables by name, so
		/// renaming a table does not break access.
		/// </summary>
		public SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni { get { return m_oSeznamInsolvencnichRizeni; } }
		public DetailInsolvencnihoRizeniDataTable DetailInsolvencnihoRizeni { get { return m_oDetailInsolvencnihoRizeni; } }
		public CiselnikStavRizeniDataTable CiselnikStavRizeni { get { return m_oCiselnikStavRizeni; } }
		public SouvisejiciRizeniDataTable SouvisejiciRizeni { get { return m_oSouvisejiciRizeni; } }

		/// <summary>
		/// These empty subclasses only fix the row type of GDataTable, giving each table its own
		/// typed row class.
		/// </summary>
		public class SeznamInsolvencnichRizeniDataTable : GDataTable<SeznamInsolvencnichRizeniRow> { }
		public class DetailInsolvencnihoRizeniDataTable : GDataTable<DetailInsolvencnihoRizeniRow> { }
		public class CiselnikStavRizeniDataTable : GDataTable<CiselnikStavRizeniRow> { }
		public class SouvisejiciRizeniDataTable : GDataTable<SouvisejiciRizeniRow> { }

		/// <summary>Řízení s dlužníkem</summary>
		public class SeznamInsolvencnichRizeniRow : GDataRow
		{
			/// <summary>
			/// DataRow has no public constructor, so every row class takes a DataRowBuilder and
			/// passes it to the base.
			/// </summary>
			public SeznamInsolvencnichRizeniRow(DataRowBuilder builder) : base(builder) { }

			public GString spis_znacka { get { return Get<GString>(); } set { Set(value); } }
			public GString ico { get { return Get<GString>(); } set { Set(value); } }
			public GString rc { get { return Get<GString>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString obec { get { return Get<GString>(); } set { Set(value); } }
			public GString ulice { get { return Get<GString>(); } set { Set(value); } }
			public GString cpop { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// dat_nar is a GDate while dat_zmeny is a GDateTime, matching the GDate and GDateTime
			/// parameters of the lookup overloads.
			/// </summary>
			public GDate dat_nar { get { return Get<GDate>(); } set { Set(value); } }
			/// <summary>
			/// The code and its text form the same pair of columns that CiselnikStavRizeniRow
			/// holds, so list rows can be matched against the code list.
			/// </summary>
			public GInt16 druh_stav_rizeni { get { return Get<GInt16>(); } set { Set(value); } }
			public GString druh_stav_r_txt { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_zmeny { get { return Get<GDateTime>(); } set { Set(value); } }
		}

		/// <summary>Událost řízení a její dokument</summary>
		public class DetailInsolvencnihoRizeniRow : GDataRow
		{
			public DetailInsolvencnihoRizeniRow(DataRowBuilder builder) : base(builder) { }

			public GString spis_znacka { get { return Get<GString>(); } set { Set(value); } }
			public GString udalost { get { return Get<GString>(); } set { Set(value); } }
			public GString url_dokumentu { get { return Get<GString>(); } set { Set(value); } }
		}

		public class CiselnikStavRizeniRow : GDataRow
		{
			public CiselnikStavRizeniRow(DataRowBuilder builder) : base(builder) { }

			public GInt16 druh_stav_rizeni { get { return Get<GInt16>(); } set { Set(value); } }
			public GString druh_stav_r_txt { get { return Get<GString>(); } set { Set(value); } }
		}

		public class SouvisejiciRizeniRow : GDataRow
		{
			public SouvisejiciRizeniRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// Each row pairs two file marks, spis_znacka and spis_znacka_souv.
			/// </summary>
			public GString spis_znacka { get { return Get<GString>(); } set { Set(value); } }
			public GString spis_znacka_souv { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
