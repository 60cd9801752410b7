// Stand-in for the ESU application server, basic registers part: holds the ISZR, CRS and GIN registers (public properties), lists async ISZR requests and the local RÚIAN copy, keeps the data-box catalogue (IGGinvids).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.ControlsLogic.Interface;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin;
using Telvovio.Iszr;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRuian.Client;
using Telvovio.SzrRuian.Interface;
using Telvovio.Tools.CRS;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGRobBase, IGSzrsadr, IGSzrsobe, IGGinvids
	{
		/// <summary>ISZR s registry ROB, ROS, RÚIAN a NIA</summary>
		public GIszrRegistr Iszr { get; } = new GIszrRegistr();
		/// <summary>Server CRS (adresa v parametru gin_crs_url)</summary>
		public GCrsRegistr Crs { get; } = new GCrsRegistr();
		/// <summary>Tabulky modulu GIN: referenti a externí přihlašovací účty</summary>
		public GGinRegistr GinRegistr { get; } = new GGinRegistr();
		/// <summary>Místní katalog datových schránek</summary>
		public GinvidsDataTable Ginvids { get; } = new GinvidsDataTable();

		public class GinvidsDataTable : GDataTable<GinvidsRow> { }

		public class GinvidsRow : GDataRow
		{
			public GinvidsRow(DataRowBuilder builder) : base(builder) { }

			public GString id_ds { get { return Get<GString>(); } set { Set(value); } }
			public GString ico { get { return Get<GString>(); } set { Set(value); } }
			public GInt32 adresni_misto { get { return Get<GInt32>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		}

		private static readonly Dictionary<FiltrAsyncPozadavku, string> s_oSloupceSzrsasc = new Dictionary<FiltrAsyncPozadavku, string>
		{
			{ FiltrAsyncPozadavku.TypPozadavku, "typ_pozadavku" }, { FiltrAsyncPozadavku.DossId, "doss_id" },
			{ FiltrAsyncPozadavku.Agenda, "agenda" }, { FiltrAsyncPozadavku.Status, "status" }
		};

		private static readonly Dictionary<ColSzrsadr, string> s_oSloupceSzrsadr = new Dictionary<ColSzrsadr, string>
		{
			{ ColSzrsadr.nazev_ulice, "ulice_nazev" }, { ColSzrsadr.nazev_obce, "obec_nazev" }, { ColSzrsadr.cis_do, "cislo_orientacni" },
			{ ColSzrsadr.dom, "cislo_domovni" }, { ColSzrsadr.psc, "posta_kod" }
		};

		GSzrsascDataSet IGRobBase.SeznamAsyncPozadavku(GFilter<FiltrAsyncPozadavku>[] filters)
		{
			GSzrsascDataSet ds = new GSzrsascDataSet();
			GFiltr.VyberDo(ds.Szrsasc, Iszr.Fronta, filters, f => s_oSloupceSzrsasc[f]);
			return ds;
		}

		GSzrsadrDsDataSet IGSzrsadr.SeznamAdres(GInt32 obecKod, GFilter<ColSzrsadr>[] filters)
		{
			GSzrsadrDsDataSet vse = new GSzrsadrDsDataSet(), ds = new GSzrsadrDsDataSet();
			foreach (GRuianAdresa a in Iszr.Adresy.Where(a => obecKod.IsNull || a.ObecKod == obecKod.BaseValue))
				GRuianServices.PridejAdresu(vse, a);
			GFiltr.VyberDo(ds.Seznam, vse.Seznam, filters, f => s_oSloupceSzrsadr[f]);
			return ds;
		}

		GSzrsobeDataSet.SeznamDataTable IGSzrsobe.ReadData(GFilter<FilterSzrsobe>[] filters)
		{
			GSzrsobeDataSet.SeznamDataTable obce = new GSzrsobeDataSet.SeznamDataTable();
			foreach (GRuianAdresa a in Iszr.Adresy.GroupBy(a => a.Obec).Select(g => g.First()))
			{
				GSzrsobeDataSet.SeznamRow r = obce.NewRow();
				r.obec_kod = a.ObecKod;
				r.nazev = a.Obec;
				obce.Rows.Add(r);
			}
			return GFiltr.VyberKopii(obce, filters, f => "nazev");
		}

		void IGGinvids.Uloz(GString ico, GString idDs, GInt32 adresniMisto, GString nazev)
		{
			GinvidsRow r = Ginvids.FirstOrDefault(s => Stejne(s.id_ds, idDs));
			if (r == null)
			{
				r = Ginvids.NewRow();
				r.id_ds = idDs;
				Ginvids.Rows.Add(r);
			}
			r.ico = ico;
			r.adresni_misto = adresniMisto;
			r.nazev = nazev;
		}
	}
}
