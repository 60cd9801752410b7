// Stand-in for Telvovio.Gin.Client.GGindads: stores the ISDS activity periods of a data box (table GINDADS).
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Ids2.Client.Proxy;

namespace Telvovio.Gin.Client
{
	public class GGindads : GAppLogicClient
	{
		public GGindads(GUserProcess userProcess) : base(userProcess) { }

		public void UlozActivityStatus(GString idDs, tdbPeriodsArray periods)
		{
			((GGinDatabaze)UserProcess.CreateObject(typeof(GGinDatabaze))).AktivityDs[idDs.BaseValueTrimmed] = periods;
		}
	}
}
