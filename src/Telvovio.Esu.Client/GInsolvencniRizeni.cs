/*
 * Client for insolvency proceedings that forwards every call to a server-side IGInsolvencniRizeni
 * proxy created in the constructor. The SeznamInsolvencnichRizeni overloads differ in how many
 * search fields they send. The two marked Obsolete either call a three-argument server method or
 * pass GDate.Null as the birth date, so new code should use the overloads that take datNar.
 * DetailInsolvencnihoRizeni and SeznamSouvisejicichRizeni look up by spisZnacka. The two
 * StahniSoubor overloads download a file by URL, either through proxy settings or without them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
    public class GInsolvencniRizeni : GAppLogicClient
    {
        private IGInsolvencniRizeni m_oAppLogic;
        public GInsolvencniRizeni(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGInsolvencniRizeni)UserProcess.CreateObject(typeof(IGInsolvencniRizeni));
        }

        /// <summary>
        /// Metoda vrací seznam insolvenčních rízení v registrku ISIR
        /// </summary>
        /// <param name="ico">IČO</param>
        /// <param name="rodneCislo">Rodné číslo</param>
        /// <param name="nazev">Název </param>
        /// <returns></returns>
        [Obsolete("Používejte přetížení s ulicí, městem, číslem popisným aby bylo dohledání insolvence přesnější")]
        public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev)
        {
            // Calls the server's three-argument method, so no address or birth date takes part in
            // this search.
            return m_oAppLogic.SeznamInsolvencnichRizeni(ico, rodneCislo, nazev);
        }

        /// <summary>
        /// Metoda vrací seznam insolvenčních rízení v registrku ISIR, bez data narození
        /// </summary>
        /// <param name="ico"></param>
        /// <param name="rodneCislo"></param>
        /// <param name="nazev"></param>
        /// <param name="mesto"></param>
        /// <param name="ulice"></param>
        /// <param name="cpop"></param>
        /// <returns></returns>
        [Obsolete("ABCD, použij přetížení s datumem narození aby bylo dohledání insolvence přesnější")]
        public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GString ulice, GString cpop)
        {
            // Passes GDate.Null as datNar, so this overload sends the same query as the newer
            // overload called without a birth date.
            return m_oAppLogic.SeznamInsolvencnichRizeni(ico, rodneCislo, nazev, mesto, ulice, cpop, GDate.Null);
        }

        /// <summary>
        /// Metoda vrací seznam insolvenčních rízení v registrku ISIR
        /// </summary>
        /// <param name="ico">IČO</param>
        /// <param name="rodneCislo">Rodné číslo</param>
        /// <param name="nazev">Název </param>
        /// <returns></returns>
        public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GString ulice, GString cpop, GDate datNar)
        {
            // Preferred overload: it forwards all address fields and datNar unchanged.
            return m_oAppLogic.SeznamInsolvencnichRizeni(ico, rodneCislo, nazev, mesto, ulice, cpop, datNar);
        }

        public InsolvencniRizeniDataSet.DetailInsolvencnihoRizeniDataTable DetailInsolvencnihoRizeni(GString spisZnacka)
        {
            return m_oAppLogic.DetailInsolvencnihoRizeni(spisZnacka);
        }
        public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GDateTime datumNarozeni, GString spisZnacka, GInt16 stavRizeni, GDateTime datZmenaOd, GDate datNar)
        {
            // This overload forwards both datumNarozeni as a GDateTime and datNar as a GDate,
            // along with the state and change-date filters, all unchanged.
            return m_oAppLogic.SeznamInsolvencnichRizeni(ico, rodneCislo, nazev, mesto, datumNarozeni, spisZnacka, stavRizeni, datZmenaOd, datNar);
        }

        public InsolvencniRizeniDataSet.CiselnikStavRizeniDataTable CiselnikStavRizeni()
        {
            // Returns the server's CiselnikStavRizeni table; no arguments are sent.
            return m_oAppLogic.CiselnikStavRizeni();
        }

        public InsolvencniRizeniDataSet.SouvisejiciRizeniDataTable SeznamSouvisejicichRizeni(string spisZnacka)
        {
            return m_oAppLogic.SeznamSouvisejicichRizeni(spisZnacka);
        }

        public byte[] StahniSoubor(string url, GProxyType proxyAuthType, string proxyUserName, string proxyPassword, string proxyUrl, out string koncovka)
        {
            // The proxy type, user, password and proxy URL are forwarded as given. The file
            // extension comes back through koncovka, together with the bytes.
            return m_oAppLogic.StahniSoubor(url, proxyAuthType, proxyUserName, proxyPassword, proxyUrl, out koncovka);
        }
        public byte[] StahniSoubor(string url, out string koncovka)
        {
            // Calls the server overload that takes no proxy settings; koncovka is still set
            // through the out parameter.
            return m_oAppLogic.StahniSoubor(url, out koncovka);
        }
       
    }
}
