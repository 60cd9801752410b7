// Stand-in for the vendor framework (Telvovio.General.ApplicationInterface): the envelope of a service action's input.
namespace Telvovio.General.ApplicationInterface
{
	public class GServiceActionRequest<T>
	{
		public T Data { get; set; }
	}
}
