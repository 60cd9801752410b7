namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce filtru plátců DPH (EKOSDIC)
	/// </summary>
	public enum FilterEkosdic
	{
		dic,
		priz_nesp_pla
	}
}
