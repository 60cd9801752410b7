/*
 * Declares the logic that links ESU subjects to ROS by ico. It stores request IDs, updates or
 * creates subjects from an SZR reply, and records bulk verification results. It also converts
 * between organisation type and legal-form code.
 */
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Interface;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Vazby subjektů ESU na ROS (aplikační logika GEsuRosLogic)
	/// </summary>
	public interface IGEsuRos
	{
		GString GetAgendaZadostId(GString ixsEsu);
		GDateTime GetDatAkt();
		/// <summary>
		/// Returns an int row position in the passed GRosDataSet for the given OVM code, not the
		/// row itself.
		/// </summary>
		int RadekSrzsoagDleKodOvm(GRosDataSet ds, string kodOvm);
		GInt32 ExistujeSzrsosaASzrsrobAktivni(GInt32 ico, GString jmeno, GString prijmeni);
		GInt32 ExistujeSzrsosoSTypemOrganizace(GInt32 ico, GInt16 typOrg);
		GInt16 GetKodPrFormyDleTypOrg(GInt16 typOrg);
		GInt16 GetTypOrgDleKodPrFormy(GInt16 prForma);
		void UlozAgendaZadostId(GString ixsEsu, GString ico, GString agenda, GInt32 ais, GString agendaZadostId, GString izsrZadostId, GString regZadostId);
		/// <summary>
		/// Returns an array, whereas Aktualizuj1EsuDleIco targets one ixsEsu and returns a single
		/// value.
		/// </summary>
		GString[] AktualizujEsuDleIco(GString ico, OdpovedInfoType odpovedInfo);
		GString GetTypDatSchrTxt(GInt16 typDatSchr);
		void AktualizaceEsuDleHromOvereni(GInt32 poradiHro, GString ixsEsu, GString ico, GInt16 stavOver, OdpovedInfoType odpovedInfo, GString status, GString agendaNoveho, GString ixsEsuHrom);
		GString Aktualizuj1EsuDleIco(GString ixsEsu, GString ico, OdpovedInfoType odpovedInfo, GString agendaNoveho);
		void ZalozitEsuDleIco(GString ico, OdpovedInfoType odpovedInfo, GString agenda, GInt16 typEsu);
		GString GetSeznamUdajuDleRole(GString role);
		GString GetSeznamUdajuDleAgendy(GString agenda);
	}
}
