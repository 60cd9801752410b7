// Stand-in for Telvovio.Gin.Client.GDsCommon: the ISDS endpoints of the installation, from the parameters gin_isds_url / gin_isds_proxurl (GEX: gin_gex_url / gin_gex_proxurl).
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GDsCommon : GAppLogicClient
	{
		public GDsCommon(GUserProcess userProcess) : base(userProcess) { }

		/// <summary>Adresa služby; prázdná proxy znamená volání ISDS napřímo. Adresa na typu ověření nezávisí.</summary>
		public string GetUrlWsIsds(TypWsIsds typWs, bool jeGex, int typAut)
		{
			string parametr = (jeGex ? "gin_gex_" : "gin_isds_") + (typWs == TypWsIsds.ISDS_GUARD ? "proxurl" : "url");
			return Configuration.GetDatabaseParameter(parametr, "");
		}
	}
}
