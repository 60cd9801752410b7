// Stand-in for Telvovio.SzrRuian.Interface: RÚIAN address dataset, its filter columns and the application-server list of addresses.
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.SzrRuian.Interface
{
	public enum ColSzrsadr
	{
		nazev_ulice,
		nazev_obce,
		/// <summary>číslo orientační</summary>
		cis_do,
		/// <summary>číslo domovní (popisné)</summary>
		dom,
		psc
	}

	public class GSzrsadrDsDataSet : DataSet
	{
		public GSzrsadrDsDataSet()
		{
			Seznam = new SeznamDataTable();
			Tables.Add(Seznam);
		}

		public SeznamDataTable Seznam { get; private set; }

		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 adresni_misto_kod { get { return Get<GInt32>(); } set { Set(value); } }
			public GInt32 obec_kod { get { return Get<GInt32>(); } set { Set(value); } }
			public GString obec_nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString cast_obce_nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString ulice_nazev { get { return Get<GString>(); } set { Set(value); } }
			public GInt32 cislo_domovni { get { return Get<GInt32>(); } set { Set(value); } }
			public GInt16 cislo_orientacni { get { return Get<GInt16>(); } set { Set(value); } }
			public GString cislo_or_pismeno { get { return Get<GString>(); } set { Set(value); } }
			public GInt32 posta_kod { get { return Get<GInt32>(); } set { Set(value); } }
		}
	}

	/// <summary>Adresy místní kopie RÚIAN na aplikačním serveru</summary>
	public interface IGSzrsadr
	{
		GSzrsadrDsDataSet SeznamAdres(GInt32 obecKod, GFilter<ColSzrsadr>[] filters);
	}
}
