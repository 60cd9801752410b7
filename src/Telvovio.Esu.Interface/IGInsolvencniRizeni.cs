/*
 * Declares ISIR insolvency lookups. Each successive SeznamInsolvencnichRizeni overload adds more
 * criteria, such as address, birth date, file mark, state and change date, and every lookup
 * returns a table type of InsolvencniRizeniDataSet.
 */
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Insolvenční rejstřík ISIR
	/// </summary>
	public interface IGInsolvencniRizeni
	{
		InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev);
		InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GString ulice, GString cpop, GDate datNar);
		InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GDateTime datumNarozeni, GString spisZnacka, GInt16 stavRizeni, GDateTime datZmenaOd, GDate datNar);
		InsolvencniRizeniDataSet.DetailInsolvencnihoRizeniDataTable DetailInsolvencnihoRizeni(GString spisZnacka);
		InsolvencniRizeniDataSet.CiselnikStavRizeniDataTable CiselnikStavRizeni();
		InsolvencniRizeniDataSet.SouvisejiciRizeniDataTable SeznamSouvisejicichRizeni(string spisZnacka);
		/// <summary>
		/// Returns file contents as bytes and the extension through koncovka. This overload takes
		/// proxy settings and the next one does not.
		/// </summary>
		byte[] StahniSoubor(string url, GProxyType proxyAuthType, string proxyUserName, string proxyPassword, string proxyUrl, out string koncovka);
		byte[] StahniSoubor(string url, out string koncovka);
	}
}
