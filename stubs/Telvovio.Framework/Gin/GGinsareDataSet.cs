// Stand-in for Telvovio.Gin.Interface.GGinsareDataSet: the local copy of ARES answers (table GINSARE).
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Gin.Interface
{
	public class GGinsareDataSet : DataSet
	{
		public class SeznamDataTable : GDataTable<SeznamRow>
		{
			public SeznamRow NewSeznamRow() { return NewRow(); }
		}

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder b) : base(b) { }

			public GString ico { get { return Get<GString>(); } set { Set(value); } }
			public GInt32 ico_num { get { return Get<GInt32>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString nazev_casti_obce { get { return Get<GString>(); } set { Set(value); } }
			public GString nazev_obce { get { return Get<GString>(); } set { Set(value); } }
			public GString nazev_ulice { get { return Get<GString>(); } set { Set(value); } }
			public GString pr_forma { get { return Get<GString>(); } set { Set(value); } }
			public GString psc { get { return Get<GString>(); } set { Set(value); } }
			public GString dic { get { return Get<GString>(); } set { Set(value); } }
			public GString cislo_domu { get { return Get<GString>(); } set { Set(value); } }
			public GString cislo_orientacni { get { return Get<GString>(); } set { Set(value); } }
			public GInt32 adresni_misto_kod { get { return Get<GInt32>(); } set { Set(value); } }
			public GString adresa_kod { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GString dic_sk_dph { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
