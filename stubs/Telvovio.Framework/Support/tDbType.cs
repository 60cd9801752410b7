// Stand-in for Telvovio.Support.DataMessage.tDbType: the type of an ISDS data box (ISDS message schema).
namespace Telvovio.Support.DataMessage
{
	public enum tDbType
	{
		FO, PFO, PFO_ADVOK, PFO_DANPOR, PFO_INSSPR, PFO_AUDITOR, PFO_ZNALEC, PFO_TLUMOCNIK, PFO_REQ, PFO_ARCH, PFO_AIAT, PFO_AZI,
		PO, PO_ZAK, PO_REQ,
		OVM, OVM_NOTAR, OVM_EXEKUTORSKY_URAD, OVM_REQ, OVM_FO, OVM_PFO, OVM_PO
	}
}
