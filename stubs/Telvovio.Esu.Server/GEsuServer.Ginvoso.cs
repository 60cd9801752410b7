// Stand-in for the ESU application server: relations between subjects (GINVOSO) and the code list GINCPSU.
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGGinvoso, IGGincpsu
	{
		private readonly GGinvosoDataSet.SeznamDataTable m_oGinvoso = new GGinvosoDataSet.SeznamDataTable();

		/// <summary>Číselník GINCPSU, jak ho naplní správce</summary>
		public GGincpsuDataSet.SeznamDataTable Gincpsu { get; } = new GGincpsuDataSet.SeznamDataTable();

		private GGinvosoDataSet.SeznamRow NajdiVztah(GString ixsEsu1, GString ixsEsu2, GInt16 typVztahu)
		{
			GFilter<string>[] filtry = { new GFilter<string>("ixs_esu1", ixsEsu1), new GFilter<string>("ixs_esu2", ixsEsu2), new GFilter<string>("typ_vztahu", typVztahu) };
			return (GGinvosoDataSet.SeznamRow)GFiltr.Vyber(m_oGinvoso, filtry).FirstOrDefault();
		}

		public bool ExistujeVztah(GString ixsEsu1, GString ixsEsu2, GInt16 typVztahu)
		{
			return NajdiVztah(ixsEsu1, ixsEsu2, typVztahu) != null;
		}

		public GGinvosoDataSet.SeznamDataTable Seznam(GString ixsEsu1, GFilter<FilterGinvoso>[] filters)
		{
			GFilter<string>[] subjekt = { new GFilter<string>("ixs_esu1", ixsEsu1) };
			return GFiltr.VyberKopii(GFiltr.VyberKopii(m_oGinvoso, subjekt), filters);
		}

		/// <summary>Zapíše vztah; existující vztah týchž subjektů a typu přepíše.</summary>
		public void Uloz(GGinvosoDataSet.SeznamRow row)
		{
			GGinvosoDataSet.SeznamRow vztah = NajdiVztah(row.ixs_esu1, row.ixs_esu2, row.typ_vztahu);
			if (vztah == null)
			{
				vztah = m_oGinvoso.NewRow();
				m_oGinvoso.Rows.Add(vztah);
			}
			GDataTable.KopirujSloupce(row, vztah);
		}

		public GGincpsuDataSet.SeznamDataTable Seznam(GFilter<FilterGincpsu>[] filters)
		{
			return GFiltr.VyberKopii(Gincpsu, filters);
		}
	}
}
