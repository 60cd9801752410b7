using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Esu.Interface;



namespace Telvovio.Esu.Client {
    public partial class GDetGinsesu : GAppLogicClient {
        #region method
        /// <summary>
        /// Metoda zjistí zjistí existenci PAMek na jiném ESU pro stejné OC
        /// </summary>
        /// <param name="rc">rc subjektu</param>
        /// <param name="ixsAktEsu">Na jiné než ukazovaném esu</param>
        /// <returns>True pokud esu s touto ičo existuje nehledě na výskyt případných kódů STI</returns>
        public bool ExistPAMStejneOcNaJinemEsu(GString rc, GString ixsAktEsu) {
            
            return m_oAppLogic.ExistPAMStejneOcNaJinemEsu(rc, ixsAktEsu);
        }

        public GString ExistPAMStejneOcRcNaJinemEsu(GString typAkce, GString oc, GString rc, GString ixsAktEsu) {
            return m_oAppLogic.ExistPAMStejneOcRcNaJinemEsu(typAkce, oc, rc, ixsAktEsu);
        }


        /// <summary>
        /// Metoda zjišťující existenci BU na základě ixs_esu
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec</param>
        /// <returns>True pokud esu s touto ixs existuje</returns>
        public bool ExistEsu(GString ixsEsu) {
            return m_oAppLogic.ExistEsu(ixsEsu);
        }

        /// <summary>
        /// Metoda zjišťující, jestli určitá zastupovaná osoba existuje
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec</param>
        /// <param name="licZast">Uživatelský identifikátor</param>
        /// <param name="porZast">Pořadové číslo</param>
        /// <returns>True, pokud záznam existuje</returns>
        public bool ExistZo(GString ixsEsu, GString licZast, GInt16 porZast) {
            return m_oAppLogic.ExistZo(ixsEsu, licZast, porZast);
        }

        /// <summary>
        /// Metoda zjišťujívující, jestly na jinem než aktuálním BU je stejné IČO a DIČ
        /// </summary>
        /// <param name="ico">IČO</param>
        /// <param name="dic">DIČ</param>
        /// <returns>True pokud BU s touto ičo existuje</returns>
        public bool ExistDicSJinymIco(GString ico, GString dic) {
            return m_oAppLogic.ExistDicSJinymIco(ico, dic);
        }

        /// <summary>
        /// Metoda zjišťující stav insolvence dle ici
        /// </summary>
        /// <param name="ico">ici</param>
        /// <returns>Stav insolvence</returns>
        public GString GetStavInsolvenceDleIco(GString ico) {
            return m_oAppLogic.GetStavInsolvenceDleIco(ico);
        }

        /// <summary>
        /// Metoda zjišťující stav insolvence dle rc
        /// </summary>
        /// <param name="rc">rc</param>
        /// <returns>Stav insolvence</returns>
        public GString GetStavInsolvenceDleRc(GString rc) {
            return m_oAppLogic.GetStavInsolvenceDleRc(rc);
        }

        /// <summary>
        /// Metoda zjišťující stav insolvence dle názvu a adresy
        /// </summary>
        /// <param name="ico">ico</param>
        /// <param name="rc">rc</param>
        /// <param name="nazev">nazev</param>
        /// <param name="mesto">mesto</param>
        /// <param name="ulice">ulice</param>
        /// <param name="cpop">cpop</param>
        /// <param name="datNar">datum narození</param>
        /// <returns>Stav insolvence</returns>
        public GString GetStavInsolvenceDleNazvuAAdresy(GString ico, GString rc, GString nazev, GString mesto, GString ulice, GString cpop, GDate datNar) {
            return m_oAppLogic.GetStavInsolvenceDleNazvuAAdresy(ico, rc, nazev, mesto, ulice, cpop, datNar);
        }

        /// <summary>
        /// Metoda, která zjišťuje počet adres na daném subjektu
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec</param>
        /// <returns>Počet výskytů</returns>
        public GInt32 PocetAdres(GString ixsEsu) {
            return m_oAppLogic.PocetAdres(ixsEsu);
        }

        public GInt32 PocetIntddav(GString ixsEsu) {
            return m_oAppLogic.PocetIntddav(ixsEsu);
        }

        /// <summary>
        /// Metoda, která zjišťuje počet adres na daném subjektu
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec</param>
        /// <returns>Počet výskytů</returns>
        public GInt32 PocetGinsexu(GString ixsEsu) {
            return m_oAppLogic.PocetGinsexu(ixsEsu);
        }

        /// <summary>
        /// Metoda najde jako dorucovací adresu IXS_ESU adresy na subjektu.
        /// </summary>
        /// <param name="ixsEsu">Identifikace edičního subjektu</param>
        /// <returns>Vrací dorucovací adresu. V případě, že dorucovací
        ///adresa neexistuje, zápis prázdného řetězce.</returns>
        public GString NajdiDorucAdresuEsu(GString ixsEsu) {
            return m_oAppLogic.NajdiDorucAdresuEsu(ixsEsu);
        }

        /// <summary>
        /// Metoda najde jako dorucovací adresu IXS_ESU adresy na subjektu.
        /// </summary>
        /// <param name="ixsEsu">Identifikace edičního subjektu</param>
        /// <param name="pocet">Vypisuje dorucovací adresu. V případě, že dorucovací
        ///adresa neexistuje, zápis prázdného řetězce.</param>
        public GString NajdiDorucAdresuEsu(GString ixsEsu, out GInt32 pocet) {
            return m_oAppLogic.NajdiDorucAdresuEsu(ixsEsu, out pocet);
        }


