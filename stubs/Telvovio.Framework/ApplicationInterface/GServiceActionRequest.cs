// Stand-in for the vendor framework (Telvovio.General.ApplicationInterface): request envelope of a service action.
namespace Telvovio.General.ApplicationInterface
{
	public class GServiceActionRequest<T>
	{
		public T Data { get; set; }
	}
}
