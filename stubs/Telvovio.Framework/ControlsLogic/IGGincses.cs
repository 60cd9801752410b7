// Stand-in for the application-server logic behind the reader of ISZR verification levels (GINCSES).
namespace Telvovio.ControlsLogic.Interface
{
	public interface IGGincses
	{
		GGincsesDataSet.SeznamDataTable ReadData();
	}
}
