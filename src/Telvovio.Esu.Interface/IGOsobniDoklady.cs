/*
 * Declares the personal documents of subjects: a filtered list, inserting or updating one row, and
 * saving a whole table. All of these use the typed GOsobniDokladyDataSet rows.
 */
using Telvovio.Esu.Interface.GOsobniDokladyDataSet;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Osobní doklady subjektů
	/// </summary>
	public interface IGOsobniDoklady
	{
		SeznamDataTable SeznamDokladu(GFilter<FilterOsobniDoklady>[] filters);
		void NovyDoklad(SeznamRow osobniDokladRow);
		void UpravDoklad(SeznamRow osobniDokladRow);
		void UlozDoklady(SeznamDataTable dokladyTable);
	}
}
