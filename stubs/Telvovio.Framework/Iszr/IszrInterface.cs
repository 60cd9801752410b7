// Stand-in for Telvovio.Iszr.Interface: the ISZR answer header and the authorisation part of a request (xsd-generated types).
using System;

namespace Telvovio.Iszr.Interface
{
	/// <summary>Kód výsledku volání; starší generace schématu píše OK jako Item0.</summary>
	public enum VysledekKodType
	{
		OK = 0,
		Item0 = OK,
		CHYBA = 2
	}

	public class VysledekDetailType
	{
		public string VysledekSubKod { get; set; }
		public string VysledekPopis { get; set; }
	}

	public class StatusType
	{
		public VysledekKodType VysledekKod { get; set; }
		public VysledekDetailType[] VysledekDetail { get; set; }
	}

	/// <summary>Hlavička odpovědi ISZR</summary>
	public class OdpovedInfoType
	{
		public DateTime CasOdpovedi { get; set; }
		public string IszrZadostId { get; set; }
		public StatusType Status { get; set; }
	}

	public class AutorizaceType1
	{
		public string SeznamUdaju { get; set; }
		public int MaximalniPocetZaznamu { get; set; }
		public bool MaximalniPocetZaznamuSpecified { get; set; }
	}
}
