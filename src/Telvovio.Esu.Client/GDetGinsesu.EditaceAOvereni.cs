/*
 * Forwards edits of the current record (envelope address, activity, address link, connection and
 * disconnection) to m_oAppLogic, and checks records against external registers. Each editing
 * method first checks m_bInitialised and throws GEsuClientException when it is false. The
 * envelope-address edits then reload the detail through ReadGinsesuDetail when
 * AutomatickeNacteniDetailu is set. NaplnEle copies the cached address lines m_sSt0..m_sSt7 into a
 * document data set. Private string helpers grade how closely register values match and split
 * house numbers. PdsInit builds a directory client that PdsHledej then searches, and
 * ExtRegOvereniFindDatabox2 runs a search and compares a single hit.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Documents;
using Telvovio.Gin.Client;
using Telvovio.Support.DataMessage;
using Telvovio.Esu.Interface;
using Telvovio.Ids2.Client;
using System;
using System.Data;
using Telvovio.Ids2.Interface;
using Telvovio.Ids2.Interface.v3xsd;

namespace Telvovio.Esu.Client
{
    public partial class GDetGinsesu : GAppLogicClient
    {
        /// <summary>
        /// Older overload: passes GString.Null for ixp and duvodUcel, so the edit is sent without
        /// those two values.
        /// </summary>
        [Obsolete("Použijte přetížení s ixp a duvodUcel")]
        public void OpravObalkovouAdresu(GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7)
        {
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400026, 23420001);
            }

            m_oAppLogic.OpravObalkovouAdresu(IxsEsu, GString.Null, GString.Null, st0, st1, st2, st3, st4, st5, st6, st7);

            // The reload reads the detail again by IxsEsu, so state cached from the previous read
            // is replaced by what the server now holds.
            if (AutomatickeNacteniDetailu)
            {
                ReadGinsesuDetail(IxsEsu);
            }        
        }

        /// <summary>
        /// Writes the eight envelope-address lines of the record identified by IxsEsu, passing ixp
        /// and duvodUcel through unchanged.
        /// </summary>
        public void OpravObalkovouAdresu(
            GString ixp, 
            GString duvodUcel,
            GString st0, 
            GString st1, 
            GString st2, 
            GString st3, 
            GString st4, 
            GString st5, 
            GString st6, 
            GString st7)
        {
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400091, 23420001);
            }

            m_oAppLogic.OpravObalkovouAdresu(IxsEsu, ixp, duvodUcel, st0, st1, st2, st3, st4, st5, st6, st7);

            if (AutomatickeNacteniDetailu)
            {
                ReadGinsesuDetail(IxsEsu);
            }        
        }

        /// <summary>
        /// Older overload: passes GString.Null for ixp and duvodUcel and returns the change
        /// timestamp that m_oAppLogic reports.
        /// </summary>
        [Obsolete("Použijte přetížení s ixp a duvodUcel")]
        public GDateTime EditaceAktivity(GString ixsEsu, GInt16 aktivita, GDateTime datZmena)
        {
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400089, 23420001);
            }

            return m_oAppLogic.EditaceAktivity(ixsEsu, aktivita, datZmena, GString.Null, GString.Null);
        }

        /// <summary>
        /// Unlike the address edits, this takes the record key as a parameter rather than using
        /// IxsEsu, and it does not reload the detail afterwards.
        /// </summary>
        public GDateTime EditaceAktivity(
            GString ixsEsu, 
            GInt16 aktivita, 
            GDateTime datZmena, 
            GString ixp, 
            GString duvodUcel)
        {
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400037, 23420001);
            }

            return m_oAppLogic.EditaceAktivity(ixsEsu, aktivita, datZmena, ixp, duvodUcel);
        }

        /// <summary>
        /// Passes the vytvorit flag and the nested key ixsNad straight to m_oAppLogic and returns
        /// its timestamp; no detail reload follows.
        /// </summary>
        public GDateTime EditaceVazbyAdresy(GString ixsEsu, GString ixsNad, bool vytvorit, GDateTime datZmena)
        {
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400038, 23420001);
            }

            return m_oAppLogic.EditaceVazbyAdresy(ixsEsu, ixsNad, vytvorit, datZmena);

        }

        public GDateTime Napojeni(GString ixsEsu, GString ixsEsuCil, GString ixsEkoCil, GInt16 akce, GInt16 kopirovatZo, GInt16 kontrolaStupenVer, GDateTime datZmena)
        {
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400083, 23420001);
            }
            return m_oAppLogic.Napojeni(ixsEsu, ixsEsuCil, ixsEkoCil, akce, kopirovatZo, kontrolaStupenVer, datZmena);
        }

        /// <summary>
        /// Unlike the editing methods, this and the lookups below do not check m_bInitialised
        /// before delegating.
        /// </summary>
        public GString GetEsuProNapojeni(GString ixsEsu, GString paramString, GInt16 mod)
        {
            return m_oAppLogic.GetEsuProNapojeni(ixsEsu, paramString, mod);
        }

        public GDateTime Odpojeni(GString ixsEsu, GInt16 akce, GString ixp, GString duvodUcel, GDateTime datZmena)
        {
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400090, 23420001);
            }

            return m_oAppLogic.Odpojeni(ixsEsu, akce, ixp, duvodUcel, datZmena);
        }

        public GString ISDSGetTypEsuVIsds(GInt16 typOrg)
        {
            return m_oAppLogic.ISDSGetTypEsuVIsds(typOrg);
        }

        public GString IxsPrevSubjektu(GString ixsEsu)
        {
            return m_oAppLogic.IxsPrevSubjektu(ixsEsu);
        }


        public GInt16 ISDSGetTypOrgDleIsds(GString typIsds)
        {
            return m_oAppLogic.ISDSGetTypOrgDleIsds(typIsds);
        }

        public GString GetKodPrFormyFormaDleTypuOrg(GInt16 typOrg)
        {
            return m_oAppLogic.GetKodPrFormyFormaDleTypuOrg(typOrg);
        }

        public GInt16 GetTypOrgDleKodPrFormy(GString prForma, GInt16 puvTypOrg)
        {
            return m_oAppLogic.GetTypOrgDleKodPrFormy(prForma, puvTypOrg);
        }

        public GInt16 GetTypOrgMinDleTypEsu(GInt16 typEsu)
        {
            return m_oAppLogic.GetTypOrgMinDleTypEsu(typEsu);
        }

        /// <summary>
        /// The prefix argument is not read; every key is written under a fixed name.
        /// </summary>
        public void NaplnEle(GString prefix, GDocumentDataSet ds)
        {

            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400040, 23420001);
            }
            // The ssl_ob_adr0..7 keys receive the eight cached lines exactly as stored.
            ds.AddValue("ssl_ob_adr0", m_sSt0);
            ds.AddValue("ssl_ob_adr1", m_sSt1);
            ds.AddValue("ssl_ob_adr2", m_sSt2);
            ds.AddValue("ssl_ob_adr3", m_sSt3);
            ds.AddValue("ssl_ob_adr4", m_sSt4);
            ds.AddValue("ssl_ob_adr5", m_sSt5);
            ds.AddValue("ssl_ob_adr6", m_sSt6);
            ds.AddValue("ssl_ob_adr7", m_sSt7);

            ds.AddValue("ssl_ob_adrm0", m_sSt0);
            ds.AddValue("ssl_ob_adrm1", m_sSt1);
            ds.AddValue("ssl_ob_adrm2", m_sSt2);

            ds.AddValue("ssl_ob_adrm3", m_sSt3);
            ds.AddValue("ssl_ob_adrm4", m_sSt4);
            ds.AddValue("ssl_ob_adrm5", m_sSt5);

            if (m_sSt6.Value.Length == 5)
                ds.AddValue("ssl_ob_adrm6", m_sSt6.Value.Substring(0, 3) + " " + m_sSt6.Value.Substring(3, 2));
            else
                ds.AddValue("ssl_ob_adrm6", m_sSt6);

            ds.AddValue("ssl_ob_adrm7", m_sSt7);

        }

        public GInt32 OverEsuVRuian(GString keyIxsEsu, GInt16 mod)
        {
            return m_oAppLogic.OverEsuVRuian(keyIxsEsu, mod);
        }

        public GInt32 OverVsechnyEsuVRuian(GInt16 urPri)
        {
            return m_oAppLogic.OverVsechnyEsuVRuian(urPri);
        }


        /// <summary>
        /// Grades two values on a scale of 0 (Shoda), 1 (Malý rozdíl) or 2 (Významný rozdíl) and
        /// returns true for grades 0 and 1. Both arguments are dereferenced when non-empty, so
        /// neither may be null.
        /// </summary>
        private bool ExtRegShodnostPolozek( string hodnotaGinis, string hodnotaExt, out short rozdil, out string rozdil_txt)
        {
            bool ret = false;

            // Starts at grade 2; this result is kept when exactly one side is empty or when
            // normalisation cannot make the values equal.
            rozdil = 2;
            rozdil_txt = "Významný rozdíl";

            if (hodnotaGinis == "" && hodnotaExt == "")
            {
                ret = true;
                rozdil = 0;
                rozdil_txt = "Shoda";
            }


            if (hodnotaGinis != "" && hodnotaExt !="")
            {
                // Normalisation turns CR and LF into spaces, lowercases, then removes every space
                // and double quote, so "Praha 1" and "praha1" both become "praha1" and get grade
                // 1.
                string hodnotaGinis2 = hodnotaGinis.Replace("\n", " ").Replace("\r", " ").ToLower().Trim().Replace(" ", "");
                hodnotaGinis2 = hodnotaGinis2.Replace("\"", "");

                string hodnotaExt2 = hodnotaExt.Replace("\n", " ").Replace("\r", " ");
                hodnotaExt2 = hodnotaExt2.ToLower().Trim().Replace(" ", "");
                hodnotaExt2 = hodnotaExt2.Replace("\"", "");

                if (hodnotaGinis2 == hodnotaExt2)
                {
                    ret = true;
                    rozdil = 1;
                    rozdil_txt = "Malý rozdíl";
                }

                // This check runs after the normalised one and overrides it: " Praha " against
                // "Praha" is equal after Trim, so the grade ends as 0.
                if (hodnotaGinis.Trim() == hodnotaExt.Trim())
                {
                    ret = true;
                    rozdil = 0;
                    rozdil_txt = "Shoda";
                }
            }

            return ret;
        }



        /// <summary>
        /// Splits "a/b" at the last slash into cor (left) and cpop (right), keeps only the digits
        /// of each, and swaps them so the smaller number ends in cor. Example: "1234/12" gives cor
        /// "12" and cpop "1234". Returns false, with cor left as the whole input, when there is no
        /// slash or the slash is the first character.
        /// </summary>
        private bool ExtRegSeparujCisloOrientacniADomovni(string cisla, out string cor, out string cpop)
        {
            bool ret = false;
            cpop = "";
            cor = cisla;

            int pos = cisla.LastIndexOf("/");

            int ln_cisla = cisla.Length;

            if (pos > 0)
            {
                cor = GString.Left(cisla, (ushort)pos);
                if (ln_cisla > pos)
                {
                    cpop = cisla.Substring(pos + 1, ln_cisla - pos - 1);
                    cor = VratCiselnouSlozku(cor);
                    cpop = VratCiselnouSlozku(cpop);
                    // The swap is done only when both parts still hold digits; each part must fit
                    // in a short for short.Parse.
                    if (cpop != "" && cor != "" && short.Parse(cor) > short.Parse(cpop))
                    {
                        string sprom = cor;
                        cor = cpop;
                        cpop = sprom;
                    }

                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Keeps only the characters that int.TryParse accepts on their own, i.e. ASCII digits 0-9.
        /// Example: "12a" gives "12"; an input with no digits gives "".
        /// </summary>
        public string VratCiselnouSlozku(string cislo)
        {
            string cisSlozka = "";
            for (int i = 0; i < cislo.Length; i++)
            {
                string ch = cislo[i].ToString();
                int vysl = 0;

                if (int.TryParse(ch, out vysl))
                {
                    cisSlozka += ch;
                }
            }

            return cisSlozka;
        }



        /// <summary>
        /// Splits trimmed text at its last space. The tail becomes cor when it starts with a digit,
        /// slash or backslash: "Dlouhá 12a" gives ulice "Dlouhá" and cor "12a", while "Dlouhá
        /// ulice" returns false with both outputs empty.
        /// </summary>
        private bool ExtRegSeparujCisloOrientacniZUlice(string uliceCor, out string ulice, out string cor)
        {
            bool ret = false;
            cor = "";
            ulice = "";

            string uliceCor_bezmezer = uliceCor.Trim();
            string ulice1;
            string cislo1;
            string zn;
            string cis_zn;

            short pos = (short)uliceCor_bezmezer.LastIndexOf(" ");

            if (pos >= 0)
            {
                ulice1 = uliceCor_bezmezer.Substring(0, pos);
                cislo1 = uliceCor_bezmezer.Substring(pos + 1, uliceCor_bezmezer.Length - pos - 1);

                // After Trim the last space cannot be the final character, so the tail has at
                // least one character to test.
                zn = cislo1.Substring(0, 1);

                cis_zn = "0123456789//\\";

                if (cis_zn.IndexOf(zn) != -1)
                {
                    ret = true;
                    cor = cislo1;
                    ulice = ulice1;
                }
            }
            else
            {
                // With no space at all, the text counts as a bare number only if every character
                // is a digit, slash or backslash. Empty text passes the loop and returns true with
                // empty outputs.
                if (uliceCor_bezmezer.Length >= 0)
                {
                    string cis_zn2 = "0123456789//\\";
                    ret = true;
                    for (int i=0; i<uliceCor_bezmezer.Length;i++)
                    {
                        string zn2 = uliceCor_bezmezer.Substring(i, 1);
                        if (cis_zn2.IndexOf(zn2) == -1)
                        {
                            ret = false;
                        }
                    }
                    if (ret == true)
                    {
                        ulice = "";
                        cor = uliceCor_bezmezer;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Unlike ExtRegSeparujCisloOrientacniADomovni, the part before the separator goes to cpop
        /// and the part after it goes to cor. The method always returns true.
        /// </summary>
        private bool ExtRegSeparujCisla(string Cisla, out string cor, out string cpop)
        {
            // When no separator is found, cor keeps this unfiltered input and cpop stays empty.
            cor = Cisla;
            cpop = "";

            string zn;

            string cis_zn = "0123456789//\\";

            string cisla_bezmezer = "";
            // Drops every character that is not a digit, slash or backslash. Example: "č.p.
            // 1234/12" becomes "1234/12".
            for (int i = 0; i < Cisla.Length; i++)
            {
                zn = Cisla.Substring(i, 1);
                if (cis_zn.IndexOf(zn) != -1)
                {
                    cisla_bezmezer += zn;
                }
            }
            Cisla = cisla_bezmezer;

            Cisla = Cisla.Replace(" ", "");
            // Doubled separators are collapsed before the split so that "12//3" still splits into
            // "12" and "3".
            Cisla = Cisla.Replace(@"\\", @"\");
            Cisla = Cisla.Replace("//", @"/");


            // A slash is preferred; a backslash is used only when the text holds no slash.
            short pos = (short)Cisla.LastIndexOf(@"/");
            if (pos == -1) pos = (short)Cisla.LastIndexOf(@"\");

            if (pos >= 0)
            {
                cpop = Cisla.Substring(0, pos);
                cor = Cisla.Substring(pos + 1, Cisla.Length - pos - 1);
            }
            return true;
        }


        /// <summary>
        /// Dispatches on idReg: 10 goes to ExtRegVyhodnotOvereniAresTore and 20 to
        /// ExtRegGinsteoVyhodnotOvereniTore; any other value returns true without checking
        /// anything.
        /// </summary>
        public bool ExtRegVyhodnotOvereni(GInt32 logPorCislo, GInt16 idReg, GString klic)
        {
            bool ret = true;

            if (idReg == 10)
                ret = ExtRegVyhodnotOvereniAresTore(logPorCislo, idReg, klic);
            if (idReg == 20) // Ginsteo
                ret = ExtRegGinsteoVyhodnotOvereniTore(logPorCislo, idReg, klic);

            return ret;
        }

        /// <summary>
        /// Convenience overload that discards the urlEsuVAres output of the full overload.
        /// </summary>
        public bool ExtRegVyhodnotOvereniAresTore(GInt32 logPorCislo, GInt16 idReg, GString overovaneIco)
        {
            GString urlEsuVAres;

            return ExtRegVyhodnotOvereniAresTore(logPorCislo, idReg, overovaneIco, out urlEsuVAres);
        }


        /// <summary>
        /// Creates the directory client and configures it from the gin_pds_url and gin_pds_user
        /// database parameters and the gin_pds_passwd vault secret. Built-in defaults are used for
        /// any value that comes back empty.
        /// </summary>
        public PdsGAdresarDatovychSchranek PdsInit()
        {
            PdsGAdresarDatovychSchranek l_PdsAdresar = null;
            try
            {
                l_PdsAdresar = new PdsGAdresarDatovychSchranek(UserProcess);

                string url = UserProcess.Configuration.GetDatabaseParameter("gin_pds_url", "");
                string prihlaseni = UserProcess.Configuration.GetDatabaseParameter("gin_pds_user", "");
                string heslo = "";

                // A secret that does not exist leaves heslo empty, which then selects the default
                // below.
                var hesloZTrezoru = UserProcess.ServerVault.GetPasswordSecret("gin_pds_passwd", "");

                if (hesloZTrezoru.Exists)
                {
                    heslo = hesloZTrezoru.Secret;
                }

                if (url == "")
                {
                    url = "https://simulatords.example:4443/Pds.WsClient/Pds01.asmx";
                }

                if (prihlaseni == "")
                {
                    prihlaseni = "pdsuser";
                }

                if (heslo == "")
                {
                    heslo = "<PDS_PASSWORD>";
                }

                l_PdsAdresar.SetPdsConfig(url, prihlaseni, heslo);


                // Only the URL and the login name are written to the debug log.
                Log.Debug("url: " + url);
                Log.Debug("prihlaseni: " + prihlaseni);
            }
            catch (Exception e)
            {
                // Any failure during construction or configuration is rethrown as
                // GNonFatalException wrapping the original exception.
                throw new GNonFatalException(23400056, 23420010, e);
            }

            return l_PdsAdresar;
        }


        /// <summary>
        /// Expects a client returned by PdsInit and passes the three filters to HledejSsl with a
        /// fixed last argument of 1000.
        /// </summary>
        public DataTable PdsHledej(
            PdsGAdresarDatovychSchranek l_PdsAdresar,
            string filtr,
            string idDs,
            string typJednotky)
        {

            return l_PdsAdresar.HledejSsl(filtr, idDs, typJednotky, 1000);
        }


        /// <summary>
        /// Returns true when the status is usable: code 0, one of the listed codes, 5001 or 2. For
        /// the non-zero accepted codes, msg receives the server message ending in a period. Returns
        /// false for a null status, a code of -1 or any other code.
        /// </summary>
        private bool DSVysledekOK(tDbReqStatus stat, out string msg)
        {
            int status_code = -1;
            msg = string.Empty;

            if (stat == null)
            {
                Log.Debug("stat=null");
                return false;
            }


            int.TryParse(stat.dbStatusCode, out status_code);

            if (status_code == -1)
                return false;

            if (status_code != 0)
            {
                Log.Debug("XXXXX tStatus: " + status_code.ToString() + " " + stat.dbStatusMessage.ToString());
                Log.Debug("tStatus: " + status_code.ToString() + " " + stat.dbStatusMessage.ToString());
                if (
                       status_code == 1102      // Není nalezena datová schránka v rámci zadaných hodnot pro identifikaci schránky.
                    || status_code == 1103      // Zadaný identifikátor není konzistentní.
                    || status_code == 1104      // Nesprávný název nebo identifikátor jednotky orgánu VS. ("(" ")").
                    || status_code == 1108      // Zadaný název je více významový - nalezeno více než jedna ISDS organizační jednotka.
                    || status_code == 2011      // Není nalezena odeslaná zpráva v dané schránce.
                    || status_code == 2013      // Není povolen přístup na uvedenou schránku.
                    || status_code == 2016      // Datumová data nejsou ve správném formátu.
                    || status_code == 3
                    || status_code == 1004)     // Byl zadán neplatný název.
                {
                    msg = stat.dbStatusMessage;

                    // A period is appended only when missing, so "Not found" becomes "Not found."
                    // and "Not found." stays unchanged.
                    if (msg.EndsWith(".") == false)
                        msg = msg + ".";

                    // nemuzu hledat po databazi s ().. tak davam s [] a pak si to dokladam v server extregvyhodnotovereni
                    if (status_code == 1004)
                    {
                        msg = msg.Replace("(", "[");
                        msg = msg.Replace(")", "]");
                    }

                    return true;
                }
                else if (status_code == 5001             // Interní/databázová chyba nebo chybné volání.
                    || status_code == 2)           // Interní/databázová chyba nebo chybné volání.
                {
                    msg = stat.dbStatusMessage;

                    if (msg.EndsWith(".") == false)
                        msg = msg + ".";

                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                // Code 0 returns true with msg left empty.
                return true;
            }
        }
        /// <summary>
        /// One delegate serves as both getter and setter. A null argument reads the cookie for
        /// m_sMailbox; any other value stores it. The setter returns null, and any exception is
        /// logged and rethrown as GException.
        /// </summary>
        public string IdsCookieDelegate(string serializedCookie)
        {
            try
            {
                var gintDs = new GGintcoo(UserProcess);

                if (serializedCookie == null) //getter
                {
                    // On a read, the value is fetched through NactiCookieIsds when the cache is
                    // null or holds non-blank text, and an empty result is cached as null.
                    if ((m_sIsdsCookie == null) || (m_sIsdsCookie.Trim() != ""))
                    {
                        m_sIsdsCookie = gintDs.NactiCookieIsds(0, m_sMailbox);
                        if (m_sIsdsCookie.Equals(string.Empty))
                            m_sIsdsCookie = null;
                    }

                    return m_sIsdsCookie;
                }
                else //setter
                {
                    // Storage is written only when the new value differs from the cache; the cache
                    // is updated in every case.
                    if ((m_sIsdsCookie == null) || (m_sIsdsCookie != serializedCookie))
                    {
                        gintDs.UlozCookieIsds(0, m_sMailbox, serializedCookie);
                    }

                    m_sIsdsCookie = serializedCookie;
                    return null;
                }
            }
            catch (Exception ex)
            {

                Log.Debug(Convert.ToString(ex));
                throw new GException(23400078, 23420028, ex);
            }
        }


        /// <summary>
        /// Creates a new GEsuDs on each call and returns its answer for the jeGex flag.
        /// </summary>
        public Telvovio.Ids2.Interface.Common.IsdsAuthenticatonType GetIsdsVersion(bool jeGex)
        {
            GEsuDs esuDs = new GEsuDs(UserProcess);
            return esuDs.GetIsdsVersion(jeGex);
        }
        /// <summary>
        /// Convenience overload that discards the ignorovatRozd output of the full overload.
        /// </summary>
        public bool ExtRegVyhodnotOvereniDS2(
            GInt32 logPorCislo, 
            GInt16 idReg, 
            GString overovaneIco, 
            bool jeGex, 
            out GString urlEsuVAres,
            out DataTable dsNalezeneDS,
            out int PocetNalezenych,
            out string ixsEsu,
            out DataTable dsPolozekKPorovnani,
            out string ReqStatusMsg,
            string userIsdsTypeSelection)
        {
            int ignorovatRozd;

            return ExtRegVyhodnotOvereniDS2(
                    logPorCislo,
                    idReg,
                    overovaneIco,
                    jeGex,
                    out urlEsuVAres,
                    out dsNalezeneDS,
                    out PocetNalezenych,
                    out ignorovatRozd,
                    out ixsEsu,
                    out dsPolozekKPorovnani,
                    out ReqStatusMsg,
                    userIsdsTypeSelection);
        }

        /// <summary>
        /// Finds candidates for the record, compares them when there is exactly one, and returns
        /// the result of m_oAppLogic.
        /// </summary>
        public bool ExtRegOvereniFindDatabox2(
            GInt32 logPorCislo,
            GInt16 idReg,
            GString overovaneIco,
            out DataTable dsNalezeneDS,
            out int PocetNalezenych,
            out int PocetVcetneNeakt,
            out string ixsEsu,
            out DataTable dsPolozekKPorovnani,
            out string ReqStatusMsg,
            string userIsdsTypeSelection)
        {
            string typIsds = "";
            string ixsEsuZLogu="";

            // In detail mode the type comes from TypOrganizace and ixsEsuZLogu stays empty;
            // otherwise both values are read from the logged items for logPorCislo and idReg.
            if ((int)idReg == const_over_zdetailuesu_ds_lk)
            {
                // z detailu esu je mozne overovat pouze tu adresu, ktera se v detailu nachazi
                // protoze ostatni ESU nejsou nactene a pracuje se pouze s jednou esu
                typIsds = this.ISDSGetTypEsuVIsds(TypOrganizace);
            }
            else
            {
                ixsEsuZLogu = ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "ixs_esu");
                typIsds = ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "typ");
            }

            Log.Debug("GDSAddrParser.SetValue  ");

            // A non-null user selection overrides the type found either way.
            if (userIsdsTypeSelection != null)
                typIsds = userIsdsTypeSelection;

            DataTable dsPolozekKPorovnani0 = null;

            tDbOwnerInfoExt2 dbOwnerInfoExt2 = GetOwnerInfoProOvereniDS2FDB2(typIsds, logPorCislo, idReg);
            Boolean ret =
                m_oAppLogic.ExtRegOvereniFindDatabox2(
                dbOwnerInfoExt2,
                out dsNalezeneDS,
                out PocetNalezenych,
                out PocetVcetneNeakt,
                out ixsEsu,
                out dsPolozekKPorovnani,
                out ReqStatusMsg,
                userIsdsTypeSelection);


            // With one or more hits the comparison table is replaced by an empty one, so it stays
            // empty when more than one record is found. With zero hits, the table from m_oAppLogic
            // is kept.
            if (PocetNalezenych > 0)
            {
                dsPolozekKPorovnani = new DataTable();
                dsPolozekKPorovnani0 = dsNalezeneDS;
            }


            // Only a single hit (row 0 of the found table) is compared field by field against the
            // record.
            if (PocetNalezenych == 1)
            {
                dsPolozekKPorovnani =
                    ExtRegVyhodnotOvereniDS2Porovnej(
                        logPorCislo,
                        idReg,
                        overovaneIco,
                        dsPolozekKPorovnani0,
                        0);
            }


            // The ixsEsu reported by m_oAppLogic is discarded; callers get the key from the log,
            // which is empty in detail mode.
            ixsEsu = ixsEsuZLogu;

            return ret;
        }
    }
}
