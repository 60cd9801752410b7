// Stand-in for Telvovio.Ids2.Client.IsdsDataBoxSearchWs: the client of the ISDS db_search web service, called directly; it reaches the ISDS register.
using System;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Client.Proxy;
using Telvovio.Ids2.Client.ws;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;

namespace Telvovio.Ids2.Client
{
	public class IsdsDataBoxSearchWs
	{
		private readonly GUserProcess m_oUserProcess;
		private IdsCookieDelegate m_oCookie;

		public IsdsDataBoxSearchWs(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
		}

		// adresa a přihlašovací údaje: registr ISDS je v procesu, spojení se nenavazuje; drží se jen cookie relace
		public void SetConfig(string url, string user, string password, IsdsAuthenticatonType version, IdsCookieDelegate cookie)
		{
			m_oCookie = cookie;
		}

		public void SetConfig(string url, string certId, IsdsAuthenticatonType version, IdsCookieDelegate cookie)
		{
			m_oCookie = cookie;
		}

		public void SetConfig(string url, string certId, string user, string password, IsdsAuthenticatonType version, IdsCookieDelegate cookie)
		{
			m_oCookie = cookie;
		}

		public tDbReqStatus FindDataBox(tDbOwnerInfo query, ref tDbOwnersArray result)
		{
			return Registr.FindDataBox(query, ref result, m_oCookie);
		}

		public tDbReqStatus CheckDataBox(string dbId, ref int dbState)
		{
			return Registr.CheckDataBox(dbId, ref dbState, m_oCookie);
		}

		public tDbReqStatus GetDataBoxActivityStatus(string dbId, DateTime from, DateTime to, ref string dbStatusSubmitDate, ref tdbPeriodsArray periods)
		{
			return Registr.GetDataBoxActivityStatus(dbId, from, to, ref periods, m_oCookie);
		}

		private GIsdsRegistr Registr
		{
			get { return (GIsdsRegistr)m_oUserProcess.CreateObject(typeof(GIsdsRegistr)); }
		}
	}
}
