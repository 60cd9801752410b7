// Stand-in for Telvovio.SzrRob.Client.GRobBase (vendor SZR ROB client): the base of the client's requests to ROB through ISZR.
using Telvovio.General.ApplicationClient;

namespace Telvovio.SzrRob.Client
{
	public class GRobBase : GAppLogicClient
	{
		public GRobBase(GUserProcess userProcess) : base(userProcess) { }
	}
}
