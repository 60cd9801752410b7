// Stand-in for Telvovio.Gin.Client.GGinsads: stores the ISDS state of a data box (table GINSADS).
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGinsads : GAppLogicClient
	{
		public GGinsads(GUserProcess userProcess) : base(userProcess) { }

		public void UlozStatus(GString idDs, string status)
		{
			((GGinDatabaze)UserProcess.CreateObject(typeof(GGinDatabaze))).StavyDs[idDs.BaseValueTrimmed] = status;
		}
	}
}
