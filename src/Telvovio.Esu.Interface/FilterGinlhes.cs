namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce filtru logu hledání (GINLHES)
	/// </summary>
	public enum FilterGinlhes
	{
		duvod_hes,
		ixp,
		akt_znacka
	}
}
