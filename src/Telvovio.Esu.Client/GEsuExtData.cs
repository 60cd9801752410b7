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
    /// Client-side wrapper. Every call except UrlDetailuEsuVRegistru is forwarded unchanged to the
    /// IGEsuExtData app logic created for the user process.
    /// </summary>
    public class GEsuExtData : GAppLogicClient
    {
        #region Member 
        private IGEsuExtData m_oAppLogic;
        #endregion Member 

        public GEsuExtData(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEsuExtData)UserProcess.CreateObject(typeof(IGEsuExtData));
        }

        /// <summary>
        /// Zapíše znamku do detailu ESU v případě, že má schranku podle VERA. Pouze pokud je to právnická a je aktivní. Kopie z appserveru.
        /// </summary>
        /// <param name="ixsEsu"></param>
        /// <param name="idUri"></param>
        /// <returns>Výsledek</returns>
        public GString WriteDetailEsuDleIdUri(GString ixsEsu, GString idUri)
        {
            return m_oAppLogic.WriteDetailEsuDleIdUri(ixsEsu, idUri);
        }

        /// <summary>
        /// Vyhleda Vera Organizaci
        /// </summary>
        /// <param name="l_oEsuVeraOrganizace"></param>
        /// <returns></returns>
        public DataTable VeraHledejOrganizaci(GEsuVeraOrganizace l_oEsuVeraOrganizace)
        {
            return m_oAppLogic.VeraHledejOrganizaci(l_oEsuVeraOrganizace);
        }

        /// <summary>
        /// Vyhleda Vera FO
        /// </summary>
        /// <param name="l_oEsuVeraObyvatel"></param>
        /// <returns></returns>
        public DataTable VeraHledejObyvatele(GEsuVeraObyvatel l_oEsuVeraObyvatel)
        {
            return m_oAppLogic.VeraHledejObyvatele(l_oEsuVeraObyvatel);
        }

        /// <summary>
        /// Dohledani ekonomickeho subjektu podle jeho identifikace
        /// </summary>
        /// <param name="ico">ico organizace</param>
        /// <param name="typSluzby">typ sluzby</param>
        /// <returns>EsuEkonomickySubjektDataSet</returns>
        public EsuEkonomickySubjektDataSet DetailEkoSubjektu(GString ico, int typSluzby)
        {
            return m_oAppLogic.DetailEkoSubjektu(ico, typSluzby);
        }

        public EsuEkonomickySubjektDphDataSet DetailEkoSubjektuDph(GString dic)
        {
            return m_oAppLogic.DetailEkoSubjektuDph(dic);
        }

        /// <summary>
        /// Vrati URL detailu Eso z cr (databazi vera,res)
        /// </summary>
        /// <param name="ico"></param>
        /// <returns></returns>
        public GString UrlDetailuEsuVRegistru(GString ico)
        {
            // Fallback address, used only when neither database parameter below is set. The ICO is
            // trimmed before it is inserted.
            GString urlDetailu = new GString(@"http://wwwinfo.mfcr.cz/cgi-bin/ares/darv_res.cgi?ICO=" + ico.BaseValueTrimmed + "&odp=html&jazyk=cz&xml=true", true);
            //částečně převzato z ARESu
            string databaseParamValue = Configuration.GetDatabaseParameter("gin_ares1_url", "").Trim(); //pro jednu verzi appserveru
            // A non-blank gin_ares1_url replaces the fallback, with every "@(ico)" placeholder
            // replaced by the ICO.
            if (databaseParamValue != "")
            {
                urlDetailu = new GString(databaseParamValue
                    .Replace("@(ico)", ico), true);
            }
            // This is checked after gin_ares1_url, so when both parameters are set this one wins.
            string gin_ares_url = Configuration.GetDatabaseParameter("gin_ares_url", "").Trim(); // pro jinou verzi appserveru
            if (gin_ares_url.Trim() != "")
            {
                // Makes the base end with a slash before path segments are appended. For example,
                // "base" becomes "base/", and the result is then "base/ekonomicke-subjekty/res/"
                // followed by the ICO.
                if (gin_ares_url.Trim().ToString().Right(1) != "/")
                {
                    gin_ares_url = gin_ares_url.Trim() + "/";
                }
                // Debug mode only switches to a different path under the same base.
                if (UserProcess.DebugMode) //pokud je debugmode tak jedeme z demo url
                {
                    urlDetailu = (GString)(gin_ares_url + "ekonomicke-subjekty-v-be/rest/ekonomicke-subjekty/") + ico;
                }
                else
                {
                    urlDetailu = (GString)(gin_ares_url + "ekonomicke-subjekty/res/") + ico;
                }
            }
            return urlDetailu;
        }
    }
}
