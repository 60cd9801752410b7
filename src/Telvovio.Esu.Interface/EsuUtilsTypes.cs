using System.Collections.Generic;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Vstup načtení změnových souborů RÚIAN
	/// </summary>
	public class GNacistSouborZmenRUIANInputDto
	{
		/// <summary>Adresář, kam se stahují změnové soubory ze seznamu odkazů</summary>
		public string Adresar { get; set; }
	}

	/// <summary>
	/// Výsledek načtení změnových souborů RÚIAN
	/// </summary>
	public class GNacistSouborZmenRUIANRetDto
	{
		public GNacistSouborZmenRUIANRetDto()
		{
			Soubory = new List<string>();
		}

		public List<string> Soubory { get; private set; }
		public int PocetNovych { get; set; }
		public int PocetAktualizovanych { get; set; }
	}

	/// <summary>
	/// Načtený soubor pro dávkové založení subjektů: sloupce z hlavičky a hodnoty subjektů
	/// </summary>
	public class DavkoveZalozeniEsuDto
	{
		public DavkoveZalozeniEsuDto()
		{
			Sloupce = new List<string>();
			Subjekty = new List<Dictionary<string, string>>();
		}

		public string Soubor { get; set; }
		public List<string> Sloupce { get; private set; }
		public List<Dictionary<string, string>> Subjekty { get; private set; }
	}
}
