// Stand-in for Telvovio.ControlsLogic.Interface.FilterGinspsc: filter columns of the postcode code list (GINSPSC).
namespace Telvovio.ControlsLogic.Interface
{
	public enum FilterGinspsc
	{
		Stat,
		Psc
	}
}
