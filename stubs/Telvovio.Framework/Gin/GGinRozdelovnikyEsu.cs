// Stand-in for Telvovio.Gin.Client.GGinRozdelovnikyEsu: puts subjects (or their representative) on a distribution list.
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGinRozdelovnikyEsu : GAppLogicClient
	{
		public GGinRozdelovnikyEsu(GUserProcess userProcess) : base(userProcess) { }

		/// <summary>Vloží subjekt na rozdělovník; subjekt, který na něm už je, se nevkládá znovu.</summary>
		public void VlozSubjektDoRozdelovnikuEsu(GString ixsRzd, GString ixsEsu, GInt16 porZast)
		{
			GGinDatabaze.RozdelovnikDataTable rozdelovniky = ((GGinDatabaze)UserProcess.CreateObject(typeof(GGinDatabaze))).Rozdelovniky;
			foreach (GGinDatabaze.RozdelovnikRow r in rozdelovniky)
				if (r.ixs_rzd == ixsRzd && r.ixs_esu == ixsEsu && r.por_zast == porZast)
					return;
			GGinDatabaze.RozdelovnikRow radek = rozdelovniky.NewRow();
			radek.ixs_rzd = ixsRzd;
			radek.ixs_esu = ixsEsu;
			radek.por_zast = porZast;
			rozdelovniky.Rows.Add(radek);
		}
	}
}
