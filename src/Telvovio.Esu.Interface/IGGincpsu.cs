/*
 * Declares one filtered listing over GINCPSU, returned as a typed data table.
 */
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Číselník GINCPSU
	/// </summary>
	public interface IGGincpsu
	{
		GGincpsuDataSet.SeznamDataTable Seznam(GFilter<FilterGincpsu>[] filters);
	}
}
