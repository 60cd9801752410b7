// Stand-in for ISDS (the outside register of data boxes): one data box that a caller puts into the register, with its activity periods and sub-boxes (PDS units).
using System.Collections.Generic;
using Telvovio.Ids2.Client.Proxy;
using Telvovio.Support.DataMessage;

namespace Telvovio.Ids2.Interface
{
	public class GIsdsSchranka : tDbOwnerInfo
	{
		public GIsdsSchranka()
		{
			Obdobi = new List<tdbPeriod>();
			Podschranky = new List<GIsdsPodschranka>();
		}

		/// <summary>Část obce adresy (jen ISDS v3)</summary>
		public string adDistrict { get; set; }
		/// <summary>Období aktivity schránky</summary>
		public List<tdbPeriod> Obdobi { get; private set; }
		/// <summary>Podschránky (organizační jednotky) schránky v adresáři PDS</summary>
		public List<GIsdsPodschranka> Podschranky { get; private set; }
	}

	public class GIsdsPodschranka
	{
		public string SubIDDS { get; set; }
		public string JmenoJednotky { get; set; }
		public string TypJednotky { get; set; }
	}
}
