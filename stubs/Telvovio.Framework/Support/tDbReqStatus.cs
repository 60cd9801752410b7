// Stand-in for Telvovio.Support.DataMessage.tDbReqStatus: the status of an ISDS request ("0000" = done).
namespace Telvovio.Support.DataMessage
{
	public class tDbReqStatus
	{
		public tDbReqStatus() { }

		public tDbReqStatus(string kod, string zprava)
		{
			dbStatusCode = kod;
			dbStatusMessage = zprava;
		}

		public string dbStatusCode { get; set; }
		public string dbStatusMessage { get; set; }
	}
}
