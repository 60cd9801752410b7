// Stand-in for Telvovio.ControlsLogic.Client.GReaderGincses: reader of the code list of ISZR verification levels, which the application server holds.
using Telvovio.ControlsLogic.Interface;
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Client
{
	public class GReaderGincses : GAppLogicClient
	{
		public GReaderGincses(GUserProcess userProcess) : base(userProcess) { }

		public GGincsesDataSet.SeznamDataTable ReadData()
		{
			return (GGincsesDataSet.SeznamDataTable)UserProcess.CreateObject(typeof(GGincsesDataSet.SeznamDataTable));
		}
	}
}
