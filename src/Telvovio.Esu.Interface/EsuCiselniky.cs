namespace Telvovio.Esu.Interface
{
	/// <summary>Sloupce protokolu ověření v externím registru (GINTORE)</summary>
	public enum ColGintore
	{
		log_por_cislo, id_reg, polozka
	}

	/// <summary>Oblíbené subjekty</summary>
	public enum FavouriteCriteria
	{
		NotFavourite, Uzivatel
	}

	/// <summary>Externí registry, s nimiž se subjekt porovnává</summary>
	public enum EsuRegistry
	{
		ISDS, Fyzicka, eVera_Tore
	}

	/// <summary>Registry ověření podle idReg</summary>
	public enum RegisterEnum
	{
		Gindesu = 70
	}

	/// <summary>Čísla hlášení modulu ESU</summary>
	public enum GCommonPo
	{
		mas_objev1dsIN = 23420041,
		NeAktivniDs_mas_objev1 = mas_objev1dsIN,
		mas_objev2 = 23400102,
		mas_objev6 = 23400106,
		mas_objev9 = 23400109,
		mas_objev10 = 23400110,
		mas_objev15 = 23400115,
		mas_objev25 = 23420045,
		mas_objev27 = 23420047
	}
}
