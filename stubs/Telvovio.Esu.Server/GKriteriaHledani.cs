// Stand-in for the ESU application server: turns the criteria of a register search into conditions for GFiltr.
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public static class GKriteriaHledani
	{
		/// <summary>Přidá podmínku na sloupec, jen když je hodnota zadaná (ne null, ne Null, ne prázdný text).</summary>
		public static void Pridej(List<GFilter<string>> filtry, string sloupec, IGDbType hodnota, OperatorEnum op = OperatorEnum.Equal)
		{
			if (hodnota == null || hodnota.IsNull || (hodnota is GString && ((GString)hodnota).BaseValueTrimmed == ""))
				return;
			filtry.Add(new GFilter<string>(sloupec, op, hodnota));
		}

		/// <summary>Text bez mezer okolo; null i Null jsou prázdný text.</summary>
		public static string Txt(this GString hodnota)
		{
			return (object)hodnota == null ? "" : hodnota.BaseValueTrimmed;
		}
	}
}
