namespace Telvovio.Esu.Interface
{
	/// <summary>Sloupce filtru zastupujících osob (GINDESU)</summary>
	public enum ColGindesu
	{
		IxsEsu, Lic, Poradi
	}
}
