/*
 * Verifies and loads data-box owners through the data-box web service for a registry record or a
 * box ID. Each public method follows the same order of steps: it loads the mailbox credentials and
 * the authentication type, resolves a direct and a proxy URL, reads the cookie and configures one
 * client, calls the service, and checks the returned status with DSVysledekOK. A non-empty proxy
 * URL routes every call through ProxyWs, which gets the mailbox credentials on each call;
 * otherwise IsdsDataBoxSearchWs gets them once in SetConfig. The m_sMailbox field is overwritten
 * by every credential load. Failures reach callers only as GNonFatalException or a wrapping
 * GException.
 */
namespace Telvovio.Esu.Client
{
    using Telvovio.ControlsLogic.Interface;
    using Telvovio.Documents;
    using Telvovio.Esu.Impl;
    using Telvovio.Esu.Interface;
    using Telvovio.Gin.Client;
    using Telvovio.Gin.Interface;
    using Telvovio.Ids2.Client;
    using Telvovio.Iszr.Client;
    using Telvovio.General.ApplicationClient;
    using Telvovio.General.ApplicationInterface;
    using Telvovio.General;
    using System;
    using System.Data;
    using System.Security.Cryptography;
    using System.Xml.Serialization;
    using Telvovio.Ids2.Client.Proxy;
    using Telvovio.Tools.eSAT;
    using Telvovio.Support.DataMessage;
    using Telvovio.Iszr.Interface;


