/*
 * Declares the data-box contract: stored ISDS login data per mailbox type, subject detail written
 * by idDs or by ico, and box-owner lookups. The lookups report success as bool and hand the owner
 * record out through an out parameter.
 */
using Telvovio.General;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Datové schránky instalace: přihlašovací údaje k ISDS a zakládání subjektů podle ISDS.
	/// </summary>
	public interface IGEsuDs
	{
		bool NactiAutorizacniUdaje(GInt16 typMbx, out GString mailbox, out string jmeno, out string heslo, out string otisk, out int typAut);
		string WriteDetailEsuDleIdDs(string idDs, bool jeGex);
		string WriteDetailEsuDleIdDs(GString ixsEsu, string idDs, bool jeGex, out string chyba);
		string WriteDetailEsuDleIc(GString ixsEsu, string ico, bool jeGex, bool aktualizovatIKdyzJsouShodneNazvy, out string chyba);
		bool GetInfoDataboxById(string idDs, bool jeGex, out tDbOwnerInfo info);
		bool GetInfoDataboxByIc(string ico, bool jeGex, out tDbOwnerInfo info);
		IsdsAuthenticatonType GetIsdsVersion(bool jeGex);
		int GetIsdsTypAutFindDataBox();
	}
}
