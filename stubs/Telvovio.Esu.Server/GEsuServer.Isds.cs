// Stand-in for the ESU application server: holds the ISDS/PDS register, the Gin module's tables and the postcode code list, and serves the code-list readers.
using Telvovio.ControlsLogic.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Ids2.Client;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGGinspsc, IGGinctyo
	{
		/// <summary>Datové schránky ISDS a jejich podschránky (PDS)</summary>
		public GIsdsRegistr Isds { get; } = new GIsdsRegistr();

		/// <summary>Tabulky modulu GIN (stavy a aktivita DS, cookie ISDS, rozdělovníky, GINSARE)</summary>
		public GGinDatabaze Gin { get; } = new GGinDatabaze();

		/// <summary>Číselník PSČ</summary>
		public GGinspscDataSet.SeznamDataTable Ginspsc { get; } = new GGinspscDataSet.SeznamDataTable();

		GGinspscDataSet.SeznamDataTable IGGinspsc.ReadData(GFilter<FilterGinspsc>[] filters)
		{
			return GFiltr.VyberKopii(Ginspsc, filters, f => f.ToString().ToLower());
		}

		GGinctyoDataSet.SeznamDataTable IGGinctyo.ReadData(GInt16 typOrg)
		{
			GGinctyoDataSet.SeznamDataTable tabulka = new GGinctyoDataSet.SeznamDataTable();
			Kopiruj(GFiltr.Vyber(TypyOrganizace, new[] { new GFilter<string>("typ_org", typOrg) }), tabulka);
			return tabulka;
		}
	}
}
