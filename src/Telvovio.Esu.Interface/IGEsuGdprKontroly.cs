/*
 * Declares GDPR checks over ESU settings and data. Most return a count or code as int; others give
 * a text result or a last-set date, and some look back a given number of days. PocetAvizaci also
 * returns text through a ref string.
 */
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Kontroly nastavení a dat ESU z hlediska GDPR
	/// </summary>
	public interface IGEsuGdprKontroly
	{
		string KontrolaGdprTypEsuNeurceno();
		int KontrolaParam(string param, string config);
		GDateTime ParamPosledneNastaven(string param, string config);
		int KontrolaAdministracePravnichForem();
		string KontrolaGinEsuVybPof();
		string KontrolaVznikuNeurceno(int dnuZpet);
		GInt32 PocetNeurceno(int dnuZpet);
		int KontrolaLogovaniIszr();
		string KontrolaUrovniPristupu();
		int PocetAktivnichEsu();
		int PocetNahleduNaEsu();
		int PocetNevyplnenychDuvodu();
		int PocetAvizaci(ref string avizaceTxt);
		int KontrolaDemoDb();
	}
}
