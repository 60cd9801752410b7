// Stand-in for Telvovio.Ids2.Client.PdsGAdresarDatovychSchranek: the client of the PDS directory of data boxes and their sub-boxes; it searches the ISDS register.
using System.Data;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Ids2.Client
{
	public class PdsGAdresarDatovychSchranek
	{
		private readonly GUserProcess m_oUserProcess;

		public PdsGAdresarDatovychSchranek(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
		}

		// adresa a přihlášení PDS: adresář je v procesu, spojení se nenavazuje
		public void SetPdsConfig(string url, string user, string password)
		{
		}

		public DataTable HledejSsl(string filtr, string idDs, string typJednotky, int maxCount)
		{
			return ((GIsdsRegistr)m_oUserProcess.CreateObject(typeof(GIsdsRegistr))).HledejSsl(filtr, idDs, typJednotky, maxCount);
		}
	}
}
