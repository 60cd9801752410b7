/*
 * Plain bag of resident search criteria. Its property names match the VERA item names in
 * GEsuPolozkaConverter's map, and each stays unset until a caller assigns it.
 */
using System;
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Kritéria hledání obyvatele ve VERA; hodnota končící "*" je začátek textu
	/// </summary>
	public class GEsuVeraObyvatel
	{
		public GString firstname { get; set; }
		public GString lastname { get; set; }
		public GString born_lastname { get; set; }
		public GString title1 { get; set; }
		public GString title2 { get; set; }
		public GString birth_place { get; set; }
		/// <summary>
		/// Only birthday is a nullable DateTime rather than a G type, so an absent date is plain
		/// null.
		/// </summary>
		public DateTime? birthday { get; set; }
		public GString city { get; set; }
		public GString city_part { get; set; }
		public GString street_name { get; set; }
		public GString house_number { get; set; }
		public GString number_add { get; set; }
		public GString postcode { get; set; }
		public GString state { get; set; }
		public GString birth_number { get; set; }
	}
}
