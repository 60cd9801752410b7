// Stand-in for Telvovio.Iszr.Client.ISZRCallLogInformation (vendor ISZR client): what an ISZR call is logged under.
namespace Telvovio.Iszr.Client
{
	public class ISZRCallLogInformation
	{
		public string AktZnacka { get; set; }
		public string Ixp { get; set; }
	}
}
