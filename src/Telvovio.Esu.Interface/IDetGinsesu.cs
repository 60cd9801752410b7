/*
 * Maps GINSESU column names and a few other keys to Czech labels through one static,
 * case-insensitive dictionary.
 */
using System;
using System.Collections.Generic;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Popisy položek subjektu pro obrazovky ověření.
	/// </summary>
	public static class IDetGinsesu
	{
		/// <summary>
		/// Keys must stay distinct when case is ignored, or the initializer throws when the type is
		/// first used. Several keys share a label, e.g. rc and rodne_cislo.
		/// </summary>
		private static readonly Dictionary<string, string> s_oPopisy = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ID", "ID subjektu" }, { "ixs_esu", "ID subjektu" }, { "id_ds", "ID datové schránky" }, { "id_gex", "ID schránky GEX" },
			{ "typ", "Typ datové schránky" }, { "typ_esu", "Typ subjektu" }, { "nazev", "Název" }, { "ob_jmeno", "Obchodní jméno" },
			{ "ico", "IČO" }, { "dic", "DIČ" }, { "jmeno", "Jméno" }, { "prijmeni", "Příjmení" }, { "rod_prijmeni", "Rodné příjmení" },
			{ "tit_pred", "Titul před" }, { "tit_za", "Titul za" }, { "dat_nar", "Datum narození" }, { "misto_nar", "Místo narození" },
			{ "rodne_cislo", "Rodné číslo" }, { "rc", "Rodné číslo" }, { "obec", "Obec" }, { "cast_obce", "Část obce" }, { "ulice", "Ulice" },
			{ "cpop", "Číslo popisné" }, { "cor", "Číslo orientační" }, { "psc", "PSČ" }, { "stat", "Stát" }, { "tel", "Telefon" },
			{ "mail", "E-mail" }, { "aktivita ds", "Aktivita datové schránky" }
		};

		/// <summary>Popis položky (sloupce GINSESU, i v hranatých závorkách); neznámá položka se vrací, jak je</summary>
		public static string DejNazevDBSloupceTxt(string polozka)
		{
			string popis;
			// Trace: " [ICO] " is trimmed to "[ICO]", loses its brackets and matches ico. A null
			// input becomes an empty key, misses, and null comes back.
			return s_oPopisy.TryGetValue((polozka ?? "").Trim().Trim('[', ']'), out popis) ? popis : polozka;
		}
	}
}
