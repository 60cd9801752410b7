// Stand-in for the vendor framework (Telvovio.General.ApplicationInterface): response envelope of a service action.
namespace Telvovio.General.ApplicationInterface
{
	public class GServiceActionResponse<T>
	{
		public T Data { get; set; }
	}
}
