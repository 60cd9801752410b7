using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Detail subjektu ESU pro porovnání; zde jen položky, které potřebuje klient
	/// </summary>
	public class DetailEsuDto
	{
		public GString ixs_esu { get; set; }
		public GString ico { get; set; }
		public GString nazev { get; set; }
		public GString obec { get; set; }
	}
}
