namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce filtru číselníku GINCPSU
	/// </summary>
	public enum FilterGincpsu
	{
		kod,
		nazev
	}
}
