namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce seznamu osobních dokladů pro filtry
	/// </summary>
	public enum FilterOsobniDoklady
	{
		id_dokladu,
		ixs_esu,
		druh_dokladu,
		cislo_dokladu,
		aktivita
	}
}
