// Stand-in for Telvovio.Ids2.Interface.v3xsd.tDbOwnerInfoExt2: owner of an ISDS data box as FindDataBox2 (ISDS v3) asks for it.
using System;

namespace Telvovio.Ids2.Interface.v3xsd
{
	public class tDbOwnerInfoExt2
	{
		public string dbID { get; set; }
		public tDbType? dbType { get; set; }
		public string ic { get; set; }
		public string pnGivenNames { get; set; }
		public string pnLastName { get; set; }
		public string firmName { get; set; }
		public DateTime? biDate { get; set; }
		public string biCity { get; set; }
		public string biCounty { get; set; }
		public string adCity { get; set; }
		public string adStreet { get; set; }
		public string adNumberInStreet { get; set; }
		public string adNumberInMunicipality { get; set; }
		public string adZipCode { get; set; }
		public string adState { get; set; }
	}
}
