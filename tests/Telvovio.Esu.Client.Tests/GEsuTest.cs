using Telvovio.Esu.Server;
using Telvovio.General.ApplicationClient;
using Xunit;

// Proces uživatele je jeden (GUserProcess.Current), testy proto běží po jednom.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telvovio.Esu.Client.Tests
{
	/// <summary>
	/// Společná příprava: server a proces uživatele zapojené jako u volajícího klienta.
	/// </summary>
	public abstract class GEsuTest
	{
		protected readonly GEsuServer Server = new GEsuServer();
		protected readonly GUserProcess Up;

		protected GEsuTest()
		{
			Up = new GUserProcess(Server);
			Up.SessionInfo.LicAdr = "MESTO01";
		}
	}
}
