// Stand-in for Telvovio.Ids2.Interface.Common.IsdsAuthenticatonType: the version of the ISDS login protocol the client uses.
namespace Telvovio.Ids2.Interface.Common
{
	public enum IsdsAuthenticatonType
	{
		V1 = 1,
		V2 = 2
	}
}
