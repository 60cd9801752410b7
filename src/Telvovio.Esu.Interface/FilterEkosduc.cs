namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce filtru zveřejněných účtů plátců DPH (EKOSDUC); DIC je číselná část DIČ
	/// </summary>
	public enum FilterEkosduc
	{
		DIC,
		bu_txt
	}
}
