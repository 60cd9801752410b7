// Stand-in for Telvovio.Ids2.Client.ws.IdsCookieDelegate: the ISDS web-service client reads (null) and stores (a value) its session cookie through it.
namespace Telvovio.Ids2.Client.ws
{
	public delegate string IdsCookieDelegate(string serializedCookie);
}
