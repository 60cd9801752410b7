using System.Collections.Generic;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Převod položky subjektu (ColGinsesu) na sloupec v GINIS (GINSESU) a na položku externího registru.
	/// </summary>
	public class GEsuPolozkaConverter
	{
		// položky majitele datové schránky v ISDS; ISDS rodné číslo nevede, osobu určuje datum narození
		private static readonly Dictionary<string, string> s_oIsds = new Dictionary<string, string>
		{
			{ "id_ds", "dbID" }, { "id_gex", "dbID" }, { "typ_esu", "dbType" }, { "nazev", "firmName" }, { "ob_jmeno", "firmName" }, { "ico", "ic" },
			{ "jmeno", "pnFirstName" }, { "prijmeni", "pnLastName" }, { "rod_prijmeni", "pnLastNameAtBirth" }, { "rodne_cislo", "biDate" },
			{ "dat_nar", "biDate" }, { "misto_nar", "biCity" }, { "obec", "adCity" }, { "cast_obce", "adDistrict" }, { "ulice", "adStreet" },
			{ "cpop", "adNumberInMunicipality" }, { "cor", "adNumberInStreet" }, { "psc", "adZipCode" }, { "stat", "adState" }
		};

		// položky organizace a obyvatele ve VERA
		private static readonly Dictionary<string, string> s_oVera = new Dictionary<string, string>
		{
			{ "nazev", "name" }, { "ob_jmeno", "official_name" }, { "ico", "company_id" }, { "jmeno", "firstname" }, { "prijmeni", "lastname" },
			{ "rod_prijmeni", "born_lastname" }, { "dat_nar", "birthday" }, { "rodne_cislo", "birth_number" }, { "tit_pred", "title1" },
			{ "tit_za", "title2" }, { "misto_nar", "birth_place" }, { "obec", "city" }, { "cast_obce", "city_part" }, { "ulice", "street_name" },
			{ "cpop", "house_number" }, { "cor", "number_add" }, { "psc", "postcode" }, { "stat", "state" }
		};

		/// <summary>Sloupec položky v GINIS</summary>
		public string GIN(ColGinsesu polozka)
		{
			return polozka.Sloupec();
		}

		/// <summary>Položka ve VERA; null, když ji VERA nevede</summary>
		public string Vera(ColGinsesu polozka)
		{
			return Polozka(s_oVera, polozka);
		}

		/// <summary>Položka v registru; schránka fyzické osoby má tytéž položky ISDS. Null, když ji registr nevede.</summary>
		public string GetRegValue(EsuRegistry registr, ColGinsesu polozka)
		{
			return Polozka(registr == EsuRegistry.eVera_Tore ? s_oVera : s_oIsds, polozka);
		}

		private string Polozka(Dictionary<string, string> registr, ColGinsesu polozka)
		{
			string nazev;
			return registr.TryGetValue(GIN(polozka) ?? "", out nazev) ? nazev : null;
		}
	}
}
