using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Porovnání hodnoty položky v GINIS s hodnotou v externím registru.
	/// </summary>
	public static class IGEsuCommon
	{
		/// <summary>
		/// Rozdíl hodnot: 0 shoda, 1 malý rozdíl (jen velikost písmen, diakritika, mezery a interpunkce), 2 významný rozdíl.
		/// Malý rozdíl se při ignorujMaleRozdily hlásí jako shoda; ignorujZaverecnaCisla nebere v úvahu čísla na konci (Praha 4 = Praha).
		/// </summary>
		public static void ExtRegShodnostPolozek(string hodnotaGinis, string hodnotaExt, out short rozdil, out string rozdilTxt, bool ignorujMaleRozdily, bool ignorujZaverecnaCisla = false)
		{
			string ginis = (hodnotaGinis ?? "").Trim();
			string ext = (hodnotaExt ?? "").Trim();
			if (ignorujZaverecnaCisla)
			{
				ginis = Regex.Replace(ginis, @"[\s\d]+$", "");
				ext = Regex.Replace(ext, @"[\s\d]+$", "");
			}
			if (ginis == ext)
				rozdil = 0;
			else if (Zaklad(ginis) == Zaklad(ext))
				rozdil = (short)(ignorujMaleRozdily ? 0 : 1);
			else
				rozdil = 2;
			rozdilTxt = rozdil == 0 ? "Shoda" : rozdil == 1 ? "Malý rozdíl" : "Významný rozdíl";
		}

		// jen písmena a číslice, malá a bez diakritiky
		private static string Zaklad(string hodnota)
		{
			return new string(hodnota.Normalize(NormalizationForm.FormD)
				.Where(c => char.IsLetterOrDigit(c) && CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
				.Select(char.ToLowerInvariant).ToArray());
		}
	}
}
