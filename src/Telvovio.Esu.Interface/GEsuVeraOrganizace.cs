using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Kritéria hledání organizace ve VERA; hodnota končící "*" je začátek textu
	/// </summary>
	public class GEsuVeraOrganizace
	{
		public GString name { get; set; }
		public GString official_name { get; set; }
		public GString company_id { get; set; }
		public GString city { get; set; }
		public GString city_part { get; set; }
		public GString street_name { get; set; }
		public GString house_number { get; set; }
		public GString number_add { get; set; }
		public GString postcode { get; set; }
		public GString state { get; set; }
	}
}
