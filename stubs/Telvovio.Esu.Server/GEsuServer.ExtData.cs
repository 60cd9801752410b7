// Stand-in for the ESU application server: the outside registers ARES and VERA as records the caller fills, searched by the criteria given.
using System.Collections.Generic;
using System.Data;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuExtData
	{
		/// <summary>ARES: ekonomické subjekty podle služby (TypSluzby), jak je naplní volající</summary>
		public EsuEkonomickySubjektDataSet Ares { get; } = new EsuEkonomickySubjektDataSet();

		/// <summary>VERA: organizace, jak je naplní volající</summary>
		public GVeraOrganizaceDataTable VeraOrganizace { get; } = new GVeraOrganizaceDataTable();

		/// <summary>VERA: obyvatelé, jak je naplní volající</summary>
		public GVeraObyvatelDataTable VeraObyvatele { get; } = new GVeraObyvatelDataTable();

		public EsuEkonomickySubjektDataSet DetailEkoSubjektu(GString ico, int typSluzby)
		{
			EsuEkonomickySubjektDataSet ds = new EsuEkonomickySubjektDataSet();
			GFilter<string>[] filtry = { new GFilter<string>("ICO", ico), new GFilter<string>("TypSluzby", new GInt16(typSluzby)) };
			GFiltr.VyberDo(ds.EkonomickySubjekt, Ares.EkonomickySubjekt, filtry);
			return ds;
		}

		public DataTable VeraHledejOrganizaci(GEsuVeraOrganizace parametry)
		{
			List<GFilter<string>> filtry = new List<GFilter<string>>();
			KriteriumVera(filtry, "name", parametry.name);
			KriteriumVera(filtry, "official_name", parametry.official_name);
			KriteriumVera(filtry, "company_id", parametry.company_id);
			KriteriumVera(filtry, "city", parametry.city);
			KriteriumVera(filtry, "city_part", parametry.city_part);
			KriteriumVera(filtry, "street_name", parametry.street_name);
			KriteriumVera(filtry, "house_number", parametry.house_number);
			KriteriumVera(filtry, "number_add", parametry.number_add);
			KriteriumVera(filtry, "postcode", parametry.postcode);
			KriteriumVera(filtry, "state", parametry.state);
			return GFiltr.VyberKopii(VeraOrganizace, filtry.ToArray());
		}

		public DataTable VeraHledejObyvatele(GEsuVeraObyvatel parametry)
		{
			List<GFilter<string>> filtry = new List<GFilter<string>>();
			KriteriumVera(filtry, "firstname", parametry.firstname);
			KriteriumVera(filtry, "lastname", parametry.lastname);
			KriteriumVera(filtry, "born_lastname", parametry.born_lastname);
			KriteriumVera(filtry, "title1", parametry.title1);
			KriteriumVera(filtry, "title2", parametry.title2);
			KriteriumVera(filtry, "birth_place", parametry.birth_place);
			if (parametry.birthday.HasValue)
				filtry.Add(new GFilter<string>("birthday", new GDate(parametry.birthday.Value)));
			KriteriumVera(filtry, "city", parametry.city);
			KriteriumVera(filtry, "city_part", parametry.city_part);
			KriteriumVera(filtry, "street_name", parametry.street_name);
			KriteriumVera(filtry, "house_number", parametry.house_number);
			KriteriumVera(filtry, "number_add", parametry.number_add);
			KriteriumVera(filtry, "postcode", parametry.postcode);
			KriteriumVera(filtry, "state", parametry.state);
			KriteriumVera(filtry, "birth_number", parametry.birth_number);
			return GFiltr.VyberKopii(VeraObyvatele, filtry.ToArray());
		}

		/// <summary>Text bez ohledu na velikost písmen; "*" na konci znamená začátek textu.</summary>
		private static void KriteriumVera(List<GFilter<string>> filtry, string sloupec, GString hodnota)
		{
			GFiltr.Pridej(filtry, sloupec, (object)hodnota == null ? null : new GString(hodnota.BaseValueTrimmed.Replace("*", "%")), OperatorEnum.LikeIgnoreCase);
		}
	}

	public class GVeraOrganizaceDataTable : GDataTable<GVeraOrganizaceRow> { }

	public class GVeraOrganizaceRow : GDataRow
	{
		public GVeraOrganizaceRow(DataRowBuilder builder) : base(builder) { }

		public GString name { get { return Get<GString>(); } set { Set(value); } }
		public GString official_name { get { return Get<GString>(); } set { Set(value); } }
		public GString company_id { get { return Get<GString>(); } set { Set(value); } }
		public GString city { get { return Get<GString>(); } set { Set(value); } }
		public GString city_part { get { return Get<GString>(); } set { Set(value); } }
		public GString street_name { get { return Get<GString>(); } set { Set(value); } }
		public GString house_number { get { return Get<GString>(); } set { Set(value); } }
		public GString number_add { get { return Get<GString>(); } set { Set(value); } }
		public GString postcode { get { return Get<GString>(); } set { Set(value); } }
		public GString state { get { return Get<GString>(); } set { Set(value); } }
	}

	public class GVeraObyvatelDataTable : GDataTable<GVeraObyvatelRow> { }

	public class GVeraObyvatelRow : GDataRow
	{
		public GVeraObyvatelRow(DataRowBuilder builder) : base(builder) { }

		public GString firstname { get { return Get<GString>(); } set { Set(value); } }
		public GString lastname { get { return Get<GString>(); } set { Set(value); } }
		public GString born_lastname { get { return Get<GString>(); } set { Set(value); } }
		public GString title1 { get { return Get<GString>(); } set { Set(value); } }
		public GString title2 { get { return Get<GString>(); } set { Set(value); } }
		public GString birth_place { get { return Get<GString>(); } set { Set(value); } }
		public GDate birthday { get { return Get<GDate>(); } set { Set(value); } }
		public GString city { get { return Get<GString>(); } set { Set(value); } }
		public GString city_part { get { return Get<GString>(); } set { Set(value); } }
		public GString street_name { get { return Get<GString>(); } set { Set(value); } }
		public GString house_number { get { return Get<GString>(); } set { Set(value); } }
		public GString number_add { get { return Get<GString>(); } set { Set(value); } }
		public GString postcode { get { return Get<GString>(); } set { Set(value); } }
		public GString state { get { return Get<GString>(); } set { Set(value); } }
		public GString birth_number { get { return Get<GString>(); } set { Set(value); } }
	}
}