    public partial class GDetGinsesu : GAppLogicClient
    {
        /// <summary>
        /// Decides which data boxes match a registry record and fills the outputs the caller shows.
        /// On a normal return the result is true, and failures surface as exceptions.
        /// PocetVcetneNeakt is the raw count from the service and PocetNalezenych is the count left
        /// after ISDSGetTable filters. dsNalezeneDS stays null when no row is left. urlEsuVAres is
        /// always returned empty. When the preliminary lookup finds something, every output comes
        /// from ExtRegOvereniFindDatabox2 instead.
        /// </summary>
        public bool ExtRegVyhodnotOvereniDS2(
            GInt32 logPorCislo, GInt16 idReg, GString overovaneIco, bool jeGex, 
            out GString urlEsuVAres, 
            out DataTable dsNalezeneDS, out int PocetNalezenych, out int PocetVcetneNeakt,
            out String ixsEsu, 
            out DataTable dsPolozekKPorovnani, out string ReqStatusMsg, string userIsdsTypeSelection)
        {
            Log.Debug("Zavolana metoda ExtRegVyhodnotOvereniDS2");
            string sTyp;
            ReqStatusMsg = string.Empty;
            string sIxsEsu = "";
            
            GDsCommon dsCommon = new GDsCommon(UserProcess);

            GIsdsOwnersDataSet.OwnersTableDataTable tbOwners;

            try
            {
                // esu z datove schranky

                // Nejprve se zkusí stáhnout datovou zprávu s EDN. Pokud se to nepodaří, tak vyhledat DS
                // Pokud nějakou nalezneme, nabídneme ji. Pokud ne, tak pokračujeme klasickým hledáním DS.
                if (!jeGex)
                {
                    urlEsuVAres = "";                    
                    // The preliminary lookup runs only for the non-Gex mailbox, and only when the
                    // database parameter is 1. An unset parameter defaults to 0, which skips it. A
                    // zero count falls through to the normal search below, which overwrites the
                    // outputs that lookup set.
                    if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsfd2", 0) == 1)
                    {
                        this.ExtRegOvereniFindDatabox2(logPorCislo, idReg, overovaneIco, out dsNalezeneDS, out PocetNalezenych, out PocetVcetneNeakt, out ixsEsu, out dsPolozekKPorovnani, out ReqStatusMsg, userIsdsTypeSelection);
                        if (PocetNalezenych > 0)
                        {
                            return true;
                        }
                    }
                }

                

                // Clears the outputs that a preliminary lookup that found nothing may have filled,
                // so its leftovers never reach the caller next to the results of the normal
                // search.
                tbOwners = null;
                dsNalezeneDS = null;
                dsPolozekKPorovnani = null;

                Log.Debug("tvorba objektu IsdsDataBoxManipulationWs");

                ProxyWs ws = new ProxyWs(UserProcess);
                IsdsDataBoxSearchWs ws2 = new IsdsDataBoxSearchWs(UserProcess);

                

                // The first argument differs by jeGex, and the values are passed as they stand.
                // iIsdsType returned here is the authentication type, which picks the SetConfig
                // overload below and the credential set passed to each FindDataBox call.
                dsEsu.NactiAutorizacniUdaje(jeGex? 40 : 30, out m_sMailbox, out String userName, out String userPassword, out String certPassword, out int iIsdsType);

                Log.Debug("nacitani URL");



                // Both URLs are resolved for the same mailbox kind and authentication type. Only
                // whether proxyUrl is empty matters below: non-empty selects ws for configuration
                // and every call, and empty selects ws2.
                String urlWs = GetUrlWs(TypWsIsds.IdsTyp, jeGex, iIsdsType);
                String proxyUrl = GetUrlWs(TypWsIsds.ProxyTyp, jeGex, iIsdsType);
                
                Log.Debug("urlWs: " + urlWs);
                Log.Debug("proxyUrl: " + proxyUrl);

                string isdsCookieParam = NactiCookieIsds();

                // In proxy mode ws is configured with the proxy account: a user name from the
                // configuration and a password from the server vault, which falls back to an empty
                // string when the secret does not exist. The mailbox credentials are not given
                // here but on each call.
                if (proxyUrl != "")
                {
                    if (jeGex)
                    {
                        string sec = "";
                        // The Gex mailbox uses the gin_gex_ keys and the other mailbox uses the
                        // gin_isds_ keys. Only the non-Gex branch below logs its proxy settings.
                        Telvovio.General.IPasswordSecret objSec = UserProcess.ServerVault.GetPasswordSecret("gin_gex_proxp", "");
                        if (objSec.Exists)
                            sec = objSec.Secret;


                        ws.SetConfig(proxyUrl,
                            UserProcess.Configuration.GetDatabaseParameter("gin_gex_proxu", ""),                            
                            sec,
                            GetIsdsVersion(jeGex),
                             GetIdsCookieDelegate(isdsCookieParam),
                            (string)UserProcess.SessionInfo.IxsLpc);
                    }
                    else
                    {
                        string sec = "";
                        Telvovio.General.IPasswordSecret objSec = UserProcess.ServerVault.GetPasswordSecret("gin_isds_proxp", "");
                        if (objSec.Exists)
                            sec = objSec.Secret;


                        ws.SetConfig(
                            proxyUrl,
                            UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""),                            
                            sec,
                            GetIsdsVersion(jeGex),
                             GetIdsCookieDelegate(isdsCookieParam),
                            (string)UserProcess.SessionInfo.IxsLpc);

                        Log.Debug("Nastavení proxy, url:" + proxyUrl);
                        Log.Debug("Nastavení proxy, u:" + UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""));
                        // Only the length of the proxy password is logged, never its value.
                        Log.Debug("Nastavení proxy, p(Len):" + sec.ToString().Length.ToString());
                    }
                }
                else
                {
                    // In direct mode the authentication type picks the overload: user name and
                    // password, a certificate password alone for both certificate variants, or a
                    // certificate password together with user name and password. A type that
                    // matches none of the three configures nothing here.
                    if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        ws2.SetConfig(urlWs, userName, userPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        ws2.SetConfig(urlWs, certPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        ws2.SetConfig(urlWs, certPassword, userName, userPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                }

                // GetIdsCookieDelegate was already given the value read by NactiCookieIsds, and
                // strings are passed by value. Reassigning the local therefore changes only later
                // uses of it, such as the length logged next.
                isdsCookieParam = this.m_sIsdsCookie;

                Log.Debug("isdsCookieParam(Len):" + (isdsCookieParam ?? "").Length.ToString());


                // zkus najit DS
                #region // zkus najit DS

                Log.Debug("VyhledaniDS ");
                tDbOwnerInfo loInfo;

             
                // For this registry id the type comes from TypOrganizace and sIxsEsu stays empty,
                // so the ixsEsu output is empty too. For any other id, the type and the identifier
                // are read as item values of the record given by logPorCislo and idReg.
                if (idReg == const_over_zdetailuesu_ds_lk)
                {
                    // je nezasobrnuté z GDetGinorg
                    sTyp = ISDSGetTypEsuVIsds(TypOrganizace).ToString();
                }
                else
                {
                    sIxsEsu = ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "ixs_esu");
                    sTyp = ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "typ");
                }

                Log.Debug("GDSAddrParser.SetValue  ");

                // A type the user chose overrides whichever type was read above.
                if(userIsdsTypeSelection != null) {
                    sTyp = userIsdsTypeSelection;
                }
                SearchByText = string.Empty;


                // The search criteria are built from the chosen type and the record. Their dbID
                // decides which error branch runs on failure, and their ic and firmName decide
                // whether the second search below runs.
                loInfo = GetOwnerInfoProOvereniDS2(sTyp, logPorCislo, idReg);

                Log.Debug("VyhledaniDS ");
                Log.Debug("FindDatabox start");
                Log.Debug("typ " + sTyp);
                Log.Debug("dbType " + loInfo.dbType.ToString());

                tDbOwnersArray l_oVysledek = new tDbOwnersArray();
                tDbReqStatus l_oDbReqStatus = null;



                // In proxy mode the same three-way mapping of authentication type to credentials
                // is repeated on the call. A null argument leaves out the parts that type does not
                // use. l_oVysledek is passed by ref, so the service may replace it, including with
                // null, and that is why later checks test it again.
                if (proxyUrl != "")
                {
                    if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        l_oDbReqStatus = ws.FindDataBox(loInfo, ref l_oVysledek, userName, userPassword, null, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        l_oDbReqStatus = ws.FindDataBox(loInfo, ref l_oVysledek, null, null, certPassword, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        l_oDbReqStatus = ws.FindDataBox(loInfo, ref l_oVysledek, userName, userPassword, certPassword, urlWs, GetIsdsVersion(jeGex));
                    }
                }
                else
                {
                    l_oDbReqStatus = ws2.FindDataBox(loInfo, ref l_oVysledek);
                }

                Log.Debug("FindDatabox end");

                // A null status, for example when no authentication branch matched, becomes a
                // plain exception, and the outer catch wraps it into a GException.
                if (l_oDbReqStatus == null)
                {
                    throw new Exception("Chyba při volání FindDatabox - ReqStatus je null");
                }

                // DSVysledekOK both judges the status and supplies ReqStatusMsg. When the criteria
                // carry a box ID, the code compares the status against both "9" and "0009". For
                // either, it stores status "9" for that ID through GGinsads before throwing, so
                // the stored list reflects the service's verdict. Any other failure throws
                // mas_objev15. Without an ID, every failure throws mas_objev2.
                if (!DSVysledekOK(l_oDbReqStatus, out ReqStatusMsg))
                {
                    if (loInfo.dbID != null && loInfo.dbID != "")
                    {
                        if (l_oDbReqStatus.dbStatusCode == "9" || l_oDbReqStatus.dbStatusCode == "0009")
                        {
                            //ISDS označil datovou schránku jako neplatnou, zaznamenej ji tedy pro aktualizaci v našem seznamu DS
                            new GGinsads(this.UserProcess).UlozStatus(new GString(loInfo.dbID), "9");
                            string moreInfo = GResources.GetResourceText((int)Telvovio.Esu.Interface.GCommonPo.NeAktivniDs_mas_objev1, loInfo.dbID);
                            throw new GNonFatalException(l_oDbReqStatus.dbStatusMessage.ToString() + " - " + l_oDbReqStatus.dbStatusCode + ". " + moreInfo);
                        }

                        throw new GNonFatalException((int)Telvovio.Esu.Interface.GCommonPo.mas_objev15, (int)Telvovio.Esu.Interface.GCommonPo.mas_objev27, Convert.ToString(l_oDbReqStatus.dbStatusMessage) + " - " + Convert.ToString(l_oDbReqStatus.dbStatusCode));
                    }
                    else
                    {
                        // ID ESU je prázdné (dohledavani DS)
                        throw new GNonFatalException((int)Telvovio.Esu.Interface.GCommonPo.mas_objev2, (int)Telvovio.Esu.Interface.GCommonPo.mas_objev27, Convert.ToString(l_oDbReqStatus.dbStatusMessage) + " - " + Convert.ToString(l_oDbReqStatus.dbStatusCode));
                    }
                }

                // int.TryParse sets the target to 0 when parsing fails, so an unparsable code ends
                // up as 0 and not -1. Both "0002" and "2" parse to 2 and clear the message.
                int iStatusCode = -1;
                int.TryParse(l_oDbReqStatus.dbStatusCode, out iStatusCode);
                if (iStatusCode == 2) //"0002" - pro okamžik podání zprostředkující subjekt ani odesílatel neexistoval v ISDS a neuspěl prioritní interní dotaz na stav datové schránky ověřované osoby, není tedy možné určit aktivitu ... není tedy žádný důvod k hlášení
                {
                    ReqStatusMsg = "";
                }

                Log.Debug("FindDatabox II.");

                // The second search runs only when the first found nothing and the criteria held
                // both an IČO and a firm name. Dropping the firm name widens the search to the IČO
                // alone. For example, a name spelled differently in ISDS gives zero hits, but the
                // IČO still matches. Criteria without a name get no second search.
                if (l_oVysledek == null || l_oVysledek.dbOwnerInfo == null || l_oVysledek.dbOwnerInfo.Length == 0)
                {
                    if (loInfo.ic != null && loInfo.ic != "" && loInfo.firmName != null && loInfo.firmName != "")
                    {
                        Log.Debug("VyhledaniDS II.");

                        
                        Log.Debug("FindDatabox II. start");
                        Log.Debug("typ " + sTyp);
                        Log.Debug("dbType " + loInfo.dbType.ToString());

                        // vyhledavani jen podle ico
                        loInfo.firmName = null;

                        // Resets the status so that only the second search's result is judged
                        // below.
                        l_oDbReqStatus = null;

                        if (proxyUrl != "")
                        {
                            if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebService)
                            {
                                l_oDbReqStatus = ws.FindDataBox(loInfo, ref l_oVysledek, userName, userPassword, null, urlWs, GetIsdsVersion(jeGex));
                            }
                            else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                            {
                                l_oDbReqStatus = ws.FindDataBox(loInfo, ref l_oVysledek, null, null, certPassword, urlWs, GetIsdsVersion(jeGex));
                            }
                            else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                            {
                                l_oDbReqStatus = ws.FindDataBox(loInfo, ref l_oVysledek, userName, userPassword, certPassword, urlWs, GetIsdsVersion(jeGex));
                            }
                        }
                        else
                        {
                            l_oDbReqStatus = ws2.FindDataBox(loInfo, ref l_oVysledek);
                        }

                        Log.Debug("FindDatabox II. end");

                        // The null-conditional access keeps building the message from throwing
                        // when the status is null. Every failure of the second search uses
                        // mas_objev2, whatever the box ID.
                        if (!DSVysledekOK(l_oDbReqStatus, out ReqStatusMsg))
                            throw new GNonFatalException((int)Telvovio.Esu.Interface.GCommonPo.mas_objev2, (int)Telvovio.Esu.Interface.GCommonPo.mas_objev27, Convert.ToString(l_oDbReqStatus?.dbStatusMessage) + " - " + Convert.ToString(l_oDbReqStatus?.dbStatusCode));
                        if (int.TryParse(l_oDbReqStatus.dbStatusCode, out iStatusCode) && iStatusCode == 2)
                            ReqStatusMsg = "";
                    }
                }

                #endregion


                Log.Debug("cast 2.");


                urlEsuVAres = "";
                // A null array or a null owner list counts as zero found. Zero skips building the
                // table, and dsNalezeneDS keeps the null set earlier.
                if (l_oVysledek == null || l_oVysledek.dbOwnerInfo == null)
                {
                    PocetNalezenych = 0;
                }
                else
                {
                    PocetNalezenych = l_oVysledek.dbOwnerInfo.Length;
                }

               

                Log.Debug("cast 3.");

                PocetVcetneNeakt = PocetNalezenych;

                if (PocetNalezenych > 0)
                {
                    Log.Debug("tDbOwnersArray.GetDataTable ");
                    // The third argument is true only when gin_esu_isdsns is 0. Its default of 1
                    // passes false. The table this returns holds only the rows the counts below
                    // treat as active.
                    tbOwners = ISDSGetTable(l_oVysledek, null, UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsns", 1) == 0);
                }



                Log.Debug("PocetNalezenych " + PocetNalezenych.ToString());

                // The count is replaced by the number of table rows. For example, 3 owners from
                // the service and 1 kept row give PocetVcetneNeakt 3 and PocetNalezenych 1. When
                // no row is kept, the count becomes 0, the message says the subject is inactive,
                // and dsNalezeneDS stays null.
                if (PocetNalezenych > 0)
                {
                    if (tbOwners.Rows.Count == 0)
                        ReqStatusMsg = "Subjekt je v systému ISDS neaktivní.";

                    PocetNalezenych = tbOwners.Rows.Count;
                }

                Log.Debug("PocetNalezenych bez neaktivních" + PocetNalezenych.ToString());

                // Ulozeni nalezenych

                
                if (PocetNalezenych > 0)
                {
                    Log.Debug("tDbOwnersArray.l_oVysledekDataTable " + PocetNalezenych.ToString());



                    // Any hit gets an empty comparison table, so the caller never receives null
                    // when something was found. The single-hit case below replaces it.
                    dsPolozekKPorovnani = new DataTable();

                    dsNalezeneDS = tbOwners;
                }


                // polozky stahnout jen pro jednu nalezenou DS -> jinak mi to tady zabere hodne casu
                if (PocetNalezenych == 1)
                {
                    // Index 0 is the only row of tbOwners when exactly one owner is left.
                    dsPolozekKPorovnani = this.ExtRegVyhodnotOvereniDS2Porovnej(logPorCislo, idReg, overovaneIco, tbOwners, 0);
                }


                // Empty when the type came from the organization branch, because sIxsEsu was never
                // read there.
                ixsEsu = sIxsEsu;
                return true;
            }
            catch (GNonFatalException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new GException((int)Telvovio.Esu.Interface.GCommonPo.mas_objev10, (int)Telvovio.Esu.Interface.GCommonPo.mas_objev25, e);
            }
        }



