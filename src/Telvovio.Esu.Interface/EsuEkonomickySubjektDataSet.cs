/*
 * Holds subjects returned by ARES as typed rows in one table. The constructor registers that table
 * in Tables, and the EkonomickySubjekt property exposes the same readonly instance. The field
 * names differ from the GINSESU columns, for example NazevObce against obec, CisloOrientacni
 * against cor, and PSC against psc.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Ekonomický subjekt z ARES; TypSluzby je služba ARES, která ho vrací (1 základní, 2 RES)
	/// </summary>
	public class EsuEkonomickySubjektDataSet : DataSet
	{
		private readonly EkonomickySubjektDataTable m_oEkonomickySubjekt = new EkonomickySubjektDataTable();

		public EsuEkonomickySubjektDataSet()
		{
			Tables.Add(m_oEkonomickySubjekt);
		}

		public EkonomickySubjektDataTable EkonomickySubjekt { get { return m_oEkonomickySubjekt; } }

		public class EkonomickySubjektDataTable : GDataTable<EkonomickySubjektRow> { }

		public class EkonomickySubjektRow : GDataRow
		{
			public EkonomickySubjektRow(DataRowBuilder builder) : base(builder) { }

			public GInt16 TypSluzby { get { return Get<GInt16>(); } set { Set(value); } }
			public GString ICO { get { return Get<GString>(); } set { Set(value); } }
			public GString Nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString KodPravniFormy { get { return Get<GString>(); } set { Set(value); } }
			public GString Dic { get { return Get<GString>(); } set { Set(value); } }
			public GString DicSkDph { get { return Get<GString>(); } set { Set(value); } }
			public GString NazevObce { get { return Get<GString>(); } set { Set(value); } }
			public GString NazevCastiObce { get { return Get<GString>(); } set { Set(value); } }
			public GString NazevUlice { get { return Get<GString>(); } set { Set(value); } }
			public GString CisloDomu { get { return Get<GString>(); } set { Set(value); } }
			public GString CisloOrientacni { get { return Get<GString>(); } set { Set(value); } }
			public GString PSC { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// AdresaKod matches the adresa_kod column that ColGinsesu.AdresaKody maps to.
			/// </summary>
			public GString AdresaKod { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// Priznaky_subjektu is a single GString, so all flags of the subject arrive as one
			/// text.
			/// </summary>
			public GString Priznaky_subjektu { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// DatumZaniku is a GDate, the only date in the row.
			/// </summary>
			public GDate DatumZaniku { get { return Get<GDate>(); } set { Set(value); } }
		}
	}
}
