// Stand-in for Telvovio.Gin.Client.GGinsare: stores an ARES answer in the local copy (table GINSARE), one row per IČO.
using System.Linq;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGinsare : GAppLogicClient
	{
		public GGinsare(GUserProcess userProcess) : base(userProcess) { }

		public void Uloz(GGinsareDataSet.SeznamRow row)
		{
			GGinsareDataSet.SeznamDataTable ares = ((GGinDatabaze)UserProcess.CreateObject(typeof(GGinDatabaze))).Ares;
			GGinsareDataSet.SeznamRow radek = ares.FirstOrDefault(r => r.ico == row.ico);
			if (radek == null)
				ares.Rows.Add(radek = ares.NewSeznamRow());
			GDataTable.KopirujSloupce(row, radek);
		}
	}
}
