/*
 * Declares bulk verification in SZR. ZalozHromOvereni takes a set of ixsEsu with agenda, role and
 * purpose and returns a GInt32, the same type as the poradiHro that the header, state and
 * header-list calls take.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Hromadné ověření subjektů v SZR
	/// </summary>
	public interface IGEsuSzrHrom
	{
		GInt32 ZalozHromOvereni(GInt32 ais, GString agenda, GString agendovaRole, GString duvodUcel, GString[] ixsEsu);
		void AktualizujHlavickuHromOvereni(GInt32 poradiHro, GString agenda, GString agendovaRole, GString duvodUcel, GInt16 aktivita);
		void UlozStavHromOvereni(GInt32 poradiHro, GString ixsEsu, GInt16 stavOver, GString iszrZadostId, GString frontaZadostId, GString status);
		HromVyberRobDataSet.HromVyberRobDataTable SeznamHromOvereni(GString agenda, GFilter<ColSzrshro>[] filters);
		GInt32 DalsiPoradiHromOvereni();
		HromVyberRobDataSet.szrshroDataTable HlavickyHromOvereni(GString ixsFun, GInt32 poradiHro);
	}
}
