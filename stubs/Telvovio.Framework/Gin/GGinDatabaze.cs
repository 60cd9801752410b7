// Stand-in for the Gin module's tables on the application server (GINSADS, GINDADS, GINTCOO, distribution lists, GINSARE), which the Gin client classes reach through CreateObject.
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Client.Proxy;

namespace Telvovio.Gin.Interface
{
	public class GGinDatabaze
	{
		public GGinDatabaze()
		{
			StavyDs = new Dictionary<string, string>();
			AktivityDs = new Dictionary<string, tdbPeriodsArray>();
			CookieIsds = new Dictionary<string, string>();
			Rozdelovniky = new RozdelovnikDataTable();
			Ares = new GGinsareDataSet.SeznamDataTable();
		}

		/// <summary>GINSADS: stav ověření datové schránky podle jejího ID</summary>
		public Dictionary<string, string> StavyDs { get; private set; }
		/// <summary>GINDADS: období aktivity datové schránky podle jejího ID</summary>
		public Dictionary<string, tdbPeriodsArray> AktivityDs { get; private set; }
		/// <summary>GINTCOO: cookie relace ISDS podle typu a schránky ("typ|schránka")</summary>
		public Dictionary<string, string> CookieIsds { get; private set; }
		/// <summary>Subjekty rozdělovníků</summary>
		public RozdelovnikDataTable Rozdelovniky { get; private set; }
		/// <summary>GINSARE: uložené odpovědi ARES</summary>
		public GGinsareDataSet.SeznamDataTable Ares { get; private set; }

		public class RozdelovnikDataTable : GDataTable<RozdelovnikRow> { }

		public class RozdelovnikRow : GDataRow
		{
			public RozdelovnikRow(DataRowBuilder b) : base(b) { }

			public GString ixs_rzd { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 por_zast { get { return Get<GInt16>(); } set { Set(value); } }
		}
	}
}
