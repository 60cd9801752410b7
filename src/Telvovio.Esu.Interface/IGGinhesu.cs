/*
 * Declares writing to the subject change and view history and GDPR logging of what a result table
 * showed. It also provides the mask texts for hidden or anonymised values and the removal of old
 * subjects.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Historie změn a nahlížení na subjekty (GINHESU)
	/// </summary>
	public interface IGGinhesu
	{
		void PridejZmenuDoHistorie(GString ixsEsu, GInt16 zmenaEsu, GInt16 updEsu, GInt16 typAg, GInt16 urPri, GInt16 zInt, GString ixsPrev, GString ixsEko, GInt16 aktivita, GString ixp, GString aktZnacka, GString duvodUcel, GString seznamUdaju);
		void PridejZmenuDoHistorieGdpr(GString ixsEsu, GInt16 typEsu, EsuZmenaHistorie zmenaEsu, GInt16 typAg, GInt16 zInt, GString ixp);
		void PridejZmenuDoHistorieGdpr(GString ixsEsu, GInt16 typEsu, EsuZmenaHistorie zmenaEsu, GInt16 typAg, GInt16 zInt, GString ixp, GString duvodUcel, GString seznamUdaju);
		void PridejZmenuDoHistorieZoGdpr(GString ixsEsu, GString licZast, GInt16 porZast, GInt16 typEsu, GInt16 typZast, EsuZoZmenaHistorie zmenaEsu, GInt16 typAg, GInt16 zInt, GString ixp);
		string ConstEsuTxtMaskNezobrazeno();
		string ConstEsuTxtMaskAnonymizovano();
		/// <summary>
		/// Column names are passed as strings, so one method can log any DataTable. The caller
		/// names where the subject, type, ixp and representative values sit.
		/// </summary>
		void ZalogujGdpr(DataTable result, EsuZmenaHistorie zmena, string sloupecIxsEsu, string sloupecTypEsu, string sloupecIxp, string sloupecLicZast, string sloupecPorZast, string sloupecTypZo, string duvodUcel, string seznamUdaju);
		/// <summary>
		/// jenTest, the int result and the out text of the last error are returned together, and
		/// maxPocetMazanych is passed alongside the day limit given as a string.
		/// </summary>
		int OdstraneniEsuStarychXDniTest(string lhutaDnuS, GInt32 maxPocetMazanych, bool jenTest, out string poslChybaTxt);
	}
}
