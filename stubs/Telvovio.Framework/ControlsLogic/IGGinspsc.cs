// Stand-in for the application-server logic behind the postcode code list reader (GINSPSC).
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Interface
{
	public interface IGGinspsc
	{
		GGinspscDataSet.SeznamDataTable ReadData(GFilter<FilterGinspsc>[] filters);
	}
}
