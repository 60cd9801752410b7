// Stand-in for the vendor framework (Telvovio.General.ApplicationInterface): response envelope of a service list.
using System.Collections.Generic;

namespace Telvovio.General.ApplicationInterface
{
	public class GServiceListResponse<T>
	{
		public GServiceListResponse()
		{
			Data = new List<T>();
		}

		public List<T> Data { get; set; }
	}
}
