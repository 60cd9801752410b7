/*
 * Defines the filter columns and the row shape of the subject list, plus a wrapper that pairs a
 * list of such rows with an ixp value.
 */
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Members are camel-case forms of the DTO's snake-case properties, e.g. numZast for num_zast
	/// and urPri for ur_pri. verifikace and fastFilter have no matching property.
	/// </summary>
	public enum FilterGinsesuPol
	{
		ixsEsu,
		lic,
		aktivita,
		nazev,
		ico,
		numZast,
		esuTxt,
		idDs,
		porZast,
		zastTxt,
		aktivitaZast,
		typEsu,
		ixp,
		urPri,
		/// <summary>čtení pro ověření záznamu (klient anonymizuje a doplní insolvenci a stav ISZR)</summary>
		verifikace,
		fastFilter
	}

	/// <summary>
	/// Řádek seznamu: subjekt, případně s jednou svou zastupující osobou (por_zast)
	/// </summary>
	public class GGinsesuPolDto : IGDto
	{
		public GString ixs_esu { get; set; }
		public GString lic { get; set; }
		public GInt16 aktivita { get; set; }
		public GString nazev { get; set; }
		public GString ico { get; set; }
		public GInt16 num_zast { get; set; }
		public GString esu_txt { get; set; }
		public GString id_ds { get; set; }
		public GInt16 por_zast { get; set; }
		public GString zast_txt { get; set; }
		public GInt16 aktivita_zast { get; set; }
		public GInt16 typ_esu { get; set; }
		public GString insolvence { get; set; }
		public GInt16 ur_pri { get; set; }
		/// <summary>
		/// anonymizovano is the only GBoolean here. The iszr state is a GInt16, with a separate
		/// iszrTxt string beside it.
		/// </summary>
		public GBoolean anonymizovano { get; set; }
		public GInt16 iszr { get; set; }
		public GString iszrTxt { get; set; }
		public GString rc { get; set; }
		public GString dic { get; set; }
		public GInt16 stat { get; set; }
		public GDate dat_nar { get; set; }
		public GString stat_txt { get; set; }
		public GString obec { get; set; }
		public GString psc { get; set; }
		public GString ulice { get; set; }
		public GString tel { get; set; }
		public GString zkratka { get; set; }
		public GString mail { get; set; }
		public GString cpop { get; set; }
		public GInt16 priz_dph { get; set; }
		public GString ixs_prev { get; set; }
		public GString oc { get; set; }
		public GString jmeno { get; set; }
		public GString prijmeni { get; set; }
		public GString tit_pred { get; set; }
		public GString tit_za { get; set; }
		public GInt16 typ_zo { get; set; }
		public GString ixp { get; set; }
		public GInt16 stupen_ver { get; set; }
	}

	public class GGinsesuPolZalogujGDPRDto
	{
		/// <summary>
		/// seznam is not initialised, so it stays null until assigned. Code that builds this DTO
		/// must set it before anything iterates it.
		/// </summary>
		public IList<GGinsesuPolDto> seznam { get; set; }
		public GString ixp { get; set; }
	}
}