        /// <summary>
        /// Asks the service for the activity periods of box idDs between datumOd and datumDo. It
        /// returns them through periodsArray, stores them, and returns the status message produced
        /// by DSVysledekOK. Only the non-Gex mailbox is used.
        /// </summary>
        public string GetActivityStatusDs(
            string idDs, DateTime datumOd, DateTime datumDo, out string ReqStatusMsg,
            out tdbPeriodsArray periodsArray
            )
        {
            ReqStatusMsg = string.Empty;

            // Fixed to false, so the credential load, the URLs and the proxy branch all take their
            // non-Gex values.
            bool jeGex = false;
            
            GDsCommon dsCommon = new GDsCommon(UserProcess);
            try
            {
             

                Log.Debug("tvorba objektu IsdsDataBoxManipulationWs");

                ProxyWs ws = new ProxyWs(UserProcess);
                IsdsDataBoxSearchWs ws2 = new IsdsDataBoxSearchWs(UserProcess);
                tDbReqStatus l_oDbReqStatus = null;
      
                dsEsu.NactiAutorizacniUdaje(jeGex ? 40 : 30, out m_sMailbox, out String userName, out String userPassword, out String certPassword, out int iIsdsType);

                Log.Debug("nacitani URL");

                String urlWs = GetUrlWs(TypWsIsds.IdsTyp, jeGex, iIsdsType);
                String proxyUrl = GetUrlWs(TypWsIsds.ProxyTyp, jeGex, iIsdsType);

                Log.Debug("urlWs: " + urlWs);
                Log.Debug("proxyUrl: " + proxyUrl);

                string isdsCookieParam = NactiCookieIsds();

                if (proxyUrl != "")
                {
                    if (jeGex)
                    {
                        string sec = "";
                        Telvovio.General.IPasswordSecret objSec = UserProcess.ServerVault.GetPasswordSecret("gin_gex_proxp", "");
                        if(objSec.Exists)
                            sec = objSec.Secret;
                        

                        ws.SetConfig(proxyUrl,
                            UserProcess.Configuration.GetDatabaseParameter("gin_gex_proxu", ""),                            
                            sec,
                            GetIsdsVersion(jeGex),
                            GetIdsCookieDelegate(isdsCookieParam),
                            (string)UserProcess.SessionInfo.IxsLpc);
                    }
                    else
                    {
                        string sec = "";
                        Telvovio.General.IPasswordSecret objSec = UserProcess.ServerVault.GetPasswordSecret("gin_isds_proxp", "");
                        if (objSec.Exists)
                            sec = objSec.Secret;

                        ws.SetConfig(proxyUrl,
                            UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""),                            
                            sec,
                            GetIsdsVersion(jeGex),
                            GetIdsCookieDelegate(isdsCookieParam),
                            (string)UserProcess.SessionInfo.IxsLpc);

                        Log.Debug("Nastavení proxy, url:" + proxyUrl);
                        Log.Debug("Nastavení proxy, u:" + UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""));
                        Log.Debug("Nastavení proxy, p(Len):" + sec.ToString().Length.ToString());
                         
                    }
                }
                else
                {
                    if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        ws2.SetConfig(urlWs, userName, userPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        ws2.SetConfig(urlWs, certPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        ws2.SetConfig(urlWs, certPassword, userName, userPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                }

                isdsCookieParam = this.m_sIsdsCookie;

          
                Log.Debug("GetDataBoxActivityStatus");

                l_oDbReqStatus = null;

                tdbPeriodsArray l_oPeriod = new tdbPeriodsArray();

                string dbStatusSubmitDate = "";

                // The credential mapping per authentication type matches the search calls. The box
                // ID and the date range go straight to the service. The submit date and the
                // periods come back by ref.
                if (proxyUrl != "")
                {
                    if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        l_oDbReqStatus = ws.GetDataBoxActivityStatus(userName, userPassword,null, urlWs, GetIsdsVersion(jeGex), idDs, datumOd, datumDo, ref dbStatusSubmitDate, ref l_oPeriod);
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        l_oDbReqStatus = ws.GetDataBoxActivityStatus(null,null,certPassword, urlWs, GetIsdsVersion(jeGex), idDs, datumOd, datumDo, ref dbStatusSubmitDate, ref l_oPeriod);
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        l_oDbReqStatus = ws.GetDataBoxActivityStatus(userName, userPassword,certPassword, urlWs, GetIsdsVersion(jeGex), idDs, datumOd, datumDo, ref dbStatusSubmitDate, ref l_oPeriod);
                    }
                }
                else
                {
                    l_oDbReqStatus = ws2.GetDataBoxActivityStatus(idDs, datumOd, datumDo, ref dbStatusSubmitDate, ref l_oPeriod);
                }

        

                // Logs the status only when one came back. A null status still reaches
                // DSVysledekOK below.
                if (l_oDbReqStatus != null)
                {
                    Log.Debug("GetDataBoxActivityStatus l_oDbReqStatus " + l_oDbReqStatus.dbStatusCode.ToString() + " " + l_oDbReqStatus.dbStatusMessage);

                }

                // For codes "9" or "0009", status "9" is stored for idDs and a non-fatal exception
                // is thrown with the NeAktivniDs text. Any other failure throws a plain exception,
                // which the outer catch turns into a GException with mas_objev9.
                if (!DSVysledekOK(l_oDbReqStatus, out ReqStatusMsg))
                {
                    if (l_oDbReqStatus.dbStatusCode == "9" || l_oDbReqStatus.dbStatusCode == "0009")
                    {
                        //ISDS označil datovou schránku jako neplatnou, zaznamenej ji tedy pro aktualizaci v našem seznamu DS
                        new GGinsads(this.UserProcess).UlozStatus(new GString(idDs), "9");
                        string moreInfo = GResources.GetResourceText((int)Telvovio.Esu.Interface.GCommonPo.NeAktivniDs_mas_objev1, idDs);
                        throw new GNonFatalException(l_oDbReqStatus.dbStatusMessage.ToString() + " - " + l_oDbReqStatus.dbStatusCode + ". " + moreInfo);
                    }
                    throw new Exception(l_oDbReqStatus.dbStatusMessage.ToString() + " - " + l_oDbReqStatus.dbStatusCode);
                }

                // The periods are returned as the service left them, including null.
                periodsArray = l_oPeriod;

                if (l_oPeriod == null)
                {
                    Log.Debug("GetDataBoxActivityStatus period null");
                }
                else
                {
                    Log.Debug("GetDataBoxActivityStatus period " + l_oPeriod.ToString());
                }


                // Nothing is stored when the service returned no periods.
                if (l_oPeriod != null)
                {
                    //nasledujici metoda ulozi info o aktivite DS pro aktualni rok, preskoci neaktivni, data pro neaktivni se budou znova stahovat pro kazdy ESU
                    new GGindads(this.UserProcess).UlozActivityStatus(idDs, l_oPeriod);
                }
             
            }
            catch (GNonFatalException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Only non-fatal exceptions keep their type. Everything else, including the plain
                // status failure above, is wrapped with mas_objev9.
                throw new GException((int)Telvovio.Esu.Interface.GCommonPo.mas_objev9, (int)Telvovio.Esu.Interface.GCommonPo.mas_objev25, e);
            }
            return ReqStatusMsg;
        }

