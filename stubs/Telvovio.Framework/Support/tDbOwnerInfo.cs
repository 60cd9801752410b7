// Stand-in for Telvovio.Support.DataMessage.tDbOwnerInfo: owner of an ISDS data box, as FindDataBox asks for it and answers it.
using System;

namespace Telvovio.Support.DataMessage
{
	public class tDbOwnerInfo
	{
		public string dbID { get; set; }
		public tDbType? dbType { get; set; }
		public string ic { get; set; }
		public string pnFirstName { get; set; }
		public string pnMiddleName { get; set; }
		public string pnLastName { get; set; }
		public string pnLastNameAtBirth { get; set; }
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
		public string email { get; set; }
		public string telNumber { get; set; }
		/// <summary>Stav schránky v ISDS: 1 přístupná, ostatní nepřístupná</summary>
		public int? dbState { get; set; }
	}
}
