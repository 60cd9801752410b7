/*
 * Runs one round trip of an ESU subject. A user process bound to a new GEsuServer fills a
 * GDetGinsesu and writes it. The key returned by the write is then read back into a second detail,
 * whose data and eight envelope lines are printed. Both details share the one user process, so the
 * licence address set on its session applies to the write and to the read.
 */
using System;
using Telvovio.Esu.Client;
using Telvovio.Esu.Server;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Example
{
	/// <summary>
	/// Založí subjekt ESU, uloží ho na server, načte ho zpět do nového detailu a vypíše jeho údaje a obálkovou adresu.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			GEsuServer server = new GEsuServer();
			GUserProcess up = new GUserProcess(server);
			up.SessionInfo.LicAdr = "MESTO01";

			GDetGinsesu novy = new GDetGinsesu(up);
			novy.TypEsu = 30;
			novy.Nazev = "Stavební bytové družstvo Podhradí";
			novy.ObchodniJmeno = "Stavební bytové družstvo Podhradí";
			novy.Ico = "25912345";
			novy.Ulice = "Na Výsluní";
			novy.CisloPopisne = "1205";
			novy.CisloOrientacni = "7";
			novy.Obec = "Pardubice";
			novy.Psc = "53002";
			novy.St0 = "Stavební bytové družstvo";
			novy.St1 = "Podhradí";
			// obálkovou adresu sestaví detail z údajů subjektu
			novy.GenerateSt = true;
			GString[] obalka = { novy.St2, novy.St3, novy.St4, novy.St5, novy.St6, novy.St7 };
			GString ixsEsu = novy.WriteGinsesuDetail();

			GDetGinsesu nacteny = new GDetGinsesu(up);
			// Reading into a fresh detail shows what the server stored, not the values still held
			// in novy.
			nacteny.ReadGinsesuDetail(ixsEsu);
			Console.WriteLine("Subjekt " + nacteny.IxsEsu + ": " + nacteny.Nazev);
			Console.WriteLine("IČO: " + nacteny.Ico);
			// If the read returns the values written above, this prints "Adresa: Na Výsluní
			// 1205/7, 53002 Pardubice".
			Console.WriteLine("Adresa: " + nacteny.Ulice + " " + nacteny.CisloPopisne + "/" + nacteny.CisloOrientacni + ", " + nacteny.Psc + " " + nacteny.Obec);
			Console.WriteLine("Text subjektu: " + nacteny.EsuTxt);
			Console.WriteLine("Obálka:");
			foreach (GString radek in new[] { nacteny.St0, nacteny.St1, nacteny.St2, nacteny.St3, nacteny.St4, nacteny.St5, nacteny.St6, nacteny.St7 })
				Console.WriteLine("  " + radek);
		}
	}
}
