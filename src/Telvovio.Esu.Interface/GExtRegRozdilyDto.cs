namespace Telvovio.Esu.Interface
{
	/// <summary>Porovnaná položka subjektu s hodnotou v externím registru</summary>
	public class GExtRegRozdilyDto
	{
		public string polozka { get; set; }
		public string polozka_txt { get; set; }
		public string hodnota_ginis { get; set; }
		public string hodnota_ext { get; set; }
		public short rozdil { get; set; }
		public string rozdil_txt { get; set; }
	}
}