        /// <summary>
        /// Delegates the preliminary lookup by box ID to m_oAppLogic. NaplnEsuDleISDS calls it and,
        /// when it returns a table, uses that table instead of converting the service result.
        /// </summary>
        public GIsdsOwnersDataSet.OwnersTableDataTable IsdsGetOwnerFindDatabox2(GString idDs)
        {
            return m_oAppLogic.IsdsGetOwnerFindDatabox2(idDs);
        }


        /// <summary>
        /// Finds the box with ID idDs and, when exactly one owner comes back, fills the registry
        /// record from it. Returns true whenever the service returned an owner list, even an empty
        /// one or one with several owners. For example, two owners give true with nothing filled. A
        /// null list gives false.
        /// </summary>
        public bool NaplnEsuDleISDS(GString idDs, bool jeGex)
        {
            int iCount;
            bool bOK = false;
            string ReqStatusMsg = string.Empty;

            GIsdsOwnersDataSet.OwnersTableDataTable tbOwners = null;

            Log.Debug("Zavolana metoda NaplnEsuDleISDS");

            // esu z datove schranky
            GDsCommon dsCommon = new GDsCommon(UserProcess);

            // pom is a step marker that moves from "0" to "15" as the method proceeds. It is
            // passed with the original exception into the wrapping GException, so the last step
            // reached before a failure can be read from it.
            string pom = "0";

            try
            {

                // Nejprve se zkusí stáhnout datovou zprávu s EDN. Pokud se to nepodaří, tak vyhledat DS
                // Pokud nějakou nalezeneme, nabídneme ji. Pokud ne, tak pokračujeme klasickým hledáním DS.
                if (!jeGex && UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsfd2", 0) == 1)
                {
                    tbOwners = this.IsdsGetOwnerFindDatabox2(idDs);
                }

                Log.Debug("tvorba objektu IsdsDataBoxManipulationWs");

                ProxyWs ws = new ProxyWs(UserProcess);
                IsdsDataBoxSearchWs ws2 = new IsdsDataBoxSearchWs(UserProcess);

                dsEsu.NactiAutorizacniUdaje(jeGex ? 40 : 30, out m_sMailbox, out String userName, out String userPassword, out String certPassword, out int iIsdsType);

                Log.Debug("NaplnEsuDleISDS urlWs 1");

                new GDsCommon(UserProcess);
                
                Log.Debug("NaplnEsuDleISDS urlWs 2");
               
                string urlWs = GetUrlWs(TypWsIsds.IdsTyp, jeGex, iIsdsType);
               
                Log.Debug("NaplnEsuDleISDS urlWs 3");
              
                string proxyUrl = GetUrlWs(TypWsIsds.ProxyTyp, jeGex,0);
               
                Log.Debug("NaplnEsuDleISDS urlWs 4");

                Log.Debug("OverStavDS urlWs: " + urlWs);
                Log.Debug("OverStavDS proxyUrl: " + proxyUrl);

                string isdsCookieParam = NactiCookieIsds();

                Log.Debug("NaplnEsuDleISDS urlWs 5");

                pom = "1";

                if (proxyUrl != "")
                {
                    if (jeGex)
                    {
                        string sec = "";
                        Telvovio.General.IPasswordSecret objSec = UserProcess.ServerVault.GetPasswordSecret("gin_gex_proxp", "");
                        if (objSec.Exists)
                            sec = objSec.Secret;


                        ws.SetConfig(proxyUrl,
                            UserProcess.Configuration.GetDatabaseParameter("gin_gex_proxu", ""),
                            sec,
                            GetIsdsVersion(jeGex),
                            GetIdsCookieDelegate(isdsCookieParam),
                            (string)UserProcess.SessionInfo.IxsLpc);
                    }
                    else
                    {
                        string sec = "";
                        Telvovio.General.IPasswordSecret objSec = UserProcess.ServerVault.GetPasswordSecret("gin_isds_proxp", "");
                        if (objSec.Exists)
                            sec = objSec.Secret;

                        ws.SetConfig(
                            proxyUrl,
                            UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""),                            
                            sec,
                            GetIsdsVersion(jeGex),
                            GetIdsCookieDelegate(isdsCookieParam),
                            (string)UserProcess.SessionInfo.IxsLpc);

                        Log.Debug("Nastavení proxy, url:" + proxyUrl);
                        Log.Debug("Nastavení proxy, u:" + UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""));
                        Log.Debug("Nastavení proxy, p(Len):" + sec.ToString().Length.ToString());
                    }

                    pom = "2";
                }
                else
                {
                    if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        ws2.SetConfig(urlWs, userName, userPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        ws2.SetConfig(urlWs, certPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        ws2.SetConfig(urlWs, certPassword, userName, userPassword, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                    }
                    pom = "3";

                }


                isdsCookieParam = this.m_sIsdsCookie;

                // zkus najit DS

              
                tDbOwnerInfo loInfo = new tDbOwnerInfo();
                // The search criteria carry only the box ID, so the service is asked for that
                // single box.
                loInfo.dbID = idDs.ToString();

                Log.Debug("VyhledaniDS idDs: {0}", idDs );

                // Inicializace vystupniho parametru
                tDbOwnersArray loOwnersArray = new tDbOwnersArray();
                tDbReqStatus l_oDbReqStatus = null;

                if (proxyUrl != "")
                {
                    if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        // The same mapping of authentication type to credentials as in the other
                        // methods. loOwnersArray is passed by ref and may come back replaced or
                        // null.
                        l_oDbReqStatus = ws.FindDataBox(loInfo, ref loOwnersArray, userName, userPassword,null, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        l_oDbReqStatus = ws.FindDataBox(loInfo, ref loOwnersArray, null,null, certPassword, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (iIsdsType == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        l_oDbReqStatus = ws.FindDataBox(loInfo, ref loOwnersArray, userName, userPassword, certPassword, urlWs, GetIsdsVersion(jeGex));
                    }

                    pom = "4";

                }
                else
                {
                    l_oDbReqStatus = ws2.FindDataBox(loInfo, ref loOwnersArray);
                    pom = "5";
                }

                pom = "6";

                // For codes "9" or "0009", status "9" is stored for the ID and a non-fatal
                // exception is thrown with the mas_objev1dsIN text. Any other failure throws a
                // plain exception, which becomes a GException with mas_objev6.
                if (!DSVysledekOK(l_oDbReqStatus, out ReqStatusMsg))
                {
                    pom = "7";
                    if (l_oDbReqStatus.dbStatusCode == "9" || l_oDbReqStatus.dbStatusCode == "0009")
                    {
                        //ISDS označil datovou schránku jako neplatnou, zaznamenej ji tedy pro aktualizaci v našem seznamu DS
                        pom = "8";
                        new GGinsads(this.UserProcess).UlozStatus(new GString(loInfo.dbID), "9");
                        string moreInfo = GResources.GetResourceText((int)Telvovio.Esu.Interface.GCommonPo.mas_objev1dsIN, idDs);
                        throw new GNonFatalException(l_oDbReqStatus.dbStatusMessage.ToString() + " - " + l_oDbReqStatus.dbStatusCode + ". " + moreInfo);
                    }
                    pom = "9";
                    throw new Exception(l_oDbReqStatus.dbStatusMessage.ToString() + " - " + l_oDbReqStatus.dbStatusCode);
                }         

                // bOK depends only on whether an owner list came back, not on how many entries it
                // holds.
                if (loOwnersArray == null || loOwnersArray.dbOwnerInfo == null)
                {
                    pom = "10";
                    iCount = 0;
                    bOK = false;
                }
                else
                {
                    pom = "11";
                    iCount = loOwnersArray.dbOwnerInfo.Length;
                    bOK = true;
                }

                Log.Debug("PocetNalezenych " + iCount.ToString());


                // Only exactly one owner fills the record. Zero or several owners leave the record
                // untouched.
                if (iCount == 1)
                {
                    pom = "12";
                    Log.Debug("tDbOwnersArray.GetDataTable ");
                    // Porovnani prijatych dat s dotazem
                    if (tbOwners == null)
                    {
                        // Without a preliminary table, the service result is converted with the
                        // third argument fixed to true rather than read from gin_esu_isdsns.
                        tbOwners = ISDSGetTable(loOwnersArray, null, true);
                    }

                    pom = "13";
                    // UrPri is set to the user's lowest access level before the fill, so that
                    // value is already in place when NaplnEsuDleDataTableISDS runs.
                    this.UrPri = this.GetUrovenPristupuUzivateleNejmensi(); 

                    pom = "14";
                    // Fills the record from the table as a natural-person registry, whatever the
                    // box type.
                    NaplnEsuDleDataTableISDS(tbOwners, EsuRegistry.Fyzicka, jeGex);
                    pom = "15";
                }
            }
            catch (GNonFatalException g)
            {
               
                throw g;
            }
            catch (Exception e)
            {
                // Wraps any other exception with mas_objev6 and mas_objev25. The step marker pom
                // and the original exception are passed as the message arguments.
                throw new GException((int)Telvovio.Esu.Interface.GCommonPo.mas_objev6,
                    (int)Telvovio.Esu.Interface.GCommonPo.mas_objev25,
                    new Object[] { pom, e });
            }

            return bOK;
        }
    }
}