        /// <summary>
        /// Metoda vrací typ ediční jednotky
        /// </summary>
        /// <param name="ixsEsu">Identifikace edičního subjektu</param>
        /// <returns>Typ ediční jednotky 0/1/2</returns>
        public GInt16 GetTypEsu(GString ixsEsu) {
            return m_oAppLogic.GetTypEsu(ixsEsu);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU ZDLE MAILU
        /// </summary>
        /// <param name="mail">Parametr, dle kterého se jedná</param>
        /// <returns>Pokud existuje/nalezne se odpovídající ediční subjekt, jeho ixs hodnota se vrací</returns>
        public GString NajdiEsuDleMailu(GString mail, out GString esuTxt, bool urPriProPod = false) {
            return m_oAppLogic.NajdiEsuDleMailu(mail, out esuTxt, urPriProPod);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU ZDLE MAILU
        /// </summary>
        /// <param name="mail">Parametr, dle kterého se jedná</param>
        /// <returns>Pokud existuje/nalezne se odpovídající ediční subjekt, jeho ixs hodnota se vrací</returns>
        public GString NajdiEsuDleMailu(GString mail) {
            // The callee must assign an out argument, so this preallocated value is discarded. It
            // only satisfies the out parameter.
            var esuTxt = new GString(254);
            return NajdiEsuDleMailu(mail, out esuTxt);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU ZDLE RC
        /// </summary>
        /// <param name="rc">Parametr, dle kterého se jedná</param>
        /// <returns>Pokud existuje/nalezne se odpovídající ediční subjekt, jeho ixs hodnota se vrací</returns>
        public GString NajdiEsuDleRC(GString rc, GString ixsSkup, out GString esuTxt) {
            return m_oAppLogic.NajdiEsuDleRC(rc, ixsSkup, out esuTxt);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU ZDLE ICO
        /// </summary>
        /// <param name="ico">Parametr, dle kterého se jedná</param>
        /// <returns>Pokud existuje/nalezne se odpovídající ediční subjekt, jeho ixs hodnota se vrací</returns>
        public GString NajdiEsuDleICO(GString ico, GString ixsSkup, out GString esuTxt) {
            return m_oAppLogic.NajdiEsuDleICO(ico, ixsSkup, out esuTxt);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU ZDLE ICO/DIC
        /// </summary>
        public GString NajdiEsuDleIcoDic(GString ico, GString dic, GString nazev, GString buCi, GString skCi, bool overeneSzr, out int kodNalezen, out GString esuTxt) {
            return m_oAppLogic.NajdiEsuDleIcoDic(ico, dic, nazev, buCi, skCi, overeneSzr, out kodNalezen, out esuTxt);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU
        /// </summary>
        /// <param name="column">Parametr, dle kterého se jedná</param>
        /// <param name="value">Hodnota dle které bude hledání probíhat</param>
        /// <returns>Pokud existuje/nalezne se odpovídající ediční subjekt, jeho ixs hodnota se vrací</returns>
        public GString NajdiEsuDle(GString column, GDbType value, GString ixsSkup, out GString esuTxt) {
            return m_oAppLogic.NajdiEsuDle(column, value, ixsSkup, out esuTxt);
        }

        /// <summary>
        /// Metoda pro zjištění, zda ESU je členem edičního subjektu (skupiny)
        /// </summary>
        /// <param name="ixs_Esu">Ixsová hodnota člena skupiny edičních subjektů</param>
        /// <param name="ixs_Rzd">Ixsová hodnota rodiče skupiny edičních subjektů</param>
        /// <returns>Boolán</returns>
        public bool IsEsuGroupMember(GString ixs_Esu, GString ixs_Rzd) {
            return m_oAppLogic.IsEsuGroupMember(ixs_Esu, ixs_Rzd);
        }

        /// <summary>
        /// Metoda pro nalezení ZASTUPOVANÉ OSOBY ZDLE MAILU
        /// </summary>
        /// <param name="mail">Parametr, dle kterého se jedná</param>
        /// <param name="lic">ID zastupované osoby</param>
        /// <param name="porZast">Pořadové číslo</param>
        /// <param name="zastTxt">Jméno zastupované osoby</param>
        /// <returns>Pokud existuje/nalezne se odpovídající zastupovaná osoba, vrací jeho ixs hodnotu</returns>
        public GString NajdiZoDleMailu(GString mail, ref GString lic, ref GInt16 porZast, ref GString zastTxt, bool urPriProPod = false) {
            return m_oAppLogic.NajdiZoDleMailu(mail, ref lic, ref porZast, ref zastTxt, urPriProPod);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU ZDLE TELEFONU
        /// </summary>
        /// <param name="tel">Telefon</param>
        /// <param name="esuTxt">Název příslušného subjektu</param>
        /// <returns>IXS nalezeného subjektu</returns>
        public GString NajdiEsuDleTelefonu(GString tel, ref GString esuTxt) {
            return m_oAppLogic.NajdiEsuDleTelefonu(tel, ref esuTxt);
        }

        /// <summary>
        /// Metoda pro nalezení ZASTUPOVANÉ OSOBY ZDLE TELEFONU
        /// </summary>
        /// <param name="tel">Telefon</param>
        /// <param name="lic">ID zastupované osoby</param>
        /// <param name="porZast">Pořadové číslo nalezené zastupované osoby</param>
        /// <param name="zastTxt">Název zastupované osoby</param>
        /// <returns>IXS nalezené zastupované osoby</returns>
        public GString NajdiZoDleTelefonu(GString tel, ref GString lic, ref GInt16 porZast, ref GString zastTxt) {
            return m_oAppLogic.NajdiZoDleTelefonu(tel, ref lic, ref porZast, ref zastTxt);
        }

        /// <summary>
        /// Metoda pro nalezení BU na základě ičo a dic
        /// </summary>
        /// <param name="ICO">Parametr, dle kterého se jedná</param>
        /// <param name="DIC">Parametr, dle kterého se jedná</param>
        /// <returns>Pokud existuje/nalezne se odpovídající BU, jeho ixs hodnota se vrací</returns>
        public GString NajdiEsuDleIcoDicBU(GString ICO, GString DIC, GString bu_ci, GString sk_ci, bool aktivita, out GInt16 pocetSubjektu) {
            return m_oAppLogic.NajdiEsuDleIcoDicBU(ICO, DIC, bu_ci, sk_ci, aktivita, out pocetSubjektu);
        }

        /// <summary>
        /// Metoda pro nalezení EDIČNÍHO SUBJEKTU ZDLE idDS
        /// </summary>
        /// <param name="idDs">parametr dle kterého se jedná</param>
        /// <param name="esuTxt">Název příslušného subjektu</param>
        public GString NajdiEsuDleIdDs(GString idDs, out GString esuTxt) {
            return m_oAppLogic.NajdiEsuDleIdDs(idDs, out esuTxt);
        }

        /// <summary>
        /// metoda pro vyhledání esu i z isds
        /// </summary>
        public GString NajdiEsuDleIdDs(GString idDs, GString idVnitrAdr, bool jeGex, out GString esuTxt, out bool nalezenaIZO) {
            return m_oAppLogic.NajdiEsuDleIdDs(idDs, idVnitrAdr, jeGex, out esuTxt, out nalezenaIZO);
        }

        /// <summary>
        /// Metoda zjišťující existenci ZAST. OS. na základě ixsEsu, prijmeni, jmeno
        /// </summary>
        /// <returns>True pokud ZO existuje</returns>
        public bool NajdiZoDlePrijmeni(GString ixsEsu, GString prijmeni, GString jmeno, out GInt16 porZast, out GString licZast) {
            return m_oAppLogic.NajdiZoDlePrijmeni(ixsEsu, prijmeni, jmeno, out porZast, out licZast);
        }

        /// <summary>
        /// Metoda dohledává esu na základě idgex
        /// </summary>
        public GString NajdiEsuDleIdGex(GString idGex, out GString esuTxt) {
            return m_oAppLogic.NajdiEsuDleIdGex(idGex, out esuTxt);
        }

        /// <summary>
        /// Metoda dohledává zastupovanou osobu na ugorgu na základě id_vntrár
        /// </summary>
        public GString NajdiZoDleIdVnitrAdr(GString ixsEsu, GString idVnitrAdr, ref GString lic, ref GInt16 porZast, ref GString zastTxt) {
            return m_oAppLogic.NajdiZoDleIdVnitrAdr(ixsEsu, idVnitrAdr, ref lic, ref porZast, ref zastTxt);
        }

        /// <summary>
        /// Metoda zapisující novou obalkovou adresu
        /// </summary>
        /// <param name="ixsEsu">Vstupní proměnná</param>
        /// <param name="st0">Název</param>
        /// <param name="st1">Ulice</param>
        /// <param name="st2">ZBYT</param>
        /// <param name="st3">PČO</param>
        /// <param name="st4">ČPI</param>
        /// <param name="st5">Mesto</param>
        /// <param name="st6">psc</param>
        /// <param name="st7">Doplňující údaje</param>
        [Obsolete("použijte přetížení s Ixp a duvodUcel, kvůli GDPR")]
        public void OpravObalkovouAdresu(GString ixsEsu, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7) {
            // This overload takes no ixp or duvodUcel, so the two nulls fill the arguments that
            // the newer overload expects.
            m_oAppLogic.OpravObalkovouAdresu(ixsEsu, GString.Null, GString.Null, st0, st1, st2, st3, st4, st5, st6, st7);
        }


        /// <summary>
        /// Provede test genunosti Bic
        /// </summary>
        /// <param name="ixsEsu">ixs_esu</param>
        /// <param name="typBan">typ banky</param>
        /// <param name="bic">swift-code banky</param>
        /// <param name="errTxt">Pokud byl přidán záznam do sbh vraci true. Jinak false + errorText</param>
        /// <returns>True pokud se el do SBH přidal. Jinak false</returns>
        [Obsolete("používejte nové přetížení s parametrem stát volající novou SPG ")]
        public Int32 BucTestBic(GString ixsEsu, GInt16 typBan, GString bic, out string errTxt) {
            return m_oAppLogic.BucTestBic(ixsEsu, typBan, bic, out errTxt);
        }

        /// <summary>
        /// Provede test genunosti Bic
        /// </summary>
        /// <param name="ixsEsu">ixs_esu</param>
        /// <param name="typBan">typ banky</param>
        /// <param name="bic">swift-code banky</param>
        /// <param name="stat">Stát ze kterého se bic testuje (if null or 0 then local)</param>
        /// <param name="errTxt">Pokud byl přidán záznam do sbh vraci true. Jinak false + errorText</param>
        /// <returns>True pokud se el do SBH přidal. Jinak false</returns>
        public Int32 BucTestBic(GString ixsEsu, GInt16 typBan, GString bic, GInt16 stat, out string errTxt) {
            return m_oAppLogic.BucTestBic(ixsEsu, typBan, bic, stat, out errTxt);
        }

        /// <summary>
        /// Metoda zjišťující existenci EDIČNÍHO SUBJEKTU a případně i ZO na základě danných parametrů
        /// </summary>
        /// <param name="idDs">ID datové schránky</param>
        /// <param name="idVnitrAdr">ID vnitřní adresy</param>
        /// <param name="ixsEsu">Existující EDIČNÍ SUBJEKT </param>
        /// <param name="licZast">Přiřazená ZASTUPOVANÁ OSOBA</param>
        /// <param name="porZast">Pořadové číslo přiřazené ZASTUPOVANÉ OSOBY</param>
        /// <param name="esuTxt">Název edičního subjektu</param>
        /// <param name="zastTxt">Název zastupované osoby</param>
        /// <param name="jeGex">GEX?</param>
        public void GetEsuZoIsds(GString idDs, bool jeGex, GString idVnitrAdr, GString textUtvar, out GString ixsEsu, out GString esuTxt, out GString licZast, out GInt16 porZast, out GString zastTxt) {
            // Every out value except ixsEsu is set before the try, so a path that never looks up
            // or creates a represented person returns empty strings and a null porZast. ixsEsu is
            // assigned on every branch below.
            esuTxt = string.Empty;
            licZast = string.Empty;
            porZast = GInt16.Null;
            zastTxt = string.Empty;
            bool nalezenaIZO = false;


            try {
                if (!jeGex) {
                    // A whitespace-only inner address counts as missing here, so the lookup runs
                    // on idDs alone. nalezenaIZO then stays false, because only the overload with
                    // idVnitrAdr sets it.
                    if (idVnitrAdr.IsNullOrEmpty || idVnitrAdr.Trimmed == "") {
                        // This is the data box path without an inner address. The ESU is looked up
                        // by idDs only.
                        ixsEsu = NajdiEsuDleIdDs(idDs, out esuTxt);
                        Log.Debug("GetEsuZoIsds:GetEsuZoIsds 23800375 idDs:{0}, esuTxt: {1}", idDs, esuTxt);

                    } else {
                        // This overload also reports in nalezenaIZO whether the inner address
                        // itself was matched. That flag decides below whether a represented person
                        // is looked up or created.
                        ixsEsu = NajdiEsuDleIdDs(idDs, idVnitrAdr, jeGex, out esuTxt, out nalezenaIZO);
                    }
                } else {
                    if (idVnitrAdr.IsNullOrEmpty || idVnitrAdr.Trimmed == "") {

                        // When jeGex is set, idDs holds the GEX identifier, so the lookup uses
                        // NajdiEsuDleIdGex instead of the data box lookup.
                        ixsEsu = NajdiEsuDleIdGex(idDs, out esuTxt);
                        Log.Debug("GetEsuZoIsds:GetEsuZoIsds 23800376 idDs:{0}, esuTxt: {1}, ixsEsu: {2}", idDs, esuTxt, ixsEsu);

                    } else { // dohledani podle id_vnitr_adr
                        ixsEsu = NajdiEsuDleIdDs(idDs, idVnitrAdr, jeGex, out esuTxt, out nalezenaIZO);
                        Log.Debug("GetEsuZoIsds:GetEsuZoIsds 23800377 idDs:{0}, esuTxt: {1}, ixsEsu: {2}", idDs, esuTxt, ixsEsu);
                    }
                }
                // If nothing was found, a new ESU is created from the data box. A represented
                // person is added only when creation returned a key and an inner address was
                // supplied.
                if (ixsEsu.IsNullOrEmpty) {
                    ixsEsu = ZalozEsuDleDS(idDs, jeGex);
                    if (!ixsEsu.IsNullOrEmpty && !idVnitrAdr.IsNullOrEmpty) {
                        ZalozZONaEsuDleDS(ixsEsu.Value, idVnitrAdr.Value, textUtvar.Value, out porZast, out licZast, out zastTxt);
                    }
                } else if (!ixsEsu.IsNullOrEmpty && nalezenaIZO) {
                    NajdiZoDleIdVnitrAdr(ixsEsu, idVnitrAdr, ref licZast, ref porZast, ref zastTxt);
                } else if (!idVnitrAdr.IsNullOrEmpty) {
                    ZalozZONaEsuDleDS(ixsEsu.Value, idVnitrAdr.Value, textUtvar.Value, out porZast, out licZast, out zastTxt);
                }
                // esuTxt is reloaded from the final ESU. The name returned by the lookup is
                // replaced, and a newly created ESU also gets its name here.
                if (!ixsEsu.IsNullOrEmpty) {
                    esuTxt = GetEsuTxt(ixsEsu);
                }
            }
            catch (GException) {
                throw;
            }
            catch (Exception e) {
                throw new GException(23400072, 23420024, e);
            }
        }


        /// <summary>
        /// Metoda zjišťující existenci EDIČNÍHO SUBJEKTU
        /// </summary>
        /// <param name="idDs">ID datové schránky</param>
        /// <param name="esuTxt">Název edičního subjektu</param>
        /// <param name="ixsEsu">Existující EDIČNÍ SUBJEKT </param>
        public void GetEsueDesk(GString idDs, out GString ixsEsu, out GString esuTxt) {
            // The log line below shares its text and code with the matching lookup in
            // GetEsuZoIsds, so log entries do not show which method wrote them.
            esuTxt = string.Empty;
            try {
                ixsEsu = NajdiEsuDleIdDs(idDs, out esuTxt);
                Log.Debug("GetEsuZoIsds:GetEsuZoIsds 23800375 idDs:{0}, esuTxt: {1}", idDs, esuTxt);
                // When the data box is unknown, an ESU is written through GEsuPsr from idDs.
                // esuTxt is filled only if that write returned a key. Otherwise it stays empty.
                if (ixsEsu.IsNullOrEmpty) {
                    GEsuPsr oForm = new GEsuPsr(UserProcess);
                    ixsEsu = oForm.WriteDetailEsuDleIdUri(null, idDs);
                    if (!ixsEsu.IsNullOrEmpty) {
                        esuTxt = GetEsuTxt(ixsEsu);
                    }
                }
            } catch (GException) {
                throw;
            } catch (Exception exception) {
                throw new GException(31922005, 31920005, exception);
            }
        }

        /// <summary>
        /// Najde nebo založí datarow s adresou v GINS
        /// </summary>
        /// <returns>ixs_esu</returns>
        public GString NajdiNeboZalozAdresu(GString ixp, GString ixsEsuTrvala, Interface.DetailEsuDataSet.DetailEsuRow esuAdresa) {
            // The ecosystem of the permanent ESU is read first, because the search below limits
            // candidates to records whose parent is that ecosystem.
            GString ixsEko = GetIxsEko(ixsEsuTrvala);
            GString novyIxsEsu = new GString("", true);

            List<GFilter<ColGinsesu>> GFCol = new List<GFilter<ColGinsesu>>(0);
            // This loads the permanent ESU into this object. The Nazev used in the first filter is
            // therefore the permanent ESU's name, not the name in esuAdresa.
            ReadGinsesuDetail(ixsEsuTrvala);
            // The address fields loaded from the permanent ESU are cleared. NaplnEsuZDataRow later
            // refills most of them from the row, but it never sets the UIR codes or the PO box, so
            // a new record keeps these empty values for those fields.
            m_sPsc = new GString(12, true);
            m_sObec = new GString(48, true);
            m_sCastObce = new GString(48, true);
            m_sUlice = new GString(48, true);
            m_sCisloOrientacni = new GString(10, true);
            m_sCisloPopisne = new GString(8, true);
            m_sKodUirAdr = new GString(10, true);
            m_sKodUirAdrDoruc = new GString(10, true);
            m_sPoBox = new GString(8, true);
            // These values are written into the caller's row. NaplnEsuZDataRow does not copy them,
            // so the stored link to the permanent ESU comes from EditaceVazbyAdresy.
            esuAdresa.ixs_eko = ixsEsuTrvala;
            esuAdresa.ixs_nad = ixsEsuTrvala;
            IxsEsu = new GString("0000SE00000M");

            //AUDIToR VALIDACE vstupů
            if (esuAdresa == null) {
                throw new GNullReferenceException(23400086);
            }
            if (esuAdresa.typ_adr.IsNull) {
                throw new GNullReferenceException(23400087);
            }
            //AUDIToR END VALIDACE vstupů

            GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.Nazev, OperatorEnum.Contains, Nazev));
            // Candidates must have a name containing the permanent ESU's name, a parent equal to
            // its ecosystem, and an ecosystem other than the permanent ESU itself.
            GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.IxsEko, OperatorEnum.NotEquals, ixsEsuTrvala));
            GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.IxsNad, OperatorEnum.Equals, ixsEko));
            // Each optional filter is added only when the row has a value. An empty street, town,
            // number, type or data box id does not narrow the search.
            if (!esuAdresa.ulice.IsNullOrEmpty) {
                GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.Ulice, OperatorEnum.Contains, esuAdresa.ulice));
            }
            if (!esuAdresa.obec.IsNullOrEmpty) {
                GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.Mesto, OperatorEnum.Contains, esuAdresa.obec));
            }
            if (!esuAdresa.cor.IsNullOrEmpty) {
                GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.Cor, OperatorEnum.Contains, esuAdresa.cor));
            }
            if (!esuAdresa.cpop.IsNullOrEmpty) {
                GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.Cpop, OperatorEnum.Contains, esuAdresa.cpop));
            }
            if (!esuAdresa.typ_esu.IsNull) {
                GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.Typ_esu, OperatorEnum.Equals, esuAdresa.typ_esu));
            }
            if (!esuAdresa.id_ds.IsNullOrEmpty) {  // pokud mám dle čeho hledat   
                GFCol.Add(new GFilter<ColGinsesu>(ColGinsesu.IdDs, OperatorEnum.Contains, esuAdresa.id_ds));
            }
            // The search runs with the accumulated filters. Only the first row of the result is
            // used.
            var nalezene = m_oAppLogic.SeznamExternichSubjektu(false, ixp, "", false, FavouriteCriteria.NotFavourite, GFCol.ToArray()).SeznamExternichSubjektu;
            // Any match is reused. When several records match, the order of the result list
            // decides which key is returned. On this path the object keeps the permanent detail
            // with its address fields cleared.
            if (nalezene.Rows.Count > 0) {
                return nalezene[0].ixs_esu;
            } else {
                // There is no match, so the row is copied into the fields, written as a new
                // record, and reloaded. The DatZmena passed to EditaceVazbyAdresy is read after
                // this reload.
                NaplnEsuZDataRow(esuAdresa);
                novyIxsEsu = WriteGinsesuDetail();
                ReadGinsesuDetail(novyIxsEsu);
                // This links the new address to the permanent ESU.
                EditaceVazbyAdresy(novyIxsEsu, ixsEsuTrvala, true, DatZmena);
            }
            return novyIxsEsu;
        }

        /// <summary>
        /// Copies an address row into the detail fields. Every empty or null field becomes a fresh
        /// empty string, so no value from the detail loaded before survives. The name is copied as
        /// is. typ_adr must not be null; the caller checks it first.
        /// </summary>
        private void NaplnEsuZDataRow(Interface.DetailEsuDataSet.DetailEsuRow row) {
            m_sNazev = row.nazev;
            m_nTypAdr = new GInt16(row.typ_adr);
            if (!row.ulice.IsNullOrEmpty) {
                m_sUlice = row.ulice;
            } else {
                m_sUlice = new GString("", true);
            }
            if (!row.cast_obce.IsNullOrEmpty) {
                m_sCastObce = row.cast_obce;
            } else {
                m_sCastObce = new GString("", true);
            }
            if (!row.cor.IsNullOrEmpty) {
                m_sCisloOrientacni = row.cor;
            } else {
                m_sCisloOrientacni = new GString("", true);
            }
            if (!row.cpop.IsNullOrEmpty) {
                m_sCisloPopisne = row.cpop;
            } else {
                m_sCisloPopisne = new GString("", true);
            }
            if (!row.obec.IsNullOrEmpty) {
                m_sObec = row.obec;
            } else {
                m_sObec = new GString("", true);
            }
            if (!row.psc.IsNullOrEmpty) {
                m_sPsc = row.psc;
            } else {
                m_sPsc = new GString("", true);
            }
            if (!row.tel.IsNullOrEmpty) {
                m_sTelefon = row.tel;
            } else {
                m_sTelefon = new GString("", true);
            }
            if (!row.fax.IsNullOrEmpty) {
                m_sFax = row.fax;
            } else {
                m_sFax = new GString("", true);
            }
            if (!row.mail.IsNullOrEmpty) {
                m_sEMail = row.mail;
            } else {
                m_sEMail = new GString("", true);
            }
            // The envelope address lines St0 to St7 are always cleared, whatever the row contains.
            m_sSt0 = new GString("", true);
            m_sSt1 = new GString("", true);
            m_sSt2 = new GString("", true);
            m_sSt3 = new GString("", true);
            m_sSt4 = new GString("", true);
            m_sSt5 = new GString("", true);
            m_sSt6 = new GString("", true);
            m_sSt7 = new GString("", true);
        }

        /// <summary>
        /// Nacte partner uct
        /// </summary>
        public GString GetPartnerUct(GString ixsEsu) {
            return m_oAppLogic.GetPartnerUct(ixsEsu);
        }

        /// <summary>
        /// Metoda načítající IDextID
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec ES</param>
        /// <returns>Řetězec idext</returns>
        public GString GetIdExt(GString ixsEsu) {
            return m_oAppLogic.GetIdExt(ixsEsu);
        }

        /// <summary>
        /// Metoda načítající Nazev ES
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec ES</param>
        /// <returns>Řetězec obsahující název ES</returns>
        public GString GetEsuTxt(GString ixsEsu) {
            return m_oAppLogic.GetEsuTxt(ixsEsu);
        }


        /// <summary>
        /// Metoda načitající ICO ES
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec ES</param>
        /// <returns>Řetězec obsahující ICO ES</returns>
        public GString GetIco(GString ixsEsu) {
            return m_oAppLogic.GetIco(ixsEsu);
        }


        /// <summary>
        /// Metoda pro načtení ixs Ekosystému
        /// </summary>
        /// <returns>ixs rodiče</returns>
        public GString GetIxsEko(GString ixsEsu) {
            return m_oAppLogic.GetIxsEko(ixsEsu);
        }

        /// <summary>
        /// Metoda pro načtení ixs Předchůdce
        /// </summary>
        /// <returns>ixs rodiče</returns>
        public GString GetIxsPrev(GString ixsEsu) {
            return m_oAppLogic.GetIxsPrev(ixsEsu);
        }

        /// <summary>
        /// Metoda načítající STAT adresy
        /// </summary>
        /// <param name="ixsEsu">ixs_esu</param>
        /// <returns>Řetězec obsahující kod státu</returns>
        public GInt16 GetStat(GString ixsEsu) {
            return m_oAppLogic.GetStat(ixsEsu);
        }

        /// <summary>
        /// Metoda pro načtení Aktivity z dané ES
        /// </summary>
        public GInt16 GetAktivita(GString ixsEsu) {
            return m_oAppLogic.GetAktivita(ixsEsu);
        }

        /// <summary>
        /// Metoda načitající Rodné číslo
        /// </summary>
        /// <param name="ixsEsu">Identifikační řetězec ES</param>
        /// <returns>Řetězec obsahující RC</returns>
        public GString GetRc(GString ixsEsu) {
            return m_oAppLogic.GetRc(ixsEsu);
        }

        /// <summary>
        /// Metoda pro získání textu hodnoty URI z číselníků
        /// </summary>
        /// <param name="urPri">URI položka, kterou chceme převést na text</param>
        /// <returns>Text URI hodnoty</returns>
        public GString GetUrPriTxt(GInt16 urPri) {
            return m_oAppLogic.GetUrPriTxt(urPri);
        }

        /// <summary>
        /// Metoda vracejicí URL pro otevření konkrétní adresy v mapy.cz
        /// </summary>
        /// <returns>URL pro Mapy.cz</returns>
        public static string AdresaUrlProMapyCz(GString ulice, GString cisloPopisne, GString cisloOrientacni,
            GString castObce, GString obec) {
            // Builds "place number, town" and passes it to the search query. For example, street
            // Dlouhá, number 12, orientation number 3, town Praha gives "Dlouhá 12/3, Praha".
            // Escaped, that becomes Dlouh%C3%A1%2012%2F3%2C%20Praha.
            var target = new System.Text.StringBuilder();

            // The first place part present is used: street, then part of town, then town. With no
            // street and no part of town, the town appears twice, as in "Praha 12, Praha".
            if (!ulice.IsNullOrEmpty) {
                target.Append(ulice.BaseValueTrimmed);
            } else if (!castObce.IsNullOrEmpty) {
                target.Append(castObce.BaseValueTrimmed);
            } else if (!obec.IsNullOrEmpty) {
                target.Append(obec.BaseValueTrimmed);
            }

            // The space is always appended. With every argument empty, the query is a single
            // escaped space, %20.
            target.Append(" ");

            // The house number and orientation number are joined with "/" only when both are
            // present. Otherwise the one that is present is used alone.
            if (!cisloPopisne.IsNullOrEmpty && !cisloOrientacni.IsNullOrEmpty) {
                target.AppendFormat("{0}/{1}", cisloPopisne.BaseValueTrimmed, cisloOrientacni.BaseValueTrimmed);
            } else if (!cisloPopisne.IsNullOrEmpty) {
                target.Append(cisloPopisne.BaseValueTrimmed);
            } else if (!cisloOrientacni.IsNullOrEmpty) {
                target.Append(cisloOrientacni.BaseValueTrimmed);
            }

            if (!obec.IsNullOrEmpty) {
                target.AppendFormat(", {0}", obec.BaseValueTrimmed);
            }

            // EscapeDataString percent-encodes spaces, "/", "," and non-ASCII letters as UTF-8.
            // The whole text is therefore a single query value.
            return string.Format("http://mapy.cz/?st=search&fr={0}", Uri.EscapeDataString(target.ToString()));
        }

        /// <summary>
        /// Zapise do historie, ze se zobrazil detail EsuDetailSearch.
        /// </summary>
        [Obsolete("použijte přetížení s IXP, Akt_znacka, Duvod, SeznamUdaju")]
        public void LogovaniZobrazeniDetailuEsu() {
            // This calls the four-argument overload directly, with every value null, including
            // seznamUdaju.
            LogovaniZobrazeniDetailuEsu(GString.Null, GString.Null, GString.Null, GString.Null);
        }

        /// <summary>
        /// Zapise do historie, ze se zobrazil detail EsuDetailSearch.
        /// </summary>
        /// <param name="ixp">Ixp</param>
        /// <param name="aktZnacka">Akt_znacka</param>
        /// <param name="duvodUcel">Duvod</param>
        [Obsolete("použijte přetížení s SeznamUdaju")]
        public void LogovaniZobrazeniDetailuEsu(GString ixp, GString aktZnacka, GString duvodUcel) {
            // The object must be initialised, because the history entry uses the loaded IxsEsu,
            // IxsPrev, IxsEko, Aktivita and UrPri.
            if (!m_bInitialised) {
                throw new GEsuClientException(23400088, 23420001);
            }
            GGinhesu oForm = new GGinhesu(UserProcess);
            // The entry is written with change code 410, the same code the newer overload uses.
            // The only differences between the two overloads are the thrown error code and
            // seznamUdaju.
            oForm.PridejZmenuDoHistorie(IxsEsu, new GInt16(410), new GInt16(0), SessionInfo.TypAg, UrPri, new GInt16(0), IxsPrev, IxsEko, Aktivita, ixp, aktZnacka, duvodUcel, GString.Null);
        }


        /// <summary>
        /// Zapise do historie, ze se zobrazil detail EsuDetailSearch.
        /// </summary>
        /// <param name="ixp">Ixp</param>
        /// <param name="aktZnacka">Akt_znacka</param>
        /// <param name="duvodUcel">Duvod</param>
        /// <param name="seznamUdaju">seznam</param>
        public void LogovaniZobrazeniDetailuEsu(GString ixp, GString aktZnacka, GString duvodUcel, GString seznamUdaju) {
            if (!m_bInitialised) {
                throw new GEsuClientException(26200002, 23420001);
            }
            GGinhesu oForm = new GGinhesu(UserProcess);
            oForm.PridejZmenuDoHistorie(IxsEsu, new GInt16(410), new GInt16(0), SessionInfo.TypAg, UrPri, new GInt16(0), IxsPrev, IxsEko, Aktivita, ixp, aktZnacka, duvodUcel, seznamUdaju);
        }

        /// <summary>
        /// Zapíše do historie, že proběhlo ověření v SZR.
        /// </summary>
        [Obsolete("použijte přetížení s IXP, Akt_znacka, Duvod")]
        public void LogovaniOvereniEsuVSzr() {
            LogovaniOvereniEsuVSzr(GString.Null, GString.Null, GString.Null);
        }


        /// <summary>
        /// Zapíše do historie, že proběhlo ověření v SZR.
        /// </summary>
        /// <param name="ixp">Ixp</param>
        /// <param name="aktZnacka">Akt_znacka</param>
        /// <param name="duvodUcel">Duvod</param>
        public void LogovaniOvereniEsuVSzr(GString ixp, GString aktZnacka, GString duvodUcel) {
            if (!m_bInitialised) {
                throw new GEsuClientException(23400080, 23420001);
            }
            GGinhesu oForm = new GGinhesu(UserProcess);
            // This is the same history call as the detail view, but with change code 510 and no
            // seznamUdaju.
            oForm.PridejZmenuDoHistorie(IxsEsu, new GInt16(510), new GInt16(0), SessionInfo.TypAg, UrPri, new GInt16(0), IxsPrev, IxsEko, Aktivita, ixp, aktZnacka, duvodUcel, GString.Null);
        }

        /// <summary>
        /// hodnota_ginis
        /// </summary>
        /// <param name="logPorCislo">Pořadové číslo logu SZR</param>
        /// <param name="idReg">ID registru = ID typu rob nebo ros nebo iszr</param>
        /// <param name="polozka">ID položky ROB nebo IXS ROS nebo matice z ISZR</param>
        /// <param name="polozkaTxt">Nazev polozky v programu</param>
        /// <param name="hodnota_ginis">hodnota_ginis</param>
        /// <param name="rozdil">Priznak, ze je hodnota ve SZR rozdila od hodnoty v GINS nebo ne</param>
        /// <returns>True pokud podařilo se záznam přidat do tmp tabulky</returns>
        public Boolean ExtRegZapisHodnotuGinis(GInt32 logPorCislo, GInt16 idReg, GString polozka, GString polozkaTxt, GString hodnota_ginis, GInt16 rozdil) {
            // The sixth argument selects what is stored for the item. It is 0 here for the GINS
            // value, 1 for the register value, and 2 for the takeover flag. The last argument
            // carries rozdil or prevzit.
            return m_oAppLogic.ExtRegZapisVysledekOvereni(logPorCislo, idReg, polozka, polozkaTxt, hodnota_ginis, new GInt16(0), rozdil);
        }

        /// <summary>
        /// Metoda zapíše výsledek ověření do tabulky GINEXJK
        /// </summary>
        /// <param name="logPorCislo">Pořadové číslo logu SZR</param>
        /// <param name="idReg">ID registru = ID typu rob nebo ros nebo iszr</param>
        /// <param name="polozka">ID položky ROB nebo IXS ROS nebo matice z ISZR</param>
        /// <param name="hodnota_reg">hodnota_reg</param>
        /// <param name="rozdil">Priznak, ze je hodnota ve SZR rozdila od hodnoty v GINS nebo ne</param>
        /// <returns>True pokud podařilo se záznam přidat do tmp tabulky</returns>
        public Boolean ExtRegZapisVysledekOvereni(GInt32 logPorCislo, GInt16 idReg, GString polozka, GString hodnota_reg, GInt16 rozdil) {
            // The item caption is derived from the database column name in polozka. The other
            // overload takes the caption from the caller.
            GString polozkaTxt = new GString(IDetGinsesu.DejNazevDBSloupceTxt(polozka.ToString()));
            return m_oAppLogic.ExtRegZapisVysledekOvereni(logPorCislo, idReg, polozka, polozkaTxt, hodnota_reg, new GInt16(1), rozdil);
        }

        /// <summary>
        /// Metoda zapíše výsledek ověření do tabulky GINEXJK
        /// </summary>
        /// <param name="logPorCislo">Pořadové číslo logu SZR</param>
        /// <param name="idReg">ID registru = ID typu rob nebo ros nebo iszr</param>
        /// <param name="polozka">ID položky ROB nebo IXS ROS nebo matice z ISZR</param>
        /// <param name="polozkaTxt">Nazev polozky v programu</param>
        /// <param name="hodnota_reg">hodnota_reg</param>
        /// <param name="rozdil">Priznak, ze je hodnota ve SZR rozdila od hodnoty v GINS nebo ne</param>
        /// <returns>True pokud podařilo se záznam přidat do tmp tabulky</returns>
        public Boolean ExtRegZapisVysledekOvereni(GInt32 logPorCislo, GInt16 idReg, GString polozka, GString polozkaTxt, GString hodnota_reg, GInt16 rozdil) {
            return m_oAppLogic.ExtRegZapisVysledekOvereni(logPorCislo, idReg, polozka, polozkaTxt, hodnota_reg, new GInt16(1), rozdil);
        }

        /// <summary>
        /// Metoda, která zapíše výsledek ověření do tabulky GINEXJK
        /// </summary>
        /// <param name="logPorCislo">Pořadové číslo logu SZR</param>
        /// <param name="idReg">ID registru = ID typu rob nebo ros nebo iszr</param>
        /// <param name="polozka">ID položky ROB nebo IXS ROS nebo matice z ISZR</param>
        /// <param name="polozkaTxt">Nazev polozky v programu</param>
        /// <param name="hodnota_reg">hodnota_reg</param>
        /// <param name="prevzit">Zdaze se jedna o prevzetí při kolize. 1/0</param>
        /// <returns>Jestli se to podařilo</returns>
        public Boolean ExtRegZapisZdaPrevzitData(GInt32 logPorCislo, GInt16 idReg, GString polozka, GString polozkaTxt, GString hodnota_reg, GInt16 prevzit) {
            // Here prevzit goes in the slot that holds rozdil in the other ExtReg writes, marked
            // by selector 2.
            return m_oAppLogic.ExtRegZapisVysledekOvereni(logPorCislo, idReg, polozka, polozkaTxt, hodnota_reg, new GInt16(2), prevzit);
        }

        /// <summary>
        /// Smaže tmp tabulku pro logovani logpioru
        /// </summary>
        /// <param name="logPorCislo">Log por číslo</param>
        /// <param name="idReg">ID Reg</param>
        public Boolean ExtRegSmazTmpTab(GInt32 logPorCislo, GInt16 idReg) {
            return m_oAppLogic.ExtRegSmazTmpTab(logPorCislo, idReg);
        }

        /// <summary>
        /// hodnota_ginis
        /// </summary>
        /// <param name="logPorCislo">Pořadové číslo logu SZR</param>
        /// <param name="idReg">ID registru = ID typu rob nebo ros nebo iszr</param>
        /// <param name="polozka">ID položky ROB nebo IXS ROS nebo matice z ISZR</param>
        /// <returns>True pokud podařilo se záznam přidat do tmp tabulky</returns>
        public GString ExtRegNactiHodnotuPolozky(GInt32 logPorCislo, GInt16 idReg, GString polozka) {
            return m_oAppLogic.ExtRegNactiHodnotuPolozky(logPorCislo, idReg, polozka);
        }

        /// <summary>
        /// hodnota_ginis
        /// </summary>
        /// <param name="logPorCislo">Pořadové číslo logu SZR</param>
        /// <param name="idReg">ID registru = ID typu rob nebo ros nebo iszr</param>
        /// <param name="polozka">ID položky ROB nebo IXS ROS nebo matice z ISZR</param>
        /// <returns>True pokud podařilo se záznam přidat do tmp tabulky</returns>
        public GString ExtRegNactiHodnotuPolozkyReg(GInt32 logPorCislo, GInt16 idReg, GString polozka) {
            return m_oAppLogic.ExtRegNactiHodnotuPolozkyReg(logPorCislo, idReg, polozka);
        }

        /// <summary>
        /// "hodnota_ginis"
        /// </summary>
        /// <param name="logPorCislo">logPorCislo</param>
        /// <param name="idReg">idReg</param>
        /// <param name="polozka">polozka</param>
        /// <param name="hodnota">hodnota</param>
        /// <returns>True pokud podařilo se záznam přidat do tmp tabulky</returns>
        public Boolean ExtRegNactiPriznakPrevzit(GInt32 logPorCislo, GInt16 idReg, GString polozka, out GString hodnota) {
            return m_oAppLogic.ExtRegNactiPriznakPrevzit(logPorCislo, idReg, polozka, out hodnota);
        }

        /// <summary>
        /// Metoda opravující mail
        /// </summary>
        /// <param name="mail">novy mail</param>
        public void OpravMail(GString mail) {
            if (!m_bInitialised) {
                throw new GEsuClientException(23400079, 23420001);
            }
            // A null, blank or whitespace-only mail is set only through the app logic, keyed by
            // IxsEsu. An existing mail is replaced in the detail, and the whole detail is written
            // back.
            if (EMail == null || EMail.IsNull || EMail.Trim() == "") {
                m_oAppLogic.OpravMail(IxsEsu, mail);
            } else {
                EMail = mail;
                WriteGinsesuDetail();
            }
            // The detail is reloaded only when AutomatickeNacteniDetailu is set. Otherwise, after
            // the app-logic path, the EMail property still holds the old value.
            if (AutomatickeNacteniDetailu) {
                ReadGinsesuDetail(IxsEsu);
            }
        }

        /// <summary>
        /// Metoda pro ziskani textu do tooltipu pro dany ixsesu. Vaci "Doslo k aktualizaci tohoto BU. Doporucujeme obnovit detail."
        /// </summary>
        /// <returns>"Doslo k aktualizaci tohoto BU. Doporucujeme obnovit detail.", pokud byl ESU ve skupine GESU_AKTUAL.</returns>
        public string GetTooltipZmenenyEsu(GString ixsEsu) {
            return m_oAppLogic.GetTooltipZmenenyEsu(ixsEsu);
        }

        /// <summary>
        /// Metoda pro prirazeni textu do tooltipu pro dany ixsesu. Vaci "Doslo k aktualizaci tohoto BU. Doporucujeme obnovit detail."
        /// </summary>
        public string TooltipZmenenyEsu(GString ixsEsu) {
            return m_oAppLogic.TooltipZmenenyEsu(ixsEsu);
        }

        /// <summary>
        /// Metoda pro ziskani textu do tooltipu kvuli zastaveni zpracování údajů 
        /// </summary>
        public string GetTooltipEsuZastavenoZpracovaniUdaju(GString ixsEsu) {
            // ixsEsu is not used here. Every ESU gets the same resource text.
            return GResources.GetResourceText(23420035);

        }
        #endregion
    }
}
