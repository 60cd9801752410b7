// Stand-in for Telvovio.Iszr.Client: the connection settings of an ISZR call and its call-log information.
using Telvovio.General.ApplicationClient;

namespace Telvovio.Iszr.Client
{
	/// <summary>Údaje žádosti o informaci z ISZR</summary>
	public class ZadostInfoIszrType
	{
		public string Agenda { get; set; }
		public string AgendovaRole { get; set; }
		public string DuvodUcel { get; set; }
		public string Ovm { get; set; }
		public int Ais { get; set; }
	}

	public class ISZRConfiguration
	{
		public ISZRConfiguration()
		{
			ISZR_ZadostInfoIszr = new ZadostInfoIszrType();
			WS_SyncMode = true;
		}

		public bool WS_SyncMode { get; set; }
		public string WS_FakeResponseFile { get; set; }
		public ZadostInfoIszrType ISZR_ZadostInfoIszr { get; private set; }
	}

	public class ISZRCallLogInformation
	{
		public string AktZnacka { get; set; }
		public string Ixp { get; set; }
	}

	public class GISZRConfigurationFactory
	{
		private readonly GUserProcess m_oUserProcess;

		public GISZRConfigurationFactory(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
		}

		/// <summary>Konfigurace instalace: výchozí agenda, role a důvod ze sdílené logiky</summary>
		public ISZRConfiguration CreateISZRGINISConfiguration()
		{
			GSharedLogic sl = m_oUserProcess.SharedLogic;
			ISZRConfiguration cfg = new ISZRConfiguration();
			cfg.ISZR_ZadostInfoIszr.Agenda = sl.IszrDefaultAgenda.BaseValueTrimmed;
			cfg.ISZR_ZadostInfoIszr.AgendovaRole = sl.IszrDefaultRole.BaseValueTrimmed;
			cfg.ISZR_ZadostInfoIszr.DuvodUcel = sl.IszrDefaultDuvodUcel.BaseValueTrimmed;
			cfg.ISZR_ZadostInfoIszr.Ovm = sl.IszrOvm.BaseValueTrimmed;
			cfg.ISZR_ZadostInfoIszr.Ais = sl.IszrAis;
			return cfg;
		}
	}
}
