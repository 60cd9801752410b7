// Stand-in for Telvovio.Ids2.Client.Proxy.tdbPeriodsArray: the activity periods of a data box that ISDS GetDataBoxActivityStatus answers.
using System;

namespace Telvovio.Ids2.Client.Proxy
{
	public class tdbPeriodsArray
	{
		public tdbPeriod[] dbPeriod { get; set; }
	}

	public class tdbPeriod
	{
		public DateTime PeriodFrom { get; set; }
		public DateTime PeriodTo { get; set; }
		public int DbState { get; set; }
	}
}
