/*
 * Plain transfer objects for finding Slovak subjects and checking their eDesk boxes. Criteria go
 * in, found subjects come out, and box checks take a uri and return yes/no answers.
 */
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Slovenský subjekt nalezený v ÚPVS
	/// </summary>
	public class GDohledaneSkSubjektyDto
	{
		public GString uri { get; set; }
		public GString ico { get; set; }
		public GString nazev { get; set; }
		public GString obec { get; set; }
		public GString ulice { get; set; }
		public GString psc { get; set; }
		public bool pravnicka_osoba { get; set; }
		public bool aktivni_schranka { get; set; }
	}

	/// <summary>
	/// Kritéria hledání slovenského subjektu; prázdné se nepoužije
	/// </summary>
	public class GDohledaniSkSubjektuPodleKriteriiInputDto
	{
		public GString uri { get; set; }
		public GString ico { get; set; }
		public GString nazev { get; set; }
		public GString obec { get; set; }
	}

	public class GOvereniZdaMaUriAktivniSchrankuNaDorucovaniDto
	{
		public GString uri { get; set; }
		/// <summary>
		/// A single bool cannot tell a missing box from an inactive one; OverEDeskSchrankuOutputDto
		/// splits these into existuje and aktivni.
		/// </summary>
		public bool ma_aktivni_schranku { get; set; }
	}

	public class OverEDeskSchrankuInputDto
	{
		/// <summary>adresa služby overEDeskSchranku</summary>
		public string url { get; set; }
		public GString uri { get; set; }
	}

	public class OverEDeskSchrankuOutputDto
	{
		public GString uri { get; set; }
		public bool existuje { get; set; }
		public bool aktivni { get; set; }
	}
}
