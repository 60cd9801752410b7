namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce subjektu ESU (GINSESU); zde jen členy, které potřebuje gord_esu
	/// </summary>
	public enum ColGinsesu
	{
		Nazev,
		Ico,
		Obec
	}
}
