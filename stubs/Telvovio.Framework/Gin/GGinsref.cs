// Stand-in for Telvovio.Gin.Client.GGinsref: the detail of a referent (user) of the installation, read from the GIN tables (Telvovio.Gin.GGinRegistr).
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Gin.Client
{
	public class GGinsref
	{
		private readonly GUserProcess m_oUserProcess;

		public GGinsref(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
			Oc = GString.Null;
		}

		/// <summary>Osobní číslo referenta</summary>
		public GString Oc { get; private set; }

		public void ReadGinsrefDetail(GString ixsRef)
		{
			string oc;
			GGinRegistr registr = (GGinRegistr)m_oUserProcess.CreateObject(typeof(GGinRegistr));
			Oc = registr.OsobniCislaReferentu.TryGetValue(ixsRef.BaseValueTrimmed, out oc) ? new GString(oc) : GString.Null;
		}
	}
}
