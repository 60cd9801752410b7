// Stand-in for the ESU application server, area GINSRUP: bankrupts (úpadci) from the insolvency register and their file matters, held in memory.
using System;
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGGinsrup
	{
		public class GinsrupDataTable : GDataTable<GinsrupRow> { }

		/// <summary>Úpadek, z něhož vznikla nebo byla otevřena spisová záležitost</summary>
		public class GinsrupRow : GDataRow
		{
			public GinsrupRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 id_upadku { get { return Get<GInt32>(); } set { Set(value); } }
			public GString ico { get { return Get<GString>(); } set { Set(value); } }
			public GString rc { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_upadce { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 typ_upadku { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 akce_upadku { get { return Get<GInt16>(); } set { Set(value); } }
			public GDateTime dat_podnetu { get { return Get<GDateTime>(); } set { Set(value); } }
			public GString url_upadku { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_zmeny { get { return Get<GDateTime>(); } set { Set(value); } }
		}

		/// <summary>Úpadci (GINSRUP)</summary>
		public GinsrupDataTable Upadci { get; } = new GinsrupDataTable();

		/// <summary>Založí záznam úpadku, nebo ho opraví, je-li už uložen</summary>
		public void ZalozeniOpravaUpadce(GInt32 idUpadku, GString ico, GString rc, GInt16 typUpadce, GInt16 typUpadku, GInt16 akceUpadku, GDateTime datPodnetu, GString urlUpadku)
		{
			GinsrupRow r = Upadci.FirstOrDefault(u => u.id_upadku == idUpadku);
			if (r == null)
			{
				r = Upadci.NewRow();
				r.id_upadku = idUpadku;
				Upadci.Rows.Add(r);
			}
			r.ico = ico;
			r.rc = rc;
			r.typ_upadce = typUpadce;
			r.typ_upadku = typUpadku;
			r.akce_upadku = akceUpadku;
			r.dat_podnetu = datPodnetu;
			r.url_upadku = urlUpadku;
			r.dat_zmeny = DateTime.Now;
		}
	}
}
