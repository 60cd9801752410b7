// Stand-in for Telvovio.Ids2.Client.ProxyWs: the client of ISDS through the vendor's proxy ("guard"); it reaches the ISDS register as IsdsDataBoxSearchWs does.
using System;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Client.Proxy;
using Telvovio.Ids2.Client.ws;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;

namespace Telvovio.Ids2.Client
{
	public class ProxyWs : IsdsDataBoxSearchWs
	{
		public ProxyWs(GUserProcess userProcess) : base(userProcess) { }

		// adresa a přihlášení k proxy: registr ISDS je v procesu, spojení se nenavazuje; drží se jen cookie relace
		public void SetConfig(string proxyUrl, string proxyUser, string proxyPassword, IsdsAuthenticatonType version, IdsCookieDelegate cookie, string ixsLpc)
		{
			SetConfig(proxyUrl, proxyUser, proxyPassword, version, cookie);
		}

		public tDbReqStatus FindDataBox(tDbOwnerInfo query, ref tDbOwnersArray result, string user, string password, string certId, string targetUrl, IsdsAuthenticatonType version)
		{
			return FindDataBox(query, ref result);
		}

		public tDbReqStatus CheckDataBox(string dbId, ref int dbState, string user, string password, string certId, string targetUrl, IsdsAuthenticatonType version)
		{
			return CheckDataBox(dbId, ref dbState);
		}

		public tDbReqStatus GetDataBoxActivityStatus(string user, string password, string certId, string targetUrl, IsdsAuthenticatonType version, string dbId, DateTime from, DateTime to, ref string dbStatusSubmitDate, ref tdbPeriodsArray periods)
		{
			return GetDataBoxActivityStatus(dbId, from, to, ref dbStatusSubmitDate, ref periods);
		}
	}
}
