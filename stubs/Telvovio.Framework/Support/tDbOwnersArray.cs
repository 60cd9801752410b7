// Stand-in for Telvovio.Support.DataMessage.tDbOwnersArray: the data boxes ISDS FindDataBox answers.
namespace Telvovio.Support.DataMessage
{
	public class tDbOwnersArray
	{
		public tDbOwnerInfo[] dbOwnerInfo { get; set; }
	}
}
