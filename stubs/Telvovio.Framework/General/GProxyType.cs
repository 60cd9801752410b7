// Stand-in for the vendor framework (Telvovio.General): kind of proxy authentication for outside web services.
namespace Telvovio.General
{
	public enum GProxyType
	{
		None
	}
}
