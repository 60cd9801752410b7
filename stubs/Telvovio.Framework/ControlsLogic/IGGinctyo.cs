// Stand-in for the application-server logic behind the reader of types of organisation (GINCTYO).
using Telvovio.General;

namespace Telvovio.ControlsLogic.Interface
{
	public interface IGGinctyo
	{
		/// <summary>Řádek číselníku pro typ organizace (prázdná tabulka, když typ není)</summary>
		GGinctyoDataSet.SeznamDataTable ReadData(GInt16 typOrg);
	}
}
