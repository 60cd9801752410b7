/*
 * Carries one subject of the ESU register as a typed row holding identity, address, contact and
 * state fields. The constructor registers the single DetailEsuDataTable in Tables, and the
 * DetailEsu property returns that same readonly instance, so rows reached either way are the same.
 * DetailEsuDataTable adds nothing to GDataTable, so rows are made and added through the base
 * table.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Detail subjektu ESU (i adresy, z níž se zakládá adresní subjekt)
	/// </summary>
	public class DetailEsuDataSet : DataSet
	{
		private readonly DetailEsuDataTable m_oDetailEsu = new DetailEsuDataTable();

		public DetailEsuDataSet()
		{
			Tables.Add(m_oDetailEsu);
		}

		public DetailEsuDataTable DetailEsu { get { return m_oDetailEsu; } }

		public class DetailEsuDataTable : GDataTable<DetailEsuRow> { }

		public class DetailEsuRow : GDataRow
		{
			public DetailEsuRow(DataRowBuilder builder) : base(builder) { }

			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// typ_esu and typ_adr are GInt16 codes, while the house numbers cor and cpop are
			/// GString.
			/// </summary>
			public GInt16 typ_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString ico { get { return Get<GString>(); } set { Set(value); } }
			public GString id_ds { get { return Get<GString>(); } set { Set(value); } }
			public GString obec { get { return Get<GString>(); } set { Set(value); } }
			public GString ulice { get { return Get<GString>(); } set { Set(value); } }
			public GString psc { get { return Get<GString>(); } set { Set(value); } }
			public GString cast_obce { get { return Get<GString>(); } set { Set(value); } }
			public GString cor { get { return Get<GString>(); } set { Set(value); } }
			public GString cpop { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_adr { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>
			/// ixs_eko and ixs_nad are GString like ixs_esu, and they are the columns ColGinsesu
			/// maps IxsEko and IxsNad to.
			/// </summary>
			public GString ixs_eko { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_nad { get { return Get<GString>(); } set { Set(value); } }
			public GString tel { get { return Get<GString>(); } set { Set(value); } }
			public GString fax { get { return Get<GString>(); } set { Set(value); } }
			public GString mail { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>
			/// dat_zal is a GDateTime and dat_vzniku a GDate, so the two are read and set through
			/// different types.
			/// </summary>
			public GDateTime dat_zal { get { return Get<GDateTime>(); } set { Set(value); } }
			public GDate dat_vzniku { get { return Get<GDate>(); } set { Set(value); } }
		}
	}
}
