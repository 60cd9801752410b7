// Stand-in for Telvovio.SzrRos.Interface: ROS data (organisation dataset), the xsd-generated ROS request types and the common ROS helper.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRos.Interface
{
	/// <summary>Údaje uložené k asynchronní žádosti</summary>
	public enum ParametryAsyncUlozeni
	{
		IXSESU_ID,
		IXSESU_ESUID
	}

	public class AplikacniStatusType
	{
		public VysledekKodType VysledekKod { get; set; }
	}

	public class RosCtiIco2DataType
	{
		public int Ico { get; set; }
	}

	public class RosCtiIco2TypeZadost
	{
		public RosCtiIco2DataType RosCtiIco2Data { get; set; }
	}

	public class RosCtiIco2Type
	{
		public AutorizaceType1 AutorizaceInfo { get; set; }
		public RosCtiIco2TypeZadost Zadost { get; set; }
	}

	public class RosCtiSeznamIco2DataType
	{
		public int[] Ico { get; set; }
	}

	public class RosCtiSeznamIco2TypeZadost
	{
		public RosCtiSeznamIco2DataType RosCtiSeznamIco2Data { get; set; }
	}

	public class RosCtiSeznamIco2Type
	{
		public AutorizaceType1 AutorizaceInfo { get; set; }
		public RosCtiSeznamIco2TypeZadost Zadost { get; set; }
	}

	/// <summary>Údaje osob z ROS</summary>
	public class GRosDataSet : DataSet
	{
		public GRosDataSet()
		{
			Szrsost = new SzrsostDataTable();
			Szrsoag = new SzrsoagDataTable();
			Tables.Add(Szrsost);
			Tables.Add(Szrsoag);
		}

		/// <summary>Osoby</summary>
		public SzrsostDataTable Szrsost { get; private set; }
		/// <summary>Osoby, které jsou orgánem veřejné moci</summary>
		public SzrsoagDataTable Szrsoag { get; private set; }

		public class SzrsostDataTable : GDataTable<SzrsostRow> { }

		public class SzrsostRow : GDataRow
		{
			public SzrsostRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 ico { get { return Get<GInt32>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 pravni_forma { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt32 adresni_misto_kod { get { return Get<GInt32>(); } set { Set(value); } }
			public GString id_ds { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
		}

		public class SzrsoagDataTable : GDataTable<SzrsoagRow> { }

		public class SzrsoagRow : GDataRow
		{
			public SzrsoagRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 ico { get { return Get<GInt32>(); } set { Set(value); } }
			public GString kod_ovm { get { return Get<GString>(); } set { Set(value); } }
		}
	}

	public static class IGRosCommonFce
	{
		/// <summary>
		/// Údaje, které lze aktualizovat: ze seznamu údajů ty, které dovoluje i minimální seznam; je-li jeden prázdný, platí druhý.
		/// </summary>
		public static string UpravSeznamUdaju(string seznamUdaju, string minSeznamUdaju)
		{
			List<string> udaje = Udaje(seznamUdaju);
			List<string> min = Udaje(minSeznamUdaju);
			if (udaje.Count == 0)
				return string.Join(",", min);
			if (min.Count == 0)
				return string.Join(",", udaje);
			return string.Join(",", udaje.Where(u => min.Contains(u)));
		}

		private static List<string> Udaje(string seznam)
		{
			return (seznam ?? "").Split(',', ';').Select(u => u.Trim()).Where(u => u != "").ToList();
		}
	}
}
