// Stand-in for Telvovio.ControlsLogic.Client.GReaderGinspsc: reader of the postcode code list, which the application server filters.
using Telvovio.ControlsLogic.Interface;
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Client
{
	public class GReaderGinspsc : GAppLogicClient
	{
		public GReaderGinspsc(GUserProcess userProcess) : base(userProcess) { }

		public GGinspscDataSet.SeznamDataTable ReadData(GFilter<FilterGinspsc>[] filters)
		{
			return ((IGGinspsc)UserProcess.CreateObject(typeof(IGGinspsc))).ReadData(filters);
		}
	}
}
