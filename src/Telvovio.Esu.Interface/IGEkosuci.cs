/*
 * Declares the application logic for a subject's foreign bank accounts, each addressed by the
 * subject's ixsEsu together with an account number and a bank routing code. The two VytvorCiziUcet
 * overloads differ only by the account name argument. Creating, correcting and changing the
 * activity of an account all carry ixp and duvodUcel.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Aplikační logika nad tabulkou EKOSUCI (cizí bankovní účty subjektu)
	/// </summary>
	public interface IGEkosuci
	{
		SeznamCizichUctuDataSet SeznamCizichUctu(GString ixsEsu, GFilter<ColEkosuci>[] filters);
		/// <summary>
		/// The caller's data set is passed by ref, so the implementation may fill it or replace it.
		/// The returned row has that data set's detail row type.
		/// </summary>
		DetailCizihoUctuDataSet.DetailCizihoUctuRow NactiDetailCizihoUctu(GString ixsEsu, GString cisloUctu, GString smerovyKod, ref DetailCizihoUctuDataSet detailDataSet);
		void VytvorCiziUcet(GString ixsEsu, GString buCi, GString skCi, GString ixsEsuBan, GInt16 mena, int prizFu, GString ixp, GString duvodUcel, int stavIVBU);
		void VytvorCiziUcet(GString ixsEsu, GString buCi, GString skCi, GString ixsEsuBan, GInt16 mena, GString nazevUctu, int prizFu, GString ixp, GString duvodUcel, int stavIVBU);
		void OpravCiziUcet(GString ixsEsu, GString cisloUctu, GString smerovyKod, GInt16 mena, GString ixsEsuBan, GInt16 aktivita, GString nazevUctu, int prizFu, GString ixp, GString duvodUcel, int stavIVBU);
		void NastavAktivituCizihoUctu(GString ixsEsu, GString buCi, GString skCi, GInt16 aktivita, GString ixp, GString duvodUcel);
		GInt16 NactiAktivituCizihoUctu(GString ixsEsu, GString cisloUctu, GString smerovyKod);
		GInt16 ZjistiStavIVBU(GString cisloUctu, GString smerovyKod);
		GInt16 ZjistiPriznakSP();
		GString[] KontrolaUctuNaIco(GString icoEsu, GString buCi, GString skCi);
	}
}
