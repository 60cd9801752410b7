/*
 * Builds search criteria for identity lookups from the values of an address record.
 * GetOwnerInfoProOvereniDS2FDB2 turns the fields of a GDetGinsesu (the fields NactiEsuValues
 * fills, either from a parent object or from registry items) into a tDbOwnerInfoExt2 query. A
 * comma-separated database parameter chooses which fields go into it, and the method stores a
 * readable summary in SearchByText. The two NastavVera methods fill person or organization query
 * objects from registry items listed in other parameters, passing each value through
 * ZkontrolujHodnotuPolozky. Small helpers map type codes onto two tDbType enums, hold the cookie
 * in m_sIsdsCookie, keep it per m_sMailbox, and split and rebuild house numbers.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Esu.Interface;
using System.Runtime.InteropServices;

using Telvovio.Ids2.Client;
using Telvovio.Iszr.Client;
using Telvovio.Ids2.Interface.v3xsd;
using ISDS = Telvovio.Ids2.Interface;
using Telvovio.SzrRob.Client;
using Telvovio.SzrRos.Client;
using Telvovio.General.ApplicationClient;
using Telvovio.ControlsLogic.Interface;
using Telvovio.Support.DataMessage;
using Telvovio.Documents;
using Telvovio.Ids2.Interface;
using Telvovio.Ids2.Client.ws;
using Telvovio.SzrRuian.Client;

using Telvovio.SzrRob.Interface;
using Telvovio.Gin.Client;


using Telvovio.Iszr.Interface;
using Console = System.Console;


namespace Telvovio.Esu.Client
{
    public partial class GDetGinsesu : GAppLogicClient
    {
        /// <summary>
        /// Create owner info object for data box verification
        /// </summary>
        /// <param name="l_Typ">Type</param>
        /// <param name="esu">esu</param>
        /// <returns>tDbOwnerInfoExt2 object</returns>
        private tDbOwnerInfoExt2 GetOwnerInfoProOvereniDS2FDB2(string l_Typ, GDetGinsesu esu)
        {
            // Collects a readable list of the criteria actually used; it ends up in SearchByText.
            string sResultText = string.Empty;
            tDbOwnerInfoExt2 l_dbOwnerInfo = new tDbOwnerInfoExt2();

            // The id is trimmed before the second emptiness check, so any id passed on or shown in
            // the summary has no surrounding spaces.
            if (!esu.IdDs.IsNullOrEmpty)
            {
                esu.IdDs = esu.IdDs.Trim();
            }
            Log.Debug("esu.IdDs.IsNullOrEmpty " + esu.IdDs.IsNullOrEmpty);
            // A present box id is the only criterion: dbType and all other fields stay unset, and
            // the summary holds just the id.
            if (!esu.IdDs.IsNullOrEmpty)
            {
                l_dbOwnerInfo.dbID = esu.IdDs;
                sResultText += string.Format("{0}: {1}", IDetGinsesu.DejNazevDBSloupceTxt("id_ds"), l_dbOwnerInfo.dbID);
            }
            else
            {
                // With no id, the query uses the full type code plus attributes; codes that
                // GetFullISDSType2 does not know fall back to OVM.
                l_dbOwnerInfo.dbType = GetFullISDSType2(l_Typ);
                // This starts the summary with ", Typ DS", so the TrimStart at the end of the
                // method leaves a leading space.
                sResultText += string.Format(", Typ DS: {0}", l_dbOwnerInfo.dbType.GetValueOrDefault().ToString());
                string sParamDb = string.Empty;
                // The type prefix picks the parameter listing the fields: FO/PFO use
                // gin_esu_isdsof, OVM/PO use gin_esu_isdsop, others gin_esu_isdson. The separate
                // PFO test is needed because "PFO_ADVOK" does not start with "FO"; "OVM_FO" starts
                // with "OVM" and so uses gin_esu_isdsop.
                if (l_Typ.StartsWith("FO") || l_Typ.StartsWith("PFO"))
                {
                    sParamDb = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsof", "");
                }
                else if (l_Typ.StartsWith("OVM") || l_Typ.StartsWith("PO"))
                {
                    sParamDb = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsop", "");
                }
                else
                {
                    sParamDb = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdson", "");
                }
                // Removing spaces lets "ico, jmeno" split into "ico" and "jmeno". An empty
                // parameter splits into one empty item, which reaches the default case below and
                // throws.
                sParamDb = sParamDb.Replace(" ", string.Empty);
                string filtrovanaHodnota = string.Empty;
                // After "[ico]" yields a non-empty value, this flag stops the switch for every
                // later item. Those items are still added to the summary, with an empty value.
                bool bIcoNalezeno = false;
                foreach (string sParam in sParamDb.Split(','))
                {
                    // Reset on each pass, so an item skipped by the flag reports a blank value
                    // rather than the previous item's value.
                    filtrovanaHodnota = string.Empty;
                    Log.Debug("GetOwnerInfo - dle položky: " + sParam);
                    if (!bIcoNalezeno)
                    {
                        switch (sParam.Trim())
                        {
                            case "id_ds":
                                l_dbOwnerInfo.dbID = esu.IdDs;
                                filtrovanaHodnota = esu.IdDs.BaseValueTrimmed;
                                break;
                            // The bracketed form sets ic like "ico" does and also ends the field
                            // list when the value is non-blank. Example: "[ico],jmeno" with a
                            // filled value sends only ic.
                            case "[ico]":
                                l_dbOwnerInfo.ic = ZkontrolujHodnotuPolozky(esu.Ico, false);
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.ic;
                                    if (filtrovanaHodnota.Trim() != "")
                                    {
                                        bIcoNalezeno = true;
                                    }
                                }
                                break;
                            case "ico":
                                // The two-argument check turns an empty value into GString.Null,
                                // so an empty value sets no ic.
                                l_dbOwnerInfo.ic = ZkontrolujHodnotuPolozky(esu.Ico, false);
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.ic;
                                }
                                break;
                            case "prijmeni":
                                l_dbOwnerInfo.pnLastName = esu.Prijmeni;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.pnLastName;
                                }
                                break;
                            case "jmeno":
                                l_dbOwnerInfo.pnGivenNames = esu.Jmeno;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.pnGivenNames;
                                    // Only the first given name is sent when several are separated
                                    // by spaces. Example: "Abc Def" is trimmed, contains a space
                                    // at index 3, and is sent as "Abc".
                                    if (esu.Jmeno.ToString().Trim().IndexOf(" ") > 0)
                                    {
                                        var aJmena = esu.Jmeno.ToString().Trim().Split(' ');
                                        l_dbOwnerInfo.pnGivenNames = aJmena[0];
                                        filtrovanaHodnota = l_dbOwnerInfo.pnGivenNames;
                                    }
                                }
                                break;
                            case "ob_jmeno":
                                // AllowEmpty is true here, so the name passes through unchanged
                                // even when empty.
                                l_dbOwnerInfo.firmName = ZkontrolujHodnotuPolozky(esu.ObchodniJmeno, true);
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.firmName;
                                }
                                break;
                            case "dat_nar":
                                // An unset date (MinValue) is skipped, so neither biDate nor the
                                // summary value is set.
                                if (esu.DatNar.BaseValue != DateTime.MinValue)
                                {
                                    l_dbOwnerInfo.biDate = esu.DatNar.BaseValue;
                                    // This parameter changes only the summary text; biDate always
                                    // carries the full date. 0 shows "XX", 1 shows the whole date,
                                    // and any other value shows the year. Example: 1985-03-02 with
                                    // value 2 shows "1985". 1 is passed as the fallback argument.
                                    int nVyznamDatuNaroz = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_dnzobr", 1);
                                    switch (nVyznamDatuNaroz)
                                    {
                                        case 0:// nepoužívat
                                            filtrovanaHodnota = "XX";
                                            break;
                                        case 1:// použít celý
                                            filtrovanaHodnota = l_dbOwnerInfo.biDate.ToString();
                                            break;
                                        default:// jen rok
                                            filtrovanaHodnota = l_dbOwnerInfo.biDate.Value.Year.ToString();
                                            break;
                                    }
                                }
                                break;
                            case "ulice":
                                l_dbOwnerInfo.adStreet = esu.Ulice;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.adStreet;
                                }
                                break;
                            case "cor":
                                l_dbOwnerInfo.adNumberInStreet = esu.CisloOrientacni;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.adNumberInStreet;
                                }
                                break;
                            case "cpop":
                                l_dbOwnerInfo.adNumberInMunicipality = esu.CisloPopisne;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.adNumberInMunicipality;
                                }
                                break;
                            case "obec":
                                l_dbOwnerInfo.adCity = esu.Obec;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.adCity;
                                }
                                break;
                            case "psc":
                                l_dbOwnerInfo.adZipCode = esu.Psc;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.adZipCode;
                                }
                                break;
                            case "stat":
                                l_dbOwnerInfo.adState = esu.Stat_String;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.adState;
                                }
                                break;
                            case "misto_nar":
                                // The same value goes into both birth city and county, so the
                                // summary shows it twice, e.g. "X X".
                                l_dbOwnerInfo.biCity = esu.MistoNar;
                                l_dbOwnerInfo.biCounty = esu.MistoNar;
                                {
                                    filtrovanaHodnota = l_dbOwnerInfo.biCity + " " + l_dbOwnerInfo.biCounty;
                                }
                                break;
                            // Any name not listed above throws, including the empty item from a
                            // trailing comma or an empty parameter.
                            default:
                                throw new GException("Neznámý parametr pro ověření DS " + sParam);
                        }
                    }

                    // Each processed item adds ", label: value", with the label from
                    // DejNazevDBSloupceTxt for the item name. A null value is written as "NULL".
                    sResultText += string.Format(", {0}: {1}", IDetGinsesu.DejNazevDBSloupceTxt(sParam), filtrovanaHodnota ?? "NULL");
                }
            }

            // Removes only leading commas, not the space after them.
            SearchByText = sResultText.TrimStart(',');



            return l_dbOwnerInfo;
        }

        /// <summary>
        /// Fills the person query from registry items named in gin_esu_veraof. Each value is read
        /// by column name via ExtRegNactiHodnotuPolozky and GEsuPolozkaConverter.GIN, then passed
        /// to ZkontrolujHodnotuPolozky with AllowEmpty false, so empty values become null. Surname
        /// and city also get a trailing "*" (e.g. "Abc" becomes "Abc*"). The object is changed in
        /// place. Any failure, including an unknown item, is rethrown as GNonFatalException with
        /// fixed codes and the original exception inside.
        /// </summary>
        private void NastavVeraObyvatelHledejParams(GInt32 logPorCislo, GInt16 idReg, ref Telvovio.Esu.Interface.GEsuVeraObyvatel veraObyvatel)
        {
            try
            {
                GEsuPolozkaConverter colParse = new GEsuPolozkaConverter();
                string sParamVera = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_veraof", "");
                // Items are not trimmed here; only spaces are removed before splitting, and an
                // empty parameter produces one empty item that hits the default case.
                sParamVera = sParamVera.Replace(" ", string.Empty);
                foreach (string sPolozka in sParamVera.Split(','))
                {
                    Log.Debug("dle položky: " + sPolozka);
                    switch (sPolozka)
                    {
                        case "jmeno": veraObyvatel.firstname = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.jmeno)), true), false, false); break;
                        case "prijmeni": veraObyvatel.lastname = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.prijmeni)), true), false, true); break;
                        case "rod_prijmeni": veraObyvatel.born_lastname = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.rod_prijmeni)), true), false, false); break;
                        // The birthday is set only when the text parses as a date. Otherwise the
                        // field keeps whatever value it had.
                        case "dat_nar":

                            GString datum = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.dat_nar)), true);
                            // The initial value is only a placeholder; TryParse always overwrites
                            // the out variable.
                            DateTime dDatum = DateTime.Now;
                            if (DateTime.TryParse((string)datum, out dDatum))
                            {
                                veraObyvatel.birthday = dDatum;
                            }
                            break;
                        case "tit_pred": veraObyvatel.title1 = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.tit_pred)), true), false, false); break;
                        case "tit_za": veraObyvatel.title2 = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.tit_za)), true), false, false); break;
                        case "misto_nar": veraObyvatel.birth_place = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.misto_nar)), true), false, false); break;
                        case "obec": veraObyvatel.city = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.obec)), true), false, true); break;
                        case "cast_obce": veraObyvatel.city_part = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cast_obce)), true), false, false); break;
                        case "ulice": veraObyvatel.street_name = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.ulice)), true), false, false); break;
                        case "cpop": veraObyvatel.house_number = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cpop)), true), false, false); break;
                        case "cor": veraObyvatel.number_add = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cor)), true), false, false); break;
                        case "psc": veraObyvatel.postcode = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.psc)), true), false, false); break;
                        case "stat": veraObyvatel.state = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.stat)), true), false, false); break;
                        // The configuration item is named "rc", but the column read is
                        // rodne_cislo.
                        case "rc": veraObyvatel.birth_number = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.rodne_cislo)), true), false, false); break;
                        default: throw new Exception("Neznámý parametr pro ověření Vera");
                    }
                }
            }
            catch (Exception vyjimka)
            {
                throw new GNonFatalException(23400060, 23420013, vyjimka);
            }
        }

        /// <summary>
        /// Organization counterpart of the person method above. It uses gin_esu_veraop, and appends
        /// "*" to nazev, ob_jmeno, ico, obec and psc. Errors are wrapped the same way, with their
        /// own codes.
        /// </summary>
        private void NastavVeraOrganizaceHledejParams(GInt32 logPorCislo, GInt16 idReg, ref Telvovio.Esu.Interface.GEsuVeraOrganizace veraOrganizace)
        {
            try
            {
                GEsuPolozkaConverter colParse = new GEsuPolozkaConverter();
                string sParamVera = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_veraop", "");
                sParamVera = sParamVera.Replace(" ", string.Empty);

                foreach (string sPolozka in sParamVera.Split(','))
                {
                    Log.Debug("dle položky: " + sPolozka);
                    switch (sPolozka)
                    {
                        case "nazev": veraOrganizace.name = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.nazev)), true), false, true); break;
                        case "ob_jmeno": veraOrganizace.official_name = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.ob_jmeno)), true), false, true); break;
                        case "ico": veraOrganizace.company_id = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.ico)), true), false, true); break;
                        case "obec": veraOrganizace.city = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.obec)), true), false, true); break;
                        case "cast_obce": veraOrganizace.city_part = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cast_obce)), true), false, false); break;
                        case "ulice": veraOrganizace.street_name = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.ulice)), true), false, false); break;
                        case "cpop": veraOrganizace.house_number = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cpop)), true), false, false); break;
                        case "cor": veraOrganizace.number_add = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cor)), true), false, false); break;
                        case "psc": veraOrganizace.postcode = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.psc)), true), false, true); break;
                        case "stat": veraOrganizace.state = ZkontrolujHodnotuPolozky(new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.stat)), true), false, false); break;
                        default: throw new Exception("Neznámý parametr pro ověření Vera");
                    }
                }
            }
            catch (Exception vyjimka)
            {
                throw new GNonFatalException(23400061, 23420015, vyjimka);
            }
        }

        /// <summary>
        /// Passes the lookup straight to m_oAppLogic.
        /// </summary>
        public GInt16 GetStatDleSisAA(GString StatsisAA)
        {
            return m_oAppLogic.GetStatDleSisAA(StatsisAA);
        }

        /// <summary>
        /// Three-argument check. When empties are not allowed, an empty value returns plain null,
        /// not GString.Null. addStarChar appends "*" only to non-empty values, so an allowed empty
        /// value comes back without a star.
        /// </summary>
        private GString ZkontrolujHodnotuPolozky(GString hodnota, bool AllowEmpty, bool addStarChar)
        {
            if (!AllowEmpty && hodnota.IsNullOrEmpty)
            {
                return null;
            }
            if (addStarChar && !hodnota.IsNullOrEmpty)
            {
                hodnota += "*";
            }
            return hodnota;
        }
        /// <summary>
        /// Two-argument check used by the owner query. When empties are not allowed, an empty value
        /// returns GString.Null; otherwise the value is returned unchanged.
        /// </summary>
        private GString ZkontrolujHodnotuPolozky(GString hodnota, bool AllowEmpty)
        {
            if (!AllowEmpty && hodnota.IsNullOrEmpty)
            {
                return GString.Null;
            }
            return hodnota;
        }

        /// <summary>
        /// Load and parse data source
        /// </summary>
        private void NactiEsuValues(GDetGinsesu parent, Telvovio.General.GInt32 logPorCislo, Telvovio.General.GInt16 idReg)
        {
            // Loads the record's fields from one of two sources, chosen by idReg. A null parent
            // returns at once and leaves every field as it was.
            GEsuPolozkaConverter colParse = new GEsuPolozkaConverter();
            if (parent == null)
                return;

            try
            {
                // For this registry id, every value except typ_esu is copied from the parent
                // object; only typ_esu is read from the registry.
                if ((int)idReg == const_over_zdetailuesu_ds_lk)
                {
                    IdDs = parent.IdDs;
                    IdGex = parent.IdGex;

                    Ico = parent.Ico;
                    Nazev = parent.Nazev;
                    ObchodniJmeno = parent.ObchodniJmeno;
                    // Only "\n" is removed, so any "\r" stays in the name.
                    ObchodniJmeno = ObchodniJmeno.BaseValue.Replace("\n", "");
                    Jmeno = parent.Jmeno;
                    Prijmeni = parent.Prijmeni;
                    RodPrijmeni = parent.RodPrijmeni;
                    TitulPred = parent.TitulPred;
                    TitulZa = parent.TitulZa;
                    MistoNar = parent.MistoNar;
                    RodneCislo = parent.RodneCislo;
                    DatNar = parent.DatNar;

                    // City and state are taken as text. The state comes from parent.Stat, not from
                    // parent.Stat_String.
                    Obec = parent.Obec.ToString();
                    CastObce = parent.CastObce;

                    Ulice = parent.Ulice;
                    CisloPopisne = parent.CisloPopisne;
                    CisloOrientacni = parent.CisloOrientacni;

                    Psc = parent.Psc;
                    Stat_String = parent.Stat.ToString();

                    // E-mail and phone, like IdGex above, are copied only in this branch; the
                    // registry branch below does not set them.
                    EMail = parent.EMail;
                    Telefon = parent.Telefon;

                    TypEsuString = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "typ_esu"), true);
                }
                else
                {
                    // Otherwise each field is read from the registry under the column name that
                    // GEsuPolozkaConverter.GIN gives for it.
                    IdDs = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.id_ds)), true);
                    Ico = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.ico)), true);
                    Nazev = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.nazev)), true);
                    ObchodniJmeno = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.ob_jmeno)), true);
                    Jmeno = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.jmeno)), true);
                    Prijmeni = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.prijmeni)), true);
                    RodPrijmeni = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.rod_prijmeni)), true);
                    TitulPred = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.tit_pred)), true);
                    TitulZa = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.tit_za)), true);
                    MistoNar = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.misto_nar)), true);
                    RodneCislo = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.rodne_cislo)), true);
                    Obec = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.obec)), true);
                    CastObce = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cast_obce)), true);

                    Ulice = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.ulice)), true);
                    CisloPopisne = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cpop)), true);
                    CisloOrientacni = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.cor)), true);

                    Psc = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.psc)), true);
                    Stat_String = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.stat)), true);
                    TypEsuString = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "typ_esu"), true);
                    // The date is read as text and converted separately below.
                    GString datum = new GString((string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, colParse.GIN(ColGinsesu.dat_nar)), true);

                    DateTime dDatum = DateTime.Now;
                    // TryParse only guards the step. The stored value comes from GDate.Parse, and
                    // unparsable text leaves DatNar unchanged.
                    if (DateTime.TryParse((string)datum, out dDatum))
                    {
                        DatNar = GDate.Parse((string)datum);
                    }
                }
            }
            catch (Exception) { throw; }
        }

     

        /// <summary>
        /// Maps a type code using only the part before the first underscore. Example: "OVM_NOTAR"
        /// becomes "OVM" and returns OVM, and "PFO_ADVOK" returns PFO. Unknown or empty codes
        /// return OVM.
        /// </summary>
        private Telvovio.Support.DataMessage.tDbType GetISDSType(string typ)
        {
            typ = typ.Split('_')[0];

            switch (typ)
            {
                case "FO":
                    return Telvovio.Support.DataMessage.tDbType.FO;
                case "PFO":
                    return Telvovio.Support.DataMessage.tDbType.PFO;
                case "PO":
                    return Telvovio.Support.DataMessage.tDbType.PO;
                case "OVM":
                    return Telvovio.Support.DataMessage.tDbType.OVM;
            }
            return Telvovio.Support.DataMessage.tDbType.OVM;
        }

        /// <summary>
        /// Exact, case-sensitive mapping of the full type code onto the DataMessage enum. Any code
        /// not listed returns OVM.
        /// </summary>
        private Telvovio.Support.DataMessage.tDbType GetFullISDSType(string typ)
        {
            switch (typ)
            {
                case "FO":
                    return Telvovio.Support.DataMessage.tDbType.FO;
                case "PFO":
                    return Telvovio.Support.DataMessage.tDbType.PFO;
                case "PO":
                    return Telvovio.Support.DataMessage.tDbType.PO;
                case "OVM":
                    return Telvovio.Support.DataMessage.tDbType.OVM;
                case "OVM_EXEKUT":
                    return Telvovio.Support.DataMessage.tDbType.OVM_EXEKUTORSKY_URAD;
                case "OVM_NOTAR":
                    return Telvovio.Support.DataMessage.tDbType.OVM_NOTAR;
                case "OVM_REQ":
                    return Telvovio.Support.DataMessage.tDbType.OVM_REQ;
                case "OVM_FO":
                    return Telvovio.Support.DataMessage.tDbType.OVM_FO;
                case "OVM_PFO":
                    return Telvovio.Support.DataMessage.tDbType.OVM_PFO;
                case "OVM_PO":
                    return Telvovio.Support.DataMessage.tDbType.OVM_PO;
                case "PFO_ADVOK":
                    return Telvovio.Support.DataMessage.tDbType.PFO_ADVOK;
                case "PFO_DANPOR":
                    return Telvovio.Support.DataMessage.tDbType.PFO_DANPOR;
                case "PFO_INSSPR":
                    return Telvovio.Support.DataMessage.tDbType.PFO_INSSPR;
                case "PFO_AUDITOR":
                    return Telvovio.Support.DataMessage.tDbType.PFO_AUDITOR;
                case "PFO_ZNALEC":
                    return Telvovio.Support.DataMessage.tDbType.PFO_ZNALEC;
                case "PFO_TLUMOCNIK":
                    return Telvovio.Support.DataMessage.tDbType.PFO_TLUMOCNIK;
                case "PO_REQ":
                    return Telvovio.Support.DataMessage.tDbType.PO_REQ;
                case "PO_ZAK":
                    return Telvovio.Support.DataMessage.tDbType.PO_ZAK;
                case "PFO_REQ":
                    return Telvovio.Support.DataMessage.tDbType.PFO_REQ;
                case "PFO_ARCH":
                    return Telvovio.Support.DataMessage.tDbType.PFO_ARCH;
                case "PFO_AIAT":
                    return Telvovio.Support.DataMessage.tDbType.PFO_AIAT;
                case "PFO_AZI":
                    return Telvovio.Support.DataMessage.tDbType.PFO_AZI;
            }
            return Telvovio.Support.DataMessage.tDbType.OVM;
        }

        /// <summary>
        /// Same mapping onto the Ids2 v3xsd enum, which the owner query uses, but for a smaller
        /// set. Example: "PFO_TLUMOCNIK" maps to PFO_TLUMOCNIK in the method above but falls back
        /// to OVM here, and so do "OVM_FO" and "PFO_ARCH".
        /// </summary>
        private Telvovio.Ids2.Interface.v3xsd.tDbType GetFullISDSType2(string typ)
        {
            switch (typ)
            {
                case "FO":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.FO;
                case "PFO":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PFO;
                case "PO":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PO;
                case "OVM":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.OVM;
                case "OVM_EXEKUT":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.OVM_EXEKUTORSKY_URAD;
                case "OVM_NOTAR":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.OVM_NOTAR;
                case "OVM_REQ":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.OVM_REQ;
                case "PFO_ADVOK":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PFO_ADVOK;
                case "PFO_DANPOR":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PFO_DANPOR;
                case "PFO_INSSPR":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PFO_INSSPR;
                case "PFO_AUDITOR":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PFO_AUDITOR;
                case "PFO_ZNALEC":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PFO_ZNALEC;
                case "PO_ZAK":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PO_ZAK;
                case "PO_REQ":
                    return Telvovio.Ids2.Interface.v3xsd.tDbType.PO_REQ;
            }
            return Telvovio.Ids2.Interface.v3xsd.tDbType.OVM;
        }

        /// <summary>
        /// An empty cookie is stored as null. Each call overwrites m_sIsdsCookie and returns a
        /// delegate bound to this instance's IdsCookieDelegate method.
        /// </summary>
        private IdsCookieDelegate GetIdsCookieDelegate(string isdsCookie)
        {
            if (isdsCookie != null && isdsCookie.Equals(String.Empty)) isdsCookie = null;
            this.m_sIsdsCookie = isdsCookie;
            return new IdsCookieDelegate(this.IdsCookieDelegate);
        }

        private string NactiCookieIsds()
        {
            // The cookie is loaded per m_sMailbox, with 0 as the first argument, through a new
            // GGintcoo on each call.
            return new GGintcoo(UserProcess).NactiCookieIsds(0, m_sMailbox);
        }

        private bool UlozCookieIsds(string cookie)
        {
            // Saves the cookie under the same mailbox key and 0 argument used for loading, and
            // returns GGintcoo's result.
            return new GGintcoo(UserProcess).UlozCookieIsds(0, cookie, m_sMailbox);
        }

        private string GetUrlWs(Telvovio.Gin.Interface.TypWsIsds typWs, bool jeGex, int typAut)
        {
            // A new GDsCommon is made on each call, and the URL it returns is trimmed.
            return new GDsCommon(UserProcess).GetUrlWsIsds(typWs, jeGex, typAut).Trim();
        }

        /// <summary>
        /// Splits a house-number text into type and number. Text that parses as a non-zero integer
        /// is returned unchanged, with an empty type. Other text is split on spaces only if it has
        /// at least two parts: the first part becomes the type and the second is returned. Example:
        /// "ev. 12" gives type "ev." and returns "12". Text without a space, or "0", is returned
        /// unchanged.
        /// </summary>
        public string GetCPopisneATyp(string cor, out string typ)
        {
            typ = "";
            int cislo;
            int.TryParse(cor, out cislo);

            string sCpopDleRuian = cor;
            if (cor != "" && cislo == 0)
            {
                string[] casti = cor.Split(' ');
                if (casti.Length > 1)
                {
                    typ = casti[0];
                    sCpopDleRuian = casti[1];
                }
            }
            return sCpopDleRuian;
        }

        /// <summary>
        /// Rebuilds the number from the type that GetCPopisneATyp returns. The four type spellings,
        /// compared after trimming, add the "ev. " prefix. Example: ("12", "ev.") or ("12", "typ
        /// 2") both give "ev. 12"; any other type returns the number unchanged.
        /// </summary>
        public string GetCisPopisne(string cpop, string typDleRuian)
        {
            if (typDleRuian.Trim() == "ev." || typDleRuian.Trim() == "č. ev." || typDleRuian.Trim() == "2" || typDleRuian.Trim() == "typ 2")
            {
                return "ev. " + cpop;
            }
            return cpop;
        }
    }
}
