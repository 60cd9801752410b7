using System;
using Telvovio.Esu.Server;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Example
{
	public static class Program
	{
		public static void Main()
		{
			GEsuServer server = new GEsuServer();
			GUserProcess up = new GUserProcess(server);
			Console.WriteLine("ESU klient připojen k serveru " + server.GetType().Name);
		}
	}
}
