// Stand-in for Telvovio.SzrRos.Client.GRosServices: the ROS calls through ISZR (read by IČO, list of IČO, async queue), answered from the ISZR register.
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Interface;

namespace Telvovio.SzrRos.Client
{
	public class GRosServices : GIszrKlient
	{
		public GRosServices(GUserProcess userProcess) : base(userProcess) { }

		public GRosDataSet RosCtiIcoData2(RosCtiIco2Type request, ref OdpovedInfoType odpovedInfo, ref AplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			return Odpovez(new[] { request.Zadost.RosCtiIco2Data.Ico }, ref odpovedInfo, ref stav, paramAsync);
		}

		public GRosDataSet RosCtiSeznamIco2Data(RosCtiSeznamIco2Type request, ref OdpovedInfoType odpovedInfo, ref AplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			return Odpovez(request.Zadost.RosCtiSeznamIco2Data.Ico, ref odpovedInfo, ref stav, paramAsync);
		}

		public GRosDataSet IszrAsyncOdpovedZFrontyData(string iszrZadostId, ref OdpovedInfoType odpovedInfo, ref AplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			return Vydej(Vyzvedni(iszrZadostId, out odpovedInfo), out stav);
		}

		private GRosDataSet Odpovez(int[] ico, ref OdpovedInfoType odpovedInfo, ref AplikacniStatusType stav, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
		{
			GRosDataSet ds = new GRosDataSet();
			foreach (GRosOrganizace o in ico.Select(i => Registr.NajdiOrganizaci(i)).Where(o => o != null))
			{
				GRosDataSet.SzrsostRow r = ds.Szrsost.NewRow();
				r.ico = o.Ico;
				r.nazev = o.Nazev;
				r.pravni_forma = o.PravniForma;
				r.adresni_misto_kod = o.AdresniMistoKod;
				r.id_ds = o.IdDs;
				r.aktivita = o.Aktivita;
				ds.Szrsost.Rows.Add(r);
				if (!string.IsNullOrEmpty(o.KodOvm))
				{
					GRosDataSet.SzrsoagRow a = ds.Szrsoag.NewRow();
					a.ico = o.Ico;
					a.kod_ovm = o.KodOvm;
					ds.Szrsoag.Rows.Add(a);
				}
			}
			GIszrOdpoved odpoved = ds.Szrsost.Count > 0 ? new GIszrOdpoved { Data = ds }
				: new GIszrOdpoved { Data = ds, Kod = VysledekKodType.CHYBA, Chyba = GIszrRegistr.ZaznamNenalezen };
			return Vydej(Odpovez(40, Hodnota(paramAsync, ParametryAsyncUlozeni.IXSESU_ID), Hodnota(paramAsync, ParametryAsyncUlozeni.IXSESU_ESUID), odpoved, out odpovedInfo), out stav);
		}

		/// <summary>Data a stav vydané odpovědi; bez odpovědi (ve frontě, nenalezená) prázdná data a stav null</summary>
		private static GRosDataSet Vydej(GIszrOdpoved odpoved, out AplikacniStatusType stav)
		{
			stav = odpoved == null ? null : new AplikacniStatusType { VysledekKod = odpoved.Kod };
			return (odpoved == null ? null : odpoved.Data) as GRosDataSet ?? new GRosDataSet();
		}
	}
}
