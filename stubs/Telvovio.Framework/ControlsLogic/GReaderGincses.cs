// Stand-in for Telvovio.ControlsLogic.Client.GReaderGincses: reader of the code list of ISZR verification levels (GINCSES).
using Telvovio.ControlsLogic.Interface;
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Client
{
	public class GReaderGincses : GAppLogicClient
	{
		public GReaderGincses(GUserProcess userProcess) : base(userProcess) { }

		public GGincsesDataSet.SeznamDataTable ReadData()
		{
			return ((IGGincses)UserProcess.CreateObject(typeof(IGGincses))).ReadData();
		}
	}
}
