namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce filtru cizích účtů (EKOSUCI)
	/// </summary>
	public enum ColEkosuci
	{
		bu_ci,
		sk_ci,
		mena,
		aktivita
	}
}
