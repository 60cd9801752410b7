using System;
using System.Collections.Generic;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Client;
using Telvovio.SzrRob.Client;
using Telvovio.Support.DataMessage;
using Telvovio.Ids2.Interface.Common;
using System.IO;
using Newtonsoft.Json.Linq;
using Telvovio.Ids2.Interface;
using Newtonsoft.Json;

namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Client-side wrapper around IGEsuDs. Most methods forward to the application-logic object.
    /// The file import methods run in this process and call the per-subject services one token at a
    /// time.
    /// </summary>
    public class GEsuDs : GAppLogicClient
    {
        IGEsuDs m_oAppLogic;
        private static readonly IGLogger Log = GLogManager.CurrentClassLogger();

        public GEsuDs(GUserProcess userProcess) : base(userProcess)
        {
            // The IGEsuDs implementation is obtained from the user process and used for every
            // forwarded call.
            m_oAppLogic = (IGEsuDs)UserProcess.CreateObject(typeof(IGEsuDs));
        }
        
        public Boolean NactiAutorizacniUdaje(GInt16 typ_mbx, out GString mailbox, out string jmeno, out string heslo, out string otisk, out int typAut)
        {
            return m_oAppLogic.NactiAutorizacniUdaje(typ_mbx, out mailbox, out jmeno, out heslo, out otisk, out typAut);
        }
        public string NactiSouborSubjektuDoRozdelovniku(GString ixsRzd, Stream fileStream, bool dohledavatVIsds, bool aktualizovatDleISDS, string fileName, bool jenAktivni=true)
        {
            string l_sFileName = GTempFiles.CreateRegisteredTempFile(GTempFiles.GetTempDirectory(), ".txt");

            // FileMode.Open throws if the file does not exist, so the temp file must already exist
            // at this point.
            using (var tempFileStream = File.Open(l_sFileName, FileMode.Open))
            {
                // The source stream is rewound, so it must be seekable. It is closed here, so
                // callers cannot use it after this method returns.
                fileStream.Seek(0, SeekOrigin.Begin);
                fileStream.CopyTo(tempFileStream);
            }
            fileStream.Close();

            // The caller's original file name is passed as realFileName, so the report shows it
            // instead of the temp file name.
            return NactiSouborSubjektuDoRozdelovniku(ixsRzd,l_sFileName,dohledavatVIsds,aktualizovatDleISDS,jenAktivni,fileName);
        }
        /// <summary>
        /// Načítá soubor čísel (8 znaků je to IČO, 7 znaků je to IDDS, 12 znaků je to IsxEsu) každé na řádku a cpá je na rozdělovník
        /// </summary>
        public string NactiSouborSubjektuDoRozdelovniku(GString ixsRzd, string fileName, bool dohledavatVIsds, bool aktualizovatDleISDS, bool jenAktivni = true, string realFileName = null)
        {
            GString l_sIdDsEsu = new GString("", true);
            GString nazevSubjektu = new GString("", true);
            GString ixsEsu = new GString("", true);

            string chyba = "";
            string chyby = "";

            int pocitadloNactenych = 0;
            int pocitadloNenactenych = 0;
            int pocetDohledanoKcreateVDataBoxech=0;
            int pocetDohledanoKnotcreatedVDataBoxech=0;
            string nenacteno="";
            Boolean pridano = false;

            GGinRozdelovnikyEsu l_oGinRozd = new GGinRozdelovnikyEsu(this.UserProcess);
            GDetGinsesu l_oGinesu= new GDetGinsesu(this.UserProcess);
            String logText = "";

            GDetGinsesu l_oDetGinesu = new GDetGinsesu(this.UserProcess); 
            // File.OpenText reads the file as UTF-8. Token lengths are counted in characters of
            // the decoded text.
            using (var sr = File.OpenText(fileName))
            {
                string row;
                while ((row = sr.ReadLine()) != null)
                {
                    pridano = false;
                    String[] split = new string[0];
                    // A row with a pipe after its first character is split on every pipe.
                    // Otherwise a pipe is appended first, so "12345678" becomes ["12345678", ""]
                    // and an empty row becomes ["", ""]. A leading pipe also takes this path:
                    // "|1234567" gives ["", "1234567", ""]. The empty tokens are never counted,
                    // because of the s != "" check below.
                    if (row.IndexOf("|") > 0)
                    {
                        split = row.Split('|');
                    }
                    else
                    {
                        split = (row + "|").Split('|');
                    }

                    foreach (string s in split)
                    {
                        #region test na ISXESU
                        // The type is chosen purely by token length: 12 means ESU id, 8 means IČO,
                        // 7 means data box id. Tokens are not trimmed, so surrounding spaces
                        // change the length and with it the branch taken.
                        if (s.Length == 12)
                        {
                            try
                            {
                                l_oGinesu.ReadGinsesuDetail(s);
                                ixsEsu = s;
                                if (!ixsEsu.IsNullOrEmpty)
                                {
                                    // When jenAktivni is set, only records whose Aktivita equals
                                    // 100 are accepted. Clearing jenAktivni accepts any record
                                    // that could be read.
                                    if (l_oGinesu.Aktivita == 100 || !jenAktivni)
                                    {
                                        pocitadloNactenych++;
                                        if (aktualizovatDleISDS)
                                        {
                                            try
                                            {
                                                GString ixsEsuAktualizovany = WriteDetailEsuDleIc(ixsEsu, l_oGinesu.Ico, false, true, out chyba);
                                                if (ixsEsuAktualizovany == (GString)null || ixsEsuAktualizovany.IsNullOrEmpty)
                                                {
                                                    logText = logText + System.Environment.NewLine + ixsEsu + ":" + chyba;
                                                    // An empty result whose message starts with "OK"
                                                    // still counts as success, and the original ESU id
                                                    // is kept. Any other empty result leaves ixsEsu
                                                    // empty, and the token is reported as failed.
                                                    if (chyba != "" && chyba.Substring(0, 2) == "OK")
                                                    {
                                                        ixsEsuAktualizovany = ixsEsu;
                                                    }
                                                }
                                                ixsEsu = ixsEsuAktualizovany;
                                            }
                                            catch (Exception err)
                                            {
                                                logText = logText + System.Environment.NewLine + ixsEsu + ":" + err.Message;
                                                ixsEsu = GString.Null;
                                            }
                                            if (!ixsEsu.IsNullOrEmpty)
                                            {
                                                // In this branch the ISDS counters also count
                                                // refreshes of existing ESU ids, not only records
                                                // created from ISDS data.
                                                pocetDohledanoKcreateVDataBoxech++;
                                            }
                                            else
                                            {
                                                pocetDohledanoKnotcreatedVDataBoxech++;
                                                // The earlier increment is undone here, so a failed
                                                // refresh is not counted as loaded. For an active
                                                // ESU whose ISDS refresh fails, pocitadloNactenych
                                                // goes +1 then -1, and pocitadloNenactenych goes +1.
                                                pocitadloNactenych--;
                                                chyby = chyby + s + System.Environment.NewLine;
                                                pocitadloNenactenych++;
                                            }
                                            if (!ixsEsu.IsNullOrEmpty)
                                            {
                                                l_oGinRozd.VlozSubjektDoRozdelovnikuEsu(ixsRzd, ixsEsu, GInt16.Null);
                                            }
                                        }
                                        else
                                        {
                                            l_oGinRozd.VlozSubjektDoRozdelovnikuEsu(ixsRzd, ixsEsu, GInt16.Null);
                                        }
                                        pridano = true;
                                    }
                                    else
                                    {
                                        chyby = chyby + s + System.Environment.NewLine;
                                        pocitadloNenactenych++;
                                    }
                                }
                                else
                                {
                                    chyby = chyby + s + System.Environment.NewLine;
                                    pocitadloNenactenych++;
                                }
                                continue;
                            }
                            catch (Exception err)
                            {
                                // Any exception here, from reading the ESU detail or from the
                                // insert, counts the token as not loaded and moves on to the next
                                // token.
                                chyby = chyby + s + System.Environment.NewLine;
                                pocitadloNenactenych++;
                                continue;
                            }
                        }
                        #endregion
                        #region test na IDDS/IČO (DS 7, IČO 8
                        if (s.Length == 7 || s.Length==8)
                        {
                            // A 7-character token is treated as a data box id, an 8-character one
                            // as an IČO.
                            Boolean l_bWebSluzba = (s.Length == 7);
                            l_sIdDsEsu = s;
                            //vezmi esko s mym idds/ico
                            if (l_bWebSluzba)
                            {
                                // The subject is first looked up locally. ISDS is queried only if
                                // this lookup returns nothing and dohledavatVIsds is set.
                                ixsEsu = l_oDetGinesu.NajdiEsuDleIdDs(l_sIdDsEsu,out nazevSubjektu);
                            }
                            else
                            {
                                ixsEsu = l_oDetGinesu.NajdiEsuDleICO(l_sIdDsEsu,GString.Null, out nazevSubjektu);
                            }
                            if (dohledavatVIsds)
                            {
                                if (ixsEsu.IsNullOrEmpty)
                                {
                                    try
                                    {
                                        if (l_bWebSluzba)
                                            ixsEsu = WriteDetailEsuDleIdDs(l_sIdDsEsu, false);
                                        else
                                            ixsEsu = WriteDetailEsuDleIc(GString.Null, l_sIdDsEsu, false,true, out chyba);
                                    }
                                    catch (Exception err)
                                    {
                                    }
                                    // If the ISDS call threw, ixsEsu still holds the empty result
                                    // of the local lookup. The token is then counted as not
                                    // created, and it is reported as failed below.
                                    if (!ixsEsu.IsNullOrEmpty)
                                    {
                                        pocetDohledanoKcreateVDataBoxech++;
                                       
                                    }
                                    else
                                    {
                                        pocetDohledanoKnotcreatedVDataBoxech++;
                                    }

                                }
                                else
                                    if (aktualizovatDleISDS && !l_bWebSluzba)
                                { 
                                    GString existujeIdVDataBoxech = l_oDetGinesu.GetIdDs(ixsEsu);
                                    if (existujeIdVDataBoxech == (GString)null || existujeIdVDataBoxech.IsNullOrEmpty)
                                    {
                                        try
                                        {
                                            ixsEsu = WriteDetailEsuDleIc(ixsEsu, l_sIdDsEsu, false,true, out chyba);
                                        }
                                        catch (Exception err)
                                        {
                                            // If the refresh throws, the assignment never happens
                                            // and ixsEsu keeps the local id, so the subject is
                                            // still added. If the call returns an empty id without
                                            // throwing, the token is reported as not found
                                            // instead.
                                            Log.Debug( "NacteniEsu {0} nepodařilo se ověřit v ISDS - {1}", ixsEsu, err.Message);
                                        }
                                    }
                                }
                            }
                            try
                            {
                                if (!ixsEsu.IsNullOrEmpty)
                                {
                                    l_oGinRozd.VlozSubjektDoRozdelovnikuEsu(ixsRzd, ixsEsu, GInt16.Null);
                                    pocitadloNactenych++;
                                    pridano = true;
                                }
                                else
                                {
                                    chyby = chyby + s + System.Environment.NewLine;
                                    pocitadloNenactenych++;
                                }
                                continue;
                            }
                            catch (Exception err)
                            {
                                chyby = chyby + s + System.Environment.NewLine;
                                pocitadloNenactenych++;
                                continue;
                            }
                        }
                        #endregion
                        // Only tokens whose length is not 7, 8 or 12 reach this check, since every
                        // recognised branch ends in continue. pridano is reset per row, not per
                        // token. Once any token on the row has been added, later unrecognised
                        // tokens on that row are not counted as failures.
                        if (s != "" && pridano == false)
                        {
                            chyby = chyby + s + System.Environment.NewLine;
                            pocitadloNenactenych++;
                        }
                    }
                }
                sr.Close();
            }
            nenacteno = "Načítání z textového souboru.\r\nŘádek může obsahovat 7 znakové ID DS, nebo 8 znakové IČO nebo 12 znakový ID ESU.\r\n";
            // The report shows the caller's file name when given, otherwise the file name part of
            // the path that was read.
            nenacteno += "Načteno: " + pocitadloNactenych.ToString() + ", \r\n nenalezených ID DS/ID ESU: " + pocitadloNenactenych.ToString() + " \r\n ze souboru:" + (realFileName != null ? realFileName : Path.GetFileName(fileName));
            if (dohledavatVIsds)
            {
                nenacteno = nenacteno + System.Environment.NewLine + " \r\n(z dat ISDS založeno: " + pocetDohledanoKcreateVDataBoxech.ToString() + ", nezaloženo [nenalezen v ISDS, jiná chyba]: " + pocetDohledanoKnotcreatedVDataBoxech.ToString() + " )";
            }
            if (pocitadloNenactenych > 0)
            {
                nenacteno = nenacteno + System.Environment.NewLine + System.Environment.NewLine + " \r\nNenalezené/nepřidané: " + System.Environment.NewLine + System.Environment.NewLine + chyby;
            }
            // The collected ISDS messages are always appended, even when logText is empty. The
            // ARES variant puts its messages inline in the failure list instead.
            nenacteno = nenacteno + System.Environment.NewLine + System.Environment.NewLine + "Chyby nebo varování: " + logText;
            return nenacteno;
        }
        public string NactiSouborSubjektuDoRozdelovnikuDleAres(GString ixsRzd, Stream fileStream, bool dohledavatVIsds, bool aktualizovatDleISDS, string fileName, bool jenAktivni = true)
        {
            string l_sFileName = GTempFiles.CreateRegisteredTempFile(GTempFiles.GetTempDirectory(), ".txt");

            using (var tempFileStream = File.Open(l_sFileName, FileMode.Open))
            {
                // The source stream is rewound, so it must be seekable. It is closed below, so
                // callers cannot use it after this method returns.
                fileStream.Seek(0, SeekOrigin.Begin);
                fileStream.CopyTo(tempFileStream);
            }
            fileStream.Close();

            // The caller's original file name is passed as realFileName, so the report shows it
            // instead of the temp file name.
            return NactiSouborSubjektuDoRozdelovnikuDleAres(ixsRzd, l_sFileName, dohledavatVIsds, aktualizovatDleISDS,jenAktivni, fileName);
        }
        /// <summary>
        /// Načítá soubor čísel (8 znaků je to IČO, 7 znaků je to IDDS, 12 znaků je to IsxEsu) každé na řádku a cpá je na rozdělovník
        /// </summary>
        public string NactiSouborSubjektuDoRozdelovnikuDleAres(GString ixsRzd, string fileName, bool dohledavatVAres,
            bool aktualizovatDleISDS, bool jenAktivni = true, string realFileName = null)
        {
            GString l_sIdDsEsu = new GString("", true);
            GString nazev = new GString("", true);
            GString ixsEsu = new GString("", true);

            GGinRozdelovnikyEsu l_oGinRozd = new GGinRozdelovnikyEsu(this.UserProcess);
            GDetGinsesu l_oDetGinesu = new GDetGinsesu(this.UserProcess);

            int pocitadloNactenych = 0;
            int pocitadloNenactenych = 0;
            string docasnyText;
            string chyby = "";
            int nenalezenoDleAres = 0;
            int nalezenoDleAres = 0;
            string nenacteno = "";
            Boolean pridano = false;

            GDetGinsesu l_oGinesu = new GDetGinsesu(this.UserProcess);
            using (var sr = File.OpenText(fileName))
            {
                docasnyText = "";
                string row;
                while ((row = sr.ReadLine()) != null)
                {
                    pridano = false;
                    String[] split = new string[0];
                    if (row.IndexOf("|") > 0)
                    {
                        split = row.Split('|');
                    }
                    else
                    {
                        split = (row + "|").Split('|');
                    }

                    foreach (string s in split)
                    {
                        #region test na ISXESU
                        if (s.Length == 12)
                        {
                            try
                            {
                                l_oGinesu.ReadGinsesuDetail(s);
                                ixsEsu = s;
                                if (!ixsEsu.IsNullOrEmpty)
                                {
                                    if (l_oGinesu.Aktivita == 100 || !jenAktivni)
                                    {
                                        pocitadloNactenych++;
                                        if (aktualizovatDleISDS)
                                        {
                                            try
                                            {
                                                // In this variant, aktualizovatDleISDS triggers a
                                                // refresh through WriteGinsesuDleAres, using the Ico
                                                // stored on the record. The outcome is counted in
                                                // the ARES counters.
                                                ixsEsu = l_oGinesu.WriteGinsesuDleAres(ixsEsu, l_oGinesu.Ico, out docasnyText);
                                            }
                                            catch (Exception err)
                                            {
                                                docasnyText = err.Message;
                                                ixsEsu = GString.Null;
                                            }
                                            if (!ixsEsu.IsNullOrEmpty)
                                            {
                                                nalezenoDleAres++;
                                            }
                                            else
                                            {
                                                nenalezenoDleAres++;
                                                pocitadloNactenych--;
                                                // The message from the ARES call, or the exception
                                                // text, is appended after the failed token.
                                                chyby = chyby + s + " " + docasnyText + System.Environment.NewLine;
                                                pocitadloNenactenych++;
                                            }
                                        }

                                        if (!ixsEsu.IsNullOrEmpty)
                                        {
                                            l_oGinRozd.VlozSubjektDoRozdelovnikuEsu(ixsRzd, ixsEsu, GInt16.Null);
                                        }
                                        pridano = true;
                                    }
                                    else
                                    {
                                        chyby = chyby + s + System.Environment.NewLine;
                                        pocitadloNenactenych++;
                                    }
                                }
                                else
                                {
                                    chyby = chyby + s + System.Environment.NewLine;
                                    pocitadloNenactenych++;
                                }
                                continue;
                            }
                            catch (Exception err)
                            {
                                chyby = chyby + s + System.Environment.NewLine;
                                pocitadloNenactenych++;
                                continue;
                            }
                        }
                        #endregion
                        #region test na IDDS/IČO (DS 7, IČO 8
                        if (s.Length == 7 || s.Length==8)
                        {
                            Boolean l_bWebSluzba = (s.Length == 7);
                            l_sIdDsEsu = s;
                            //vezmi esko s mym idds/ico
                            if (l_bWebSluzba)
                            {
                                ixsEsu = l_oDetGinesu.NajdiEsuDleIdDs(l_sIdDsEsu,out nazev);
                            }
                            else
                            {
                                ixsEsu = l_oDetGinesu.NajdiEsuDleICO(l_sIdDsEsu,GString.Null, out nazev);
                            }

                            // Unlike the ISDS variant, existing local matches are never refreshed
                            // here. ARES is used only when no local ESU was found.
                            if (dohledavatVAres)
                            {
                                if (ixsEsu.IsNullOrEmpty)
                                {
                                    try
                                    {
                                        GDetGinsesu l_oNovyGinesu = new GDetGinsesu(this.UserProcess);
                                        // ixsEsu is cleared before the call so that
                                        // WriteGinsesuDleAres gets no existing ESU id. If the call
                                        // throws, ixsEsu stays empty and the token counts as not
                                        // found.
                                        ixsEsu = GString.Null;
                                        ixsEsu = l_oNovyGinesu.WriteGinsesuDleAres(ixsEsu, l_sIdDsEsu, out docasnyText);
                                    }
                                    catch (Exception err)
                                    {
                                        docasnyText = err.Message;
                                    }
                                    if (!ixsEsu.IsNullOrEmpty)
                                    {
                                        nalezenoDleAres++;

                                    }
                                    else
                                    {
                                        nenalezenoDleAres++;
                                    }

                                }
                            }

                            try
                            {
                                if (!ixsEsu.IsNullOrEmpty)
                                {
                                    l_oGinRozd.VlozSubjektDoRozdelovnikuEsu(ixsRzd, ixsEsu, GInt16.Null);
                                    pocitadloNactenych++;
                                    pridano = true;
                                }
                                else
                                {
                                    chyby = chyby + s + " " + docasnyText + System.Environment.NewLine;
                                    pocitadloNenactenych++;
                                }
                                continue;
                            }
                            catch (Exception err)
                            {
                                chyby = chyby + s + " " + err.Message + System.Environment.NewLine;
                                pocitadloNenactenych++;
                                continue;
                            }
                        }
                        #endregion

                       if (s != "" && pridano==false)
                        {
                            chyby = chyby + s + System.Environment.NewLine;
                            pocitadloNenactenych++;
                        }
                    }
                }
                sr.Close();
            }
            nenacteno = "Načítání z textového souboru.\r\nŘádek může obsahovat 7 znakové ID DS, nebo 8 znakové IČO nebo 12 znakový ID ESU.\r\n";
            nenacteno += "Načteno: " + pocitadloNactenych.ToString() + ", \r\n nenalezených ID DS/ID ESU: " + pocitadloNenactenych.ToString() + " \r\n ze souboru:" + (realFileName != null ? realFileName : Path.GetFileName(fileName));
            if (dohledavatVAres)
            {
                nenacteno = nenacteno + System.Environment.NewLine + " \r\n(z dat ARES založeno: " + nalezenoDleAres.ToString() + ", nezaloženo [nenalezen v ARES, jiná chyba]: " + nenalezenoDleAres.ToString() + " )";
            }
            if (pocitadloNenactenych > 0)
            {
                nenacteno = nenacteno + System.Environment.NewLine + System.Environment.NewLine + " \r\nNenalezené/nepřidané: " + System.Environment.NewLine + System.Environment.NewLine + chyby;
            }
            return nenacteno;

        }

        public string WriteDetailEsuDleIdDs(string idDs,bool jeGex)
        {
            return m_oAppLogic.WriteDetailEsuDleIdDs(idDs,jeGex);
        }

        public string WriteDetailEsuDleIdDs(GString ixsEsu, string idDs, bool jeGex, out string chyba)
        {
            return m_oAppLogic.WriteDetailEsuDleIdDs(ixsEsu, idDs,jeGex, out chyba);
        }

        public string WriteDetailEsuDleIc(GString ixsEsu, string ico, bool jeGex, bool aktualizovatIKdyzJsouShodneNazvy,out string chyba)
        {
            return m_oAppLogic.WriteDetailEsuDleIc(ixsEsu, ico, jeGex, aktualizovatIKdyzJsouShodneNazvy, out chyba);
        }

        public bool GetInfoDataboxById(string idDs, bool jeGex, out tDbOwnerInfo l_oInfo)
        {
            var result= m_oAppLogic.GetInfoDataboxById(idDs, jeGex,out l_oInfo);
            // The owner info is saved whenever it comes back non-null, whatever the boolean result
            // says.
            if (l_oInfo != null)
            {
                GGinvids l_oGinvids = new GGinvids(UserProcess);
                l_oGinvids.SaveOwner(l_oInfo);
            }
            return result;
        }

        public bool GetInfoDataboxByIc(string ico, bool jeGex, out tDbOwnerInfo l_oInfo)
        {
            var result= m_oAppLogic.GetInfoDataboxByIc(ico, jeGex, out l_oInfo);
            // The owner info is saved whenever it comes back non-null, whatever the boolean result
            // says.
            if (l_oInfo != null)
            {
                GGinvids l_oGinvids = new GGinvids(UserProcess);
                l_oGinvids.SaveOwner(l_oInfo);
            }
            return result;
        }

        public IsdsAuthenticatonType GetIsdsVersion(bool jeGex)
        {
            return m_oAppLogic.GetIsdsVersion(jeGex);
        }

        public int GetIsdsTypAutFindDataBox()
        {
            return m_oAppLogic.GetIsdsTypAutFindDataBox();
        }
    }
}
