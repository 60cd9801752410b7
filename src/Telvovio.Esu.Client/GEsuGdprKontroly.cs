using System;
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Client-side wrapper over the IGEsuGdprKontroly app logic. Only KontrolaGinIszrEsuprf adds
    /// logic of its own; every other check is answered by the app logic as returned.
    /// </summary>
    public class GEsuGdprKontroly : GAppLogicClient
    {
        private IGEsuGdprKontroly m_oAppLogic;
        public GEsuGdprKontroly(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEsuGdprKontroly)UserProcess.CreateObject(typeof(IGEsuGdprKontroly));
        }

        /// <summary>
        /// Kontrola, nastaveného SPV
        /// </summary>
        /// <returns>string s hláškou, pokud typ ESU-SPV je neurčen</returns>
        public string KontrolaGdprTypEsuNeurceno()
        {
            return m_oAppLogic.KontrolaGdprTypEsuNeurceno();
        }
        /// <summary>
        /// kontrola zadanych parametru
        /// </summary>
        /// <param name="param"> vstup,nazev parmetru</param>
        /// <param name="config">vstup, typ config</param>
        /// <returns></returns>
        public int KontrolaParam(string param, string config)
        {
            return m_oAppLogic.KontrolaParam(param, config);
        }
        /// <summary>
        /// zjisteni kdy byl parametr nastaven
        /// </summary>
        /// <param name="param">vstup,nazev parametru</param>
        /// <param name="config">vstup,typ configu (1..D,2..P,3..U)</param>
        /// <returns></returns>
        public GDateTime ParamPosledneNastaven(string param, string config)
        {
            return m_oAppLogic.ParamPosledneNastaven(param, config);
        }
        /// <summary>
        /// Kontrola, zda v GIN je nastaven param gin_iszr_esuprf na ano
        /// </summary>
        /// <returns>string s hláškou, pokud je param nastaven na ano</returns>
        public string KontrolaGinIszrEsuprf()
        {
            // An empty string means the check found nothing to report, so callers test for empty
            // rather than null.
            string result = "";
            // The resource text is read on every call, even when no message is produced. When a
            // message is produced, this text is its single argument.
            string adresaPrIVBUIszrPripojenyHes = GResources.GetResourceText(23420034);
            // This goes through this class's own KontrolaParam, so the answer still comes from the
            // app logic. The config value "0" is passed exactly as written.
            int paramEsuPriIszr = KontrolaParam("gin_iszr_esuprf", "0");
            // Any non-zero result produces the message, not only 1.
            if (paramEsuPriIszr != 0)
            {
                result = GResources.GetResourceText(23420033, new object[] { adresaPrIVBUIszrPripojenyHes });
            }
            return result;
        }
        /// <summary>
        /// Kontrola, zda je povolena admnistrace PrF
        /// </summary>
        /// <returns>int 1 = povolena, 0 = nepovolena</returns>
        public int KontrolaAdministracePravnichForem()
        {
            return m_oAppLogic.KontrolaAdministracePravnichForem();
        }
        /// <summary>
        /// Kontrola, zda je nastaven výběr právních forem při vyhledávání v ESU
        /// </summary>
        /// <returns>string s hláškou, pokud je param nenastaven nebo pokud je výběr PrF nastaven v NoDBConfigu</returns>
        public string KontrolaGinEsuVybPof()
        {
            return m_oAppLogic.KontrolaGinEsuVybPof();
        }
        /// <summary>
        /// Kontrola, zda existuje ESU s datem vzniku neurčeno dnuZpet
        /// </summary>
        /// <param name="dnuZpet"></param>
        /// <returns>string s hláškou, pokud je existuje nějáké ESU s datem vzniku neurceno</returns>
        public string KontrolaVznikuNeurceno(int dnuZpet)
        {
            return m_oAppLogic.KontrolaVznikuNeurceno(dnuZpet);
        }
        /// <summary>
        /// Vrací počet ESU s datem vzniku neurčeno dnuZpet
        /// </summary>
        /// <param name="dnuZpet"></param>
        /// <returns>počet ESU s datem vzniku neurčeno dnuZpet</returns>
        public GInt32 PocetNeurceno(int dnuZpet)
        {
            return m_oAppLogic.PocetNeurceno(dnuZpet);
        }
        /// <summary>
        /// 0 - nic nemáš, 1 - máš aktivní účet v iszr
        /// </summary>
        public int KontrolaLogovaniIszr()
        {
            return m_oAppLogic.KontrolaLogovaniIszr();
        }
        /// <summary>
        /// v nodbconfigu contr_uroven_pristupu.e save.txt je nastavené na ano
        /// </summary>
        /// <returns></returns>
        public string KontrolaUrovniPristupu()
        {
            return m_oAppLogic.KontrolaUrovniPristupu();
        }
        /// <summary>
        /// Vrací počet aktivních ESU
        /// </summary>
        /// <returns></returns>
        public int PocetAktivnichEsu()
        {
            return m_oAppLogic.PocetAktivnichEsu();
        }
        /// <summary>
        /// Vrací počet aktivních notif OZ
        /// </summary>
        /// <returns></returns>
        public int PocetNahleduNaEsu()
        {
            return m_oAppLogic.PocetNahleduNaEsu();
        }
        /// <summary>
        ///  Vrací počet neplných důvodů ohledání ESU
        /// </summary>
        /// <returns></returns>
        public int PocetNevyplnenychDuvodu()
        {
            return m_oAppLogic.PocetNevyplnenychDuvodu();
        }
        /// <summary>
        /// Vrací počet avizací správcům (Trezor sobot)
        /// </summary>
        /// <param name="avizaceTxt">hláška s nalezenými avizacemi</param>
        /// <returns></returns>
        public int PocetAvizaci(ref string avizaceTxt)
        {
            // ref lets the app logic hand back the message text together with the count, so the
            // caller's string may come back replaced.
            return m_oAppLogic.PocetAvizaci(ref avizaceTxt);
        }
        /// <summary>
        /// Kontrola, zda je přihlášena DemoDB, gin010D obsahuje text Demo = 1A
        /// </summary>
        /// <returns>1- pokud je přihlášena na DemoDB</returns>
        public int KontrolaDemoDb()
        {
            return m_oAppLogic.KontrolaDemoDb();
        }

    }
}
