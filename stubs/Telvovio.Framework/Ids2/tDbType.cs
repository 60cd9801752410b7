// Stand-in for Telvovio.Ids2.Interface.v3xsd.tDbType: the type of an ISDS data box (ISDS v3 schema).
namespace Telvovio.Ids2.Interface.v3xsd
{
	public enum tDbType
	{
		FO, PFO, PFO_ADVOK, PFO_DANPOR, PFO_INSSPR, PFO_AUDITOR, PFO_ZNALEC, PO, PO_ZAK, PO_REQ, OVM, OVM_NOTAR, OVM_EXEKUTORSKY_URAD, OVM_REQ
	}
}
