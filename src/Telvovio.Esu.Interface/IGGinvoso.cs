/*
 * Declares relations between two subjects: an existence check for a relation type, a listing for
 * the first subject, and saving one row.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Vztahy mezi subjekty (GINVOSO)
	/// </summary>
	public interface IGGinvoso
	{
		bool ExistujeVztah(GString ixsEsu1, GString ixsEsu2, GInt16 typVztahu);
		GGinvosoDataSet.SeznamDataTable Seznam(GString ixsEsu1, GFilter<FilterGinvoso>[] filters);
		void Uloz(GGinvosoDataSet.SeznamRow row);
	}
}
