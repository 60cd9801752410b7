// Stand-in for the vendor framework (Telvovio.General.GeneratedBy): marker of the classes made by the client generator.
namespace Telvovio.General.GeneratedBy
{
	public interface GALClientGenerator482
	{
	}
}
