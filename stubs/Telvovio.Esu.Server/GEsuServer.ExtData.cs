// Stand-in for the ESU application server: the outside registers ARES and VERA as records the caller fills, searched by the criteria given.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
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
			return GFiltr.VyberKopii(VeraOrganizace, KriteriaVera(parametry).ToArray());
		}

		public DataTable VeraHledejObyvatele(GEsuVeraObyvatel parametry)
		{
			List<GFilter<string>> filtry = KriteriaVera(parametry);
			if (parametry.birthday.HasValue)
				filtry.Add(new GFilter<string>("birthday", new GDate(parametry.birthday.Value)));
			return GFiltr.VyberKopii(VeraObyvatele, filtry.ToArray());
		}

		/// <summary>Textová kritéria na stejnojmenné sloupce, bez ohledu na velikost písmen; "*" na konci znamená začátek textu.</summary>
		private static List<GFilter<string>> KriteriaVera(object parametry)
		{
			List<GFilter<string>> filtry = new List<GFilter<string>>();
			foreach (PropertyInfo p in parametry.GetType().GetProperties().Where(p => p.PropertyType == typeof(GString)))
			{
				GString hodnota = (GString)p.GetValue(parametry);
				GFiltr.Pridej(filtry, p.Name, (object)hodnota == null ? null : new GString(hodnota.BaseValueTrimmed.Replace("*", "%")), OperatorEnum.LikeIgnoreCase);
			}
			return filtry;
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
