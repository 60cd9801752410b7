/*
 * Declares the contract for VAT-payer registry work. DIC values go in one at a time as GString or
 * in lists, and answers come back as registry types, a data table, codes or flags.
 */
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Plátci DPH a nespolehliví plátci (EKOSDIC, registr MFČR CRPDPH)
	/// </summary>
	public interface IGEkosdic
	{
		/// <summary>
		/// Returns the overall status, while per-payer details arrive in the out array. The caller
		/// supplies the endpoint and the proxy settings on every call.
		/// </summary>
		GrozhraniCRPDPHTypes.StatusType GetNespolehlivyPlatce(List<string> dic, string url, GProxyType proxyT, string proxyServer, string proxyUser, string proxyPasswd, out GrozhraniCRPDPHTypes.InformaceOPlatciType[] statutPlatceDph);
		GEkosdicDataSet.SeznamDataTable Seznam(GFilter<FilterEkosdic>[] filters);
		int OverDicDph(List<string> listDic);
		string GetErrTxt(int i);
		GInt16 GetPrizNespPla(GString dic);
		GInt32 GetPocetUctu(GString dic);
		GString DicZformatuj(GString dic, bool oriznoutPrvniDvaZnaky);
		GDecimal GetDicCz(GString dic, bool oriznoutPrvniDvaZnaky);
		bool BylDnesDotazDoRegistru(GString dic);
		RegDphStatusBU OverUcetVRegistru(GString dic, GString buTxt, out GDateTime datNezvNesp);
	}
}
