namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Sloupce hlavičky hromadného ověření (szrshro) pro filtry
	/// </summary>
	public enum ColSzrshro
	{
		poradi_hro,
		ixs_fun,
		ais,
		agenda,
		agendova_role,
		duvod_ucel,
		aktivita,
		dat_zal
	}
}
