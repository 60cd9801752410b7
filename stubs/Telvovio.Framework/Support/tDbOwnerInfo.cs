// Stand-in for Telvovio.Support.DataMessage: the ISDS data-box owner record and box types.
using System;

namespace Telvovio.Support.DataMessage
{
	public enum tDbType
	{
		FO, PFO, PO, OVM, OVM_EXEKUTORSKY_URAD, OVM_NOTAR, OVM_REQ, OVM_FO, OVM_PFO, OVM_PO, PFO_ADVOK, PFO_DANPOR,
		PFO_INSSPR, PFO_AUDITOR, PFO_ZNALEC, PFO_TLUMOCNIK, PO_REQ, PO_ZAK, PFO_REQ, PFO_ARCH, PFO_AIAT, PFO_AZI
	}

	/// <summary>Vlastník datové schránky</summary>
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
	}
}
