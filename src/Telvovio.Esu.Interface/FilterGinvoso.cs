namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce filtru vztahů subjektů (GINVOSO)
	/// </summary>
	public enum FilterGinvoso
	{
		ixs_esu2,
		typ_vztahu
	}
}
