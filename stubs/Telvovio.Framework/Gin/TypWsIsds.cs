// Stand-in for Telvovio.Gin.Interface.TypWsIsds: which ISDS endpoint GDsCommon gives (two generations of member names).
namespace Telvovio.Gin.Interface
{
	public enum TypWsIsds
	{
		/// <summary>Vyhledávací služba ISDS</summary>
		ISDS_SEARCH,
		/// <summary>Proxy dodavatele ("guard")</summary>
		ISDS_GUARD,
		IdsTyp = ISDS_SEARCH,
		ProxyTyp = ISDS_GUARD
	}
}
