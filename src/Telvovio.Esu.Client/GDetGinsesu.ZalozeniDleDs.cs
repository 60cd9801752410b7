/*
 * Builds, checks and creates external-subject records from data-box registry results, and attaches
 * organisational units to them. GetDSInfoDleIdDS and OverStavDS load credentials through
 * NactiAutorizacniUdaje and set up either a proxy client or a direct search client. They call the
 * registry and throw when DSVysledekOK rejects the returned status. The ZalozEsuDleDS overloads
 * fill this instance's properties from registry data and then save them through
 * WriteGinsesuDetail, so filling must come before writing. ZalozEsuIZoDleDS and ZalozZONaEsuDleDS
 * then write a GDetGindesu unit keyed by the identifier that was just written or passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Support.DataMessage;


namespace Telvovio.Esu.Client
{
    public partial class GDetGinsesu : GAppLogicClient
    {
        /// <summary>
        /// Copies the first row of a registry result into this instance's properties.
        /// GEsuPolozkaConverter.GetRegValue maps each logical column to the column name that
        /// registry uses. Exceptions propagate to the caller; otherwise the method returns true.
        /// </summary>
        public bool NaplnEsuDleDataTableISDS(DataTable dt, EsuRegistry reg, bool jeGex)
        {
            var gCol = new GEsuPolozkaConverter();
            // Only row 0 is read, and an empty table throws IndexOutOfRangeException here.
            // ZalozEsuDleDS(idReg, ...) calls this path only when exactly one subject was found.
            var dr = dt.Rows[0];

            // ToString on a DBNull cell yields an empty string, so missing registry values become
            // "" rather than null in every field below.
            string typOrg = dr[gCol.GetRegValue(reg, ColGinsesu.typ_esu)].ToString();

            string isdsNazev = dr[gCol.GetRegValue(reg, ColGinsesu.nazev)].ToString();
            string isdsDatNar = dr[gCol.GetRegValue(reg, ColGinsesu.rodnecislo)].ToString();

            Log.Debug("nazev:" + isdsNazev);

            // An empty type maps straight to 0. A non-empty type is translated by
            // ISDSGetTypOrgDleIsds.
            if (String.IsNullOrEmpty(typOrg))
            {
                TypOrganizace = new GInt16(0);
            }
            else
            {
                Log.Debug("typ:" + typOrg);
                TypOrganizace = ISDSGetTypOrgDleIsds(typOrg);
            }

            // The mapping may also return null or a null GInt16, so this second check guarantees
            // that GetTypEsuDleTypuOrg always gets a real value, 0 at worst.
            if (TypOrganizace == null || TypOrganizace.IsNull) TypOrganizace = new GInt16(0);
            TypEsu = GetTypEsuDleTypuOrg(TypOrganizace);

            ObchodniJmeno = dr[gCol.GetRegValue(reg, ColGinsesu.obchodnijmeno)].ToString();
            Ico = dr[gCol.GetRegValue(reg, ColGinsesu.ico)].ToString();

            Log.Debug("Ico: {0}", Ico);

            Jmeno = dr[gCol.GetRegValue(reg, ColGinsesu.jmeno)].ToString();
            Prijmeni = dr[gCol.GetRegValue(reg, ColGinsesu.prijmeni)].ToString();
            RodPrijmeni = dr[gCol.GetRegValue(reg, ColGinsesu.doplnekprijmeni)].ToString();
            // Must run after Jmeno and Prijmeni are set, because GetNazevDleISDS reads those
            // properties for the FO and PFO types.
            Nazev = GetNazevDleISDS(isdsNazev, ObchodniJmeno, typOrg); Log.Debug("Nazev: {0}", Nazev);
            // An unparseable or empty birth date becomes GDate.Null instead of throwing.
            DatNar = GetDatNarDleISDS(isdsDatNar);
            MistoNar = dr[gCol.GetRegValue(reg, ColGinsesu.rodnemisto)].ToString();

            Obec = dr[gCol.GetRegValue(reg, ColGinsesu.obec)].ToString();
            Ulice = dr[gCol.GetRegValue(reg, ColGinsesu.ulice)].ToString();

            // CastObce is read only when the database parameter gin_esu_isdsfd2 equals 1 (the
            // default is 0). Otherwise the property keeps whatever value it already had.
            if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsfd2", 0) == 1)
            {
                CastObce = dr[gCol.GetRegValue(reg, ColGinsesu.castobce)].ToString();
            }

            CisloPopisne = dr[gCol.GetRegValue(reg, ColGinsesu.cislopopisne)].ToString();
            CisloOrientacni = dr[gCol.GetRegValue(reg, ColGinsesu.cisloorientacni)].ToString();
            Psc = dr[gCol.GetRegValue(reg, ColGinsesu.psc)].ToString();
            // The same iddb column feeds IdDs or IdGex depending on jeGex. The other identifier is
            // set to GString.Null, so after filling only one of the two identifiers holds the
            // registry value.
            if (!jeGex)
            {
                IdDs = dr[gCol.GetRegValue(reg, ColGinsesu.iddb)].ToString();
                IdGex = GString.Null;
            }
            else
            {
                IdDs = GString.Null;
                IdGex = dr[gCol.GetRegValue(reg, ColGinsesu.iddb)].ToString();
            }
            return true;
        }

        /// <summary>
        /// Searches the registry for owners of one data-box id. It returns the owner array, or null
        /// when the service leaves it null. Every failure, including a rejected status, is rethrown
        /// as GException with the original as inner exception.
        /// </summary>
        public tDbOwnersArray GetDSInfoDleIdDS(GString idDs, bool jeGex)
        {
            Log.Debug("Start");
            string pw = String.Empty;
            var dsCommon = new Gin.Client.GDsCommon(UserProcess);

            try
            {
                Log.Debug(@"tvorba objektu IsdsDataBoxManipulationWs");

                var ws = new Telvovio.Ids2.Client.ProxyWs(UserProcess);
                var ws2 = new Telvovio.Ids2.Client.IsdsDataBoxSearchWs(UserProcess);

                int typOvereni;

                // The credential set is chosen by code 40 for jeGex and 30 otherwise. Besides the
                // mailbox (stored in the field m_sMailbox), user, password and certificate path,
                // this call returns typOvereni, which drives both the search URL and how
                // credentials are supplied.
                dsEsu.NactiAutorizacniUdaje(jeGex ? new GInt16(40) : new GInt16(30), out m_sMailbox, out var uzivatelWsIsds, out var heslo, out var certPath, out typOvereni);
                
                var urlWs = GetUrlWs(TypWsIsds.ISDS_SEARCH, jeGex, typOvereni);

                // The guard URL is requested with access type 0. A non-empty result routes the
                // whole call through ProxyWs, which gets its credentials per call at 147 instead
                // of at configuration time.
                var proxyUrl = GetUrlWs(TypWsIsds.ISDS_GUARD, jeGex, 0);

                Log.Debug("OverStavDS urlWs: " + urlWs);
                Log.Debug("OverStavDS proxyUrl: " + proxyUrl);

                var isdsCookieParam = NactiCookieIsds();

                // In proxy mode, the proxy login comes from a configuration parameter and the
                // password from the server vault. A missing vault secret leaves the password
                // empty. GEX and ISDS use separately named parameters.
                if (proxyUrl != "")
                {
                    if (jeGex)
                    {
                        string pwProxy = "";
                        IPasswordSecret psProxy = UserProcess.ServerVault.GetPasswordSecret("gin_gex_proxp", "");
                        if (psProxy.Exists) { pwProxy = psProxy.Secret; }
                        ws.SetConfig(proxyUrl, UserProcess.Configuration.GetDatabaseParameter("gin_gex_proxu", ""), pwProxy, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam), UserProcess.SessionInfo.IxsLpc);
                    }
                    else
                    {
                        string pwProxy = "";
                        IPasswordSecret psProxy = UserProcess.ServerVault.GetPasswordSecret("gin_isds_proxp", "");
                        if (psProxy.Exists) { pwProxy = psProxy.Secret; }
                        ws.SetConfig(proxyUrl, UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""), pwProxy, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam), UserProcess.SessionInfo.IxsLpc);

                        Log.Debug("Nastavení proxy, url:" + proxyUrl);
                        Log.Debug("Nastavení proxy, u:" + UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""));
                        Log.Debug("Nastavení proxy, p(Len):" + pwProxy.ToString().Length.ToString());
                    }
                }
                else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebService)
                {
                    ws2.SetConfig(urlWs, uzivatelWsIsds, heslo, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                }
                else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                {
                    ws2.SetConfig(urlWs, certPath, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                }
                else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                {
                    ws2.SetConfig(urlWs, certPath, uzivatelWsIsds, heslo, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                }

                isdsCookieParam = this.m_sIsdsCookie;

                // Only dbID is set on the request, so the search matches on the box identifier
                // alone.
                tDbOwnerInfo db = new tDbOwnerInfo();
                db.dbID = idDs;

                Log.Debug("VyhledaniDS idDs: {0}", idDs);

                var ownersArray = new tDbOwnersArray();
                tDbReqStatus ret = null;
                // Mirrors the direct configuration above: each access type passes only its own
                // credentials, and null stands for the unused ones.
                if (proxyUrl != "")
                {
                    if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        ret = ws.FindDataBox(db, ref ownersArray, uzivatelWsIsds, heslo, null, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        ret = ws.FindDataBox(db, ref ownersArray, null, null, certPath, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        ret = ws.FindDataBox(db, ref ownersArray, uzivatelWsIsds, heslo, certPath, urlWs, GetIsdsVersion(jeGex));
                    }
                }
                else
                {
                    ret = ws2.FindDataBox(db, ref ownersArray);
                }

                // A status rejected by DSVysledekOK becomes an exception carrying the status
                // message and code. The catch at 182 then wraps it.
                if (!DSVysledekOK(ret, out pw))
                {
                    throw new Exception(ret.dbStatusMessage + " - " + ret.dbStatusCode);
                }

                if (ownersArray == null)
                {
                    return null;
                }

                Log.Debug("Konec");
                return ownersArray;
            }
            catch (Exception ex)
            {
                throw new GException(23400076, 23420026, ex);
            }
        }

        /// <summary>
        /// Delegates the lookup of subject identifiers for an owner record to m_oAppLogic.
        /// </summary>
        public GString[] GetEsuDleDSInfo(tDbOwnerInfo dsInfo)
        {
            return m_oAppLogic.GetEsuDleDSInfo(dsInfo);
        }

        /// <summary>
        /// For types starting with "PFO" or "FO", the name is built as "Prijmeni Jmeno" from this
        /// instance's properties. For example, Prijmeni " Abc " and Jmeno "Def" give "Abc Def", and
        /// an empty Jmeno gives "Abc" after the outer Trim. Every other type returns obJmeno
        /// unchanged.
        /// </summary>
        public string GetNazevDleISDS(string nazev, string obJmeno, string typ)
        {
            string sName = "";
            if ((typ.StartsWith("PFO")) || (typ.StartsWith("FO")))
            {
                sName = ((this.Prijmeni.Trim() + " " + this.Jmeno.Trim())).Trim();
            }
            else
            {
                sName = obJmeno;
            }

            return sName;
        }

        /// <summary>
        /// DateTime.TryParse uses the current culture, so which date formats are accepted depends
        /// on the thread culture. A successful parse is returned through GDate's conversion from
        /// DateTime.
        /// </summary>
        public GDate GetDatNarDleISDS(string datNar)
        {
            DateTime dat;

            if (DateTime.TryParse(datNar, out dat))
            {
                return dat;
            }
            return GDate.Null;
        }

        /// <summary>
        /// Checks the state of one data box, stores the state code through GGinsads.UlozStatus and
        /// returns it. Client setup follows the same proxy-versus-direct rules as GetDSInfoDleIdDS.
        /// </summary>
        public int OverStavDS(string dbId, bool jeGex, out string ReqStatusMsg)
        {
            int statusOvereni = 0;
            Log.Debug("Start");
            ReqStatusMsg = String.Empty;
            var dsCommon = new Gin.Client.GDsCommon(UserProcess);

            try
            {
                Log.Debug(@"tvorba objektu IsdsDataBoxManipulationWs");
                var ws = new Telvovio.Ids2.Client.ProxyWs(UserProcess);
                var ws2 = new Telvovio.Ids2.Client.IsdsDataBoxSearchWs(UserProcess);
                // The cookie is read before the clients are configured, because both SetConfig
                // variants take a delegate built from it.
                string isdsCookieParam = NactiCookieIsds();
                int typOvereni;
                dsEsu.NactiAutorizacniUdaje(jeGex ? new GInt16(40) : new GInt16(30), out m_sMailbox, out var uzivatelWsIsds, out var heslo, out var certPath, out typOvereni);

                string urlWs = GetUrlWs(TypWsIsds.ISDS_SEARCH, jeGex, typOvereni);
                string proxyUrl = GetUrlWs(TypWsIsds.ISDS_GUARD, jeGex, 0);

                Log.Debug("urlWs: " + urlWs);
                Log.Debug("proxyUrl: " + proxyUrl);

                tDbReqStatus ret = null;

                if (proxyUrl != "")
                {
                    if (jeGex)
                    {
                        string pwProxy = "";
                        IPasswordSecret psProxy = UserProcess.ServerVault.GetPasswordSecret("gin_gex_proxp", "");
                        if (psProxy.Exists) { pwProxy = psProxy.Secret; }
                        ws.SetConfig(proxyUrl, UserProcess.Configuration.GetDatabaseParameter("gin_gex_proxu", ""), pwProxy, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam), UserProcess.SessionInfo.IxsLpc);
                    }
                    else
                    {
                        string pwProxy = "";
                        IPasswordSecret psProxy = UserProcess.ServerVault.GetPasswordSecret("gin_isds_proxp", "");
                        if (psProxy.Exists) { pwProxy = psProxy.Secret; }
                        ws.SetConfig(proxyUrl, UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""), pwProxy, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam), UserProcess.SessionInfo.IxsLpc);

                        Log.Debug("Nastavení proxy, url:" + proxyUrl);
                        Log.Debug("Nastavení proxy, u:" + UserProcess.Configuration.GetDatabaseParameter("gin_isds_proxu", ""));
                        Log.Debug("Nastavení proxy, p(Len):" + pwProxy.ToString().Length.ToString());
                    }
                }
                else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebService)
                {
                    ws2.SetConfig(urlWs, uzivatelWsIsds, heslo, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                }
                else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                {
                    ws2.SetConfig(urlWs, certPath, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                }
                else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                {
                    ws2.SetConfig(urlWs, certPath, uzivatelWsIsds, heslo, GetIsdsVersion(jeGex), GetIdsCookieDelegate(isdsCookieParam));
                }

                isdsCookieParam = this.m_sIsdsCookie;

                // Only the cookie's length is logged, with null counted as zero.
                Log.Debug("isdsCookieParam(Len):" + (isdsCookieParam ?? String.Empty).Length.ToString());

                Log.Debug("VyhledaniDS ");
                // statusOvereni starts at 0 and is filled by reference by whichever CheckDataBox
                // variant runs.
                if (proxyUrl != "")
                {
                    if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebService)
                    {
                        ret = ws.CheckDataBox(dbId, ref statusOvereni, uzivatelWsIsds, heslo, null, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikat || typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceCertifikatKrajskyUrad)
                    {
                        ret = ws.CheckDataBox(dbId, ref statusOvereni, null, null, certPath, urlWs, GetIsdsVersion(jeGex));
                    }
                    else if (typOvereni == (int)GDatovaSchrankaTypPristupu.WebServiceSnilCertifikat)
                    {
                        ret = ws.CheckDataBox(dbId, ref statusOvereni, uzivatelWsIsds, heslo, certPath, urlWs, GetIsdsVersion(jeGex));
                    }
                }
                else
                {
                    ret = ws2.CheckDataBox(dbId, ref statusOvereni);
                }

                // The status is saved only after DSVysledekOK accepts the response. Any exception
                // skips the save and is rethrown as GException at 310.
                if (!DSVysledekOK(ret, out ReqStatusMsg))
                {
                    throw new Exception(ret.dbStatusMessage + " - " + ret.dbStatusCode);
                }

                var ginsds = new Gin.Client.GGinsads(UserProcess);
                // The state is stored as its decimal string, keyed by the box id.
                ginsds.UlozStatus(new GString(dbId), statusOvereni.ToString());
            }
            catch (Exception ex)
            {
                throw new GException(23400067, 23420009, ex);
            }

            return statusOvereni;
        }

        /// <summary>
        /// Converts the owner array into an owners table through ISDSGetTable and creates the
        /// subject from that table. Any failure becomes a GNonFatalException.
        /// </summary>
        public string ZalozEsuDleDSInfo(string idDs, tDbOwnersArray ownersArray, Boolean jeGex)
        {
            string idIsds = "";
            try
            {
                GIsdsOwnersDataSet.OwnersTableDataTable dt = ISDSGetTable(ownersArray, null, true);

                idIsds = ZalozEsuDleDS(idDs, dt, jeGex);
            }
            catch (Exception ex)
            {
                throw new GNonFatalException(23400077, 23420027, ex);
            }

            return idIsds;
        }

        /// <summary>
        /// Creates a subject from an already found registry table and returns the new identifier
        /// trimmed, or "" if nothing was written.
        /// </summary>
        public string ZalozEsuDleDS(string idDs, DataTable dsNalezeneDS, Boolean jeGex)
        {
            string idIsds = "";

            IdDs = idDs;
            try
            {
                // NaplnEsuDleDataTableISDS can only return true, so a successful fill is always
                // followed by the write. The fill also overwrites IdDs and IdGex from the table's
                // iddb column.
                if (NaplnEsuDleDataTableISDS(dsNalezeneDS, EsuRegistry.ISDS, jeGex))
                {
                    UrPri = GetUrovenPristupuUzivateleNejmensi();
                    // The verification level is fixed at 80 for subjects written this way. UrPri
                    // is set to the user's smallest access level just before WriteGinsesuDetail
                    // reads this instance's state.
                    StupenVerifikace = new GInt16(80);
                    idIsds = WriteGinsesuDetail().Trimmed;
                }
            }
            catch (Exception ex)
            {
                throw new GNonFatalException(23400074, 23420025, ex);
            }

            return idIsds;
        }

        /// <summary>
        /// Creates a subject by box id alone. The id is stored as IdGex or IdDs according to jeGex,
        /// and NaplnEsuDleISDS then fills the rest.
        /// </summary>
        public string ZalozEsuDleDS(string idDs, Boolean jeGex)
		{
			string idIsds = "";
			if (jeGex)
			{
				IdGex = idDs;
				Log.Debug("ZalozEsuDleDS:IdGex:{0}", idDs);
			}
			else
			{
				IdDs = idDs;
				Log.Debug("ZalozEsuDleDS:IdDs:{0}", idDs);
			}
            try
			{
				UrPri = GetUrovenPristupuUzivateleNejmensi();

            if (NaplnEsuDleISDS(idDs, jeGex))
				{
					// The lookup of an existing subject runs only for a non-empty Ico and TypEsu
					// equal to 30.
					if ((Ico != null) && (!Ico.IsNullOrEmpty) && (TypEsu != null) && (TypEsu == (Int16)30))
					{
						// The filter matches the same Ico and Nazev at verification level 100. It
						// is narrowed to the user's access levels only when
						// UrovenPristupuUzivatele2 returns a non-empty string.
						List<GFilter<ColGinsesu>> sqlFilter = new List<GFilter<ColGinsesu>>(5);

						sqlFilter.Add(new GFilter<ColGinsesu>(ColGinsesu.ico, OperatorEnum.Equal, Ico));
						sqlFilter.Add(new GFilter<ColGinsesu>(ColGinsesu.nazev, OperatorEnum.Equal, Nazev));
						sqlFilter.Add(new GFilter<ColGinsesu>(ColGinsesu.stupen_ver, OperatorEnum.Equal, new GInt16(100)));
						if (UrovenPristupuUzivatele2() != "")
						{
							sqlFilter.Add(new GFilter<ColGinsesu>(ColGinsesu.ur_pri, OperatorEnum.In, new GString(UrovenPristupuUzivatele2())));
						}

						SeznamExternichSubjektuDataSet.SeznamExternichSubjektuDataTable dSeznamExternichSubjektu = SeznamExternichSubjektu(sqlFilter.ToArray()).SeznamExternichSubjektu;
						if (dSeznamExternichSubjektu.Rows.Count > 0)
						{
							// Starting from -1, the loop keeps the row with the highest stupen_ver
							// other than 65. Because the filter already requires 100, the first
							// row sets the level to 100 and later rows never exceed it, so the
							// first row's ixs_esu lands in m_sIdEsu before the write.
							GInt16 stupenVer = GInt16.Parse(-1);
							foreach (SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r in dSeznamExternichSubjektu.Rows)
							{
								if (r.stupen_ver > stupenVer && r.stupen_ver != (Int16)65)
								{
									m_sIdEsu = r.ixs_esu;
									stupenVer = r.stupen_ver;
								}
							}
						}
					}

					idIsds = WriteGinsesuDetail().Trimmed;
				}
			}
			catch (GNonFatalException gex)
			{
                throw new GNonFatalException(23400075, 23420025, new object[] { gex.ShortMessage });
			}
			catch (Exception ex)
			{
                throw new GNonFatalException(23400096, 23420025, new object[] { ex.Message });
			}
			return idIsds;
		}

        /// <summary>
        /// Delegates to m_oAppLogic to get the data-box id stored for a subject.
        /// </summary>
        public GString GetIdDs(GString ixsEsu)
        {
            return m_oAppLogic.GetIdDs(ixsEsu);
        }

        /// <summary>
        /// Delegates to m_oAppLogic to get the GEX id stored for a subject.
        /// </summary>
        public GString GetIdGex(GString ixsEsu)
        {
            return m_oAppLogic.GetIdGex(ixsEsu);
        }

        /// <summary>
        /// Runs the registry check on a new GDetGinsesu, not on this instance. It creates a subject
        /// only when exactly one match is found; zero or several matches, or a false result, return
        /// "".
        /// </summary>
        public string ZalozEsuDleDS(int idReg, string idDs, bool jeGex)
        {
            GDetGinsesu esu = new GDetGinsesu(UserProcess);
            DataTable fullDataTable;
            DataTable result;
            GString resultTxt;
            string vysMsg = "";
            string idIsds = "";
            string o = null;

            try
            {
                Log.Debug("začátek ");
                Log.Debug("idDs, jeGex: " + idDs + " " + jeGex.ToString());

                esu.IdDs = idDs;
                Int32 nPocetNalezenych;
                Int32 nPocetZmenenych;
                // idReg is cast to Int16 in the default unchecked context, so values outside its
                // range wrap instead of throwing. o goes in as null and also comes back through
                // the out parameter.
                Boolean ret = esu.ExtRegVyhodnotOvereniDS2(
                    UserProcess.SessionInfo.LogPorCislo
                    , (Int16)idReg
                    , idDs
                    , jeGex
                    , out resultTxt
                    , out result
                    , out nPocetNalezenych
                    , out nPocetZmenenych
                    , out vysMsg
                    , out fullDataTable
                    , out o
                    , o);

                if (ret)
                {
                    Log.Debug("počet nalezených " + nPocetNalezenych.ToString());

                    if (nPocetNalezenych == 1)
                    {
                        idIsds = esu.ZalozEsuDleDS(idDs, result, jeGex);
                    }
                }

                Log.Debug("konec ");
            }
            catch (Exception ex)
            {
                throw new GEsuClientException(23400068, 23420021, ex);
            }

            return idIsds;
        }

        /// <summary>
        /// Forwards to the full overload with a new empty DataTable.
        /// </summary>
        public string ZalozEsuIZoDleDS(int idReg, string idDs, bool jeGex, string idVnitrAdr, string nazevVnitrAdr, out GInt16 porZast, out GString licZast)
        {
            return ZalozEsuIZoDleDS(idReg, idDs, jeGex, idVnitrAdr, nazevVnitrAdr, new DataTable(), out porZast, out licZast);
        }

        /// <summary>
        /// Creates the subject first and writes an organisational unit on it only when an
        /// identifier came back. If no subject was created, licZast stays an empty four-character
        /// string and porZast stays Null.
        /// </summary>
        public string ZalozEsuIZoDleDS(int idReg, string idDs, bool jeGex, string idVnitrAdr, string nazevVnitrAdr, DataTable dsNalezeneDS, out GInt16 porZast, out GString licZast)
        {
            string idIsds;
            GString newLic = new GString("", 12);

            licZast = new GString("", 4);
            porZast = GInt16.Null;

            GDetGinsesu esu = new GDetGinsesu(UserProcess);
            GDetGindesu zo = new GDetGindesu(UserProcess);

            try
            {
                Log.Debug("začátek ");

                idIsds = esu.ZalozEsuDleDS(idReg, idDs, jeGex);

                if (idIsds != "")
                {
                    zo.IdVnitrAdr = idVnitrAdr;
                    zo.Utvar = nazevVnitrAdr;
                    zo.IxsEsu = new GString(idIsds);

                    // WriteGindesuDetail returns the unit's licence and order through the out
                    // parameters. newLic is not passed on to the caller.
                    zo.WriteGindesuDetail(out newLic, out licZast, out porZast);
                }

                Log.Debug("konec ");
            }
            catch (Exception ex)
            {
                throw new GEsuClientException(23400069, 23420021, ex);
            }

            return idIsds;
        }

        /// <summary>
        /// Attaches a unit to an existing subject. An empty ixsEsu leaves every output at its
        /// initial value.
        /// </summary>
        public void ZalozZONaEsuDleDS(string ixsEsu, string idVnitrAdr, string nazevVnitrAdr,
            out GInt16 porZast, out GString licZast, out GString zastOsTxt)
        {
            GString newLic = new GString("", 12);

            licZast = new GString("", 4);
            porZast = GInt16.Null;
            zastOsTxt = new GString("");

            GDetGinsesu esu = new GDetGinsesu(UserProcess);
            GDetGindesu zo = new GDetGindesu(UserProcess);

            try
            {
                Log.Debug("začátek ");

                if (ixsEsu != "")
                {
                    // An existing unit is looked up only when idVnitrAdr is non-blank. With a
                    // blank id, porZast stays Null and a new unit is always written.
                    if (idVnitrAdr != null && idVnitrAdr.Trim() != "")
                    {
                        porZast = new GInt16();
                        esu.NajdiZoDleIdVnitrAdr(ixsEsu, idVnitrAdr, ref licZast, ref porZast, ref zastOsTxt);
                    }
                    // A unit is created when the lookup found no order (Null or 0) or no licence.
                    // Otherwise zastOsTxt keeps the text returned by NajdiZoDleIdVnitrAdr.
                    if (porZast.IsNull || porZast == 0 || licZast.IsNullOrEmpty)
                    {
                        zo.IdVnitrAdr = new GString(idVnitrAdr, 100);
                        zo.Utvar = new GString(nazevVnitrAdr, 100);
                        zo.IxsEsu = new GString(ixsEsu);

                        zo.WriteGindesuDetail(out newLic, out licZast, out porZast);
                        // The text for a new unit is read back from storage using the licence and
                        // order that the write just returned.
                        zastOsTxt = GetZastTxt(ixsEsu, licZast, porZast);
                    }
                }

                Log.Debug("konec ");
            }
            catch (Exception ex)
            {
                throw new GEsuClientException(23400070, 23420022, ex);
            }
        }

        /// <summary>
        /// Reads one unit by subject, licence and order and returns its ZastTxt. Failures are
        /// rethrown as GException.
        /// </summary>
        public GString GetZastTxt(GString ixsEsu, GString licZo, GInt16 porZo)
        {
            GString zast = new GString(String.Empty);

            try
            {
                GDetGindesu zo = new GDetGindesu(UserProcess);
                zo.ReadGindesuDetail(ixsEsu, licZo, porZo);

                zast = zo.ZastTxt;
            }
            catch (Exception ex)
            {
                throw new GException(23400071, 23420023, ex);
            }

            return zast;
        }

        /// <summary>
        /// Returns a display label for a registry id. The three ISDS constants get a suffix chosen
        /// by gin_esu_isdsns (default 1, which selects the active-boxes wording). The next three
        /// constants choose between two labels by whether gin_esu_overtri is "1" (default "0").
        /// Every other id gets the ARES label.
        /// </summary>
        public string GetNazevExtRegistru(int idReg)
        {
            string nazevRegistru = "";
            Log.Debug("idReg: " + idReg.ToString());
            if ((idReg == const_over_esu_ds) || (idReg == const_over_zdetailuesu_ds) || (idReg == const_over_zdetailuesu_ds_tezkynet))
            {
                nazevRegistru = "Systém datových schránek ISDS ";
                if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsns", 1) == 1)
                {
                    nazevRegistru += " (pouze aktivní DS)";
                }
                else
                {
                    nazevRegistru += " (všechny DS)";
                }
            }
            else if ((idReg == const_over_zdetailuesu_vera) || (idReg == const_over_zdetailuesu_vera_tezkynet) || (idReg == const_over_zdetailuesu_triada))
            {
                if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_overtri", "0") == "1")
                {
                    nazevRegistru = "Triáda";
                }
                else
                {
                    nazevRegistru = "Vera WS";
                }
            }
            else
            {
                nazevRegistru = "Registr MFČR - ARES";
            }
            return nazevRegistru;
        }
    }
}
