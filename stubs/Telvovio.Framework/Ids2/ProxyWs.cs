// Stand-in for Telvovio.Ids2.Client.ProxyWs: the client of ISDS through the vendor's proxy ("guard"); it reaches the ISDS register.
using System;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Client.Proxy;
using Telvovio.Ids2.Client.ws;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;

namespace Telvovio.Ids2.Client
{
	public class ProxyWs
	{
		private readonly GUserProcess m_oUserProcess;
		private IdsCookieDelegate m_oCookie;

		public ProxyWs(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
		}

		// adresa a přihlášení k proxy: registr ISDS je v procesu, spojení se nenavazuje; drží se jen cookie relace
		public void SetConfig(string proxyUrl, string proxyUser, string proxyPassword, IsdsAuthenticatonType version, IdsCookieDelegate cookie, string ixsLpc)
		{
			m_oCookie = cookie;
		}

		public tDbReqStatus FindDataBox(tDbOwnerInfo query, ref tDbOwnersArray result, string user, string password, string certId, string targetUrl, IsdsAuthenticatonType version)
		{
			return Registr.FindDataBox(query, ref result, m_oCookie);
		}

		public tDbReqStatus CheckDataBox(string dbId, ref int dbState, string user, string password, string certId, string targetUrl, IsdsAuthenticatonType version)
		{
			return Registr.CheckDataBox(dbId, ref dbState, m_oCookie);
		}

		public tDbReqStatus GetDataBoxActivityStatus(string user, string password, string certId, string targetUrl, IsdsAuthenticatonType version, string dbId, DateTime from, DateTime to, ref string dbStatusSubmitDate, ref tdbPeriodsArray periods)
		{
			return Registr.GetDataBoxActivityStatus(dbId, from, to, ref periods, m_oCookie);
		}

		private GIsdsRegistr Registr
		{
			get { return (GIsdsRegistr)m_oUserProcess.CreateObject(typeof(GIsdsRegistr)); }
		}
	}
}
