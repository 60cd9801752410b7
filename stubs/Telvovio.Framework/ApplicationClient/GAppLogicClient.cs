// Stand-in for the vendor framework (Telvovio.General.ApplicationClient): base of the client application logic classes.
using Telvovio.General;

namespace Telvovio.General.ApplicationClient
{
	public class GAppLogicClient
	{
		private readonly IGLogger m_oLog;

		public GAppLogicClient(GUserProcess userProcess)
		{
			UserProcess = userProcess;
			m_oLog = GLogManager.CurrentClassLogger();
		}

		public GUserProcess UserProcess { get; private set; }
		public GConfiguration Configuration { get { return UserProcess.Configuration; } }
		public GSessionInfo SessionInfo { get { return UserProcess.SessionInfo; } }
		protected IGLogger Log { get { return m_oLog; } }

		public static T Clone<T>(T value) where T : GDbType
		{
			return value == null ? null : (T)value.Clone();
		}

		/// <summary>Zkopíruje hodnotu do existujícího objektu cíle.</summary>
		public static void CopyGValue(IGDbType target, IGDbType source)
		{
			((GDbType)target).DbValue = source == null ? null : ((GDbType)source).DbValue;
		}

		public static void SetToUnchanged(IGDbType value)
		{
		}
	}
}
