using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Zveřejněné účty plátců DPH (EKOSDUC)
	/// </summary>
	public interface IGEkosduc
	{
		GEkosducDataSet.SeznamDataTable Seznam(GFilter<FilterEkosduc>[] filters);
	}
}
