// Stand-in for Telvovio.Tools.eSAT.GWflLog: the workflow log the subject detail creates; the client calls nothing on it.
using Telvovio.General.ApplicationClient;

namespace Telvovio.Tools.eSAT
{
	public class GWflLog : GAppLogicClient
	{
		public GWflLog(GUserProcess userProcess) : base(userProcess) { }
	}
}
