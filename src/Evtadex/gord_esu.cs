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
    /// Aplikacni logika nad tabulkou EKOSUCI 
    /// </summary> 
    public class GEkosuci : GAppLogicClient
    {
        private IGEkosuci m_oAppLogic;
        private DetailCizihoUctuDataSet m_oDetailDataSet = new DetailCizihoUctuDataSet();

        /// <summary> 
        /// Inicializuje instanci tridy 
        /// </summary> 
        /// <param name="userProcess">Zprostredkovava komunikaci s aplikacnim serverem</param> 
        public GEkosuci(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEkosuci)UserProcess.CreateObject(typeof(IGEkosuci));
            SetDefaults();
        }

        /// <summary> 
        /// Nastaví defaultní hodnoty 
        /// </summary> 
        public void SetDefaults()
        {
            m_oDetailDataSet.DetailCizihoUctu.Rows.Clear();
            m_oDetailDataSet.DetailCizihoUctu.AddDetailCizihoUctuRow(m_oDetailDataSet.DetailCizihoUctu.NewDetailCizihoUctuRow());
            Detail.aktivita = 100;
            Detail.mena = 0;
        }

        /// <summary> 
        /// Vraci dataset aktualni polozky 
        /// </summary> 
        public DetailCizihoUctuDataSet.DetailCizihoUctuRow Detail
        {
            get { return m_oDetailDataSet.DetailCizihoUctu[0]; }
        }

        public SeznamCizichUctuDataSet.SeznamCizichUctuDataTable SeznamCizichUctu(GString ixsEsu, params GFilter<ColEkosuci>[] filters)
        {
            return (this.m_oAppLogic.SeznamCizichUctu(ixsEsu, filters).SeznamCizichUctu);
        }


        public DetailCizihoUctuDataSet.DetailCizihoUctuRow NactiDetailCizihoUctu(GString ixsEsu, GString cisloUctu, GString smerovyKod)
        {
            return this.m_oAppLogic.NactiDetailCizihoUctu(ixsEsu, cisloUctu, smerovyKod, ref this.m_oDetailDataSet);
        }

        public void VytvorCiziUcet(GString ixsEsu, GString buCi, GString skCi, GString ixsEsuBan, GInt16 mena, int priz_fu = 0, GString ixp = null, GString duvodUcel = null, int stavIVBU = 0)
        {
            this.m_oAppLogic.VytvorCiziUcet(ixsEsu, buCi, skCi, ixsEsuBan, mena, priz_fu, ixp, duvodUcel, stavIVBU);
        }
        public void VytvorCiziUcet(GString ixsEsu, GString buCi, GString skCi, GString ixsEsuBan, GInt16 mena, GString nazevUctu, int priz_fu = 0, GString ixp = null, GString duvodUcel = null, int stavIVBU = 0)
        {
            this.m_oAppLogic.VytvorCiziUcet(ixsEsu, buCi, skCi, ixsEsuBan, mena, nazevUctu, priz_fu, ixp, duvodUcel, stavIVBU);
        }
        public void OpravCiziUcet(GString ixsEsu, GString cisloUctu, GString smerovyKod, GInt16 mena, GString ixsEsuBan, GInt16 aktivita, GString nazevUctu, int priz_fu = 0, GString ixp = null, GString duvodUcel = null, int stavIVBU = 0)
        {
            this.m_oAppLogic.OpravCiziUcet(ixsEsu, cisloUctu, smerovyKod, mena, ixsEsuBan, aktivita, nazevUctu, priz_fu, ixp, duvodUcel, stavIVBU);
        }

        public void NastavAktivituCizihoUctu(GString ixsEsu, GString buCi, GString skCi, GInt16 aktivita, GString ixp = null, GString duvodUcel = null)
        {
            if (ixsEsu == null || ixsEsu.IsNullOrEmpty || buCi == null || buCi.IsNull || skCi == null || skCi.IsNull)
            {
                throw new GArgumentNullException(23400018);
            }

            this.m_oAppLogic.NastavAktivituCizihoUctu(ixsEsu, buCi, skCi, aktivita, ixp, duvodUcel);
        }

        public GInt16 NactiAktivituCizihoUctu(GString ixsEsu, GString cisloUctu, GString smerovyKod)
        {
            return this.m_oAppLogic.NactiAktivituCizihoUctu(ixsEsu, cisloUctu, smerovyKod);
        }

        public GInt16 ZjistiStavIVBU(GString cisloUctu, GString smerovyKod)
        {
            return this.m_oAppLogic.ZjistiStavIVBU(cisloUctu, smerovyKod);
        }

        public GInt16 ZjistiPriznakSP()
        {
            return this.m_oAppLogic.ZjistiPriznakSP();
        }

        public GString[] KontrolaUctuNaIco(GString buCi, GString skCi)
        {
            return m_oAppLogic.KontrolaUctuNaIco(GString.Null, buCi, skCi);
        }

        public GString[] KontrolaUctuNaIco(GString icoEsu, GString buCi, GString skCi)
        {
            return m_oAppLogic.KontrolaUctuNaIco(icoEsu, buCi, skCi);
        }

        /// <summary>
        /// Zkontroluje účty v seznamu, zda jsou v registru plátců DPH. Pokud nejsou, přidá chybu na vstupní data
        /// </summary>
        /// <param name="dic">DIČ dle kterého budeme účty kontrolovat.</param>
        /// <param name="m_oSeznamCizichUctuTable">Seznam výpisů dle kterých se účty kontrolují</param>
        /// <returns>Vrací text chyby, která nastala při kontrole nebo prázdný string</returns>
        public string KontrolaRegistruPlatcuDph(GString dic, SeznamCizichUctuDataSet.SeznamCizichUctuDataTable m_oSeznamCizichUctuTable)
        {
            GEkosdic ekosdic = new GEkosdic(UserProcess);
            GEkosducDataSet.SeznamDataTable dicDataTable;
            GEkosduc ekosduc = new GEkosduc(UserProcess);
            GDecimal dicCz = ekosdic.GetDicCz(dic, true);
            string chyba = "";

            dicDataTable = ekosduc.Seznam(new GFilter<FilterEkosduc>(FilterEkosduc.DIC, dicCz));

            foreach (SeznamCizichUctuDataSet.SeznamCizichUctuRow row in m_oSeznamCizichUctuTable.Rows)
            {
                string buCi = (string)row.bu_ci.Trim() + "/" + (string)row.sk_ci.Trim();
                // Dle kódu, který je v appserveru
                row.reg_dph_ok = new GInt16((short)-1); // nebyla nalezena shoda v registru => bude se hledat chyba při kontrole
                // Jen pokud je v systému nějaký registr plátců a existoval, se kterým lze porovnat
                if (dicDataTable == null)
                {
                    continue;
                }
                GEkosducDataSet.SeznamRow registr = dicDataTable.FindBydic_czbu_txt((decimal)dicCz, buCi);
                if (registr != null)
                {
                    // je tam
                    row.reg_dph_ok = new GInt16((short)0);
                    if (registr.dat_zverejneni_od != null && !registr.dat_zverejneni_od.IsNull && registr.dat_zverejneni_od > DateTime.Now)
                    {
                        row.reg_dph_ok = new GInt16((short)-3);
                    }
                    if (registr.dat_zverejneni_do != null && !registr.dat_zverejneni_do.IsNull && registr.dat_zverejneni_do < DateTime.Now)
                    {
                        row.reg_dph_ok = new GInt16((short)-3);
                    }
                }
                else
                {
                    row.reg_dph_ok = new GInt16((short)-2); // v registru danný ucet neni
                }
                if (row.reg_dph_ok != 0)
                {
                    chyba = (string)((GString)chyba + ((GString)"Nesoulad registru plátců DPH s bankovním účtem: " + row.bu_ci + (GString)"/" + row.sk_ci + (GString)" zadaným na ESU\n\r"));
                }

            }
            return chyba;
        }
    }

    /// <summary> 
    /// Aplikacni logika nad tabulkou Smerove kody bank 
    /// </summary> 
    public class GSmeroveKodyBank : GAppLogicClient
    {
        private IGSmeroveKodyBank m_oAppLogic;
        public GSmeroveKodyBank(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGSmeroveKodyBank)userProcess.CreateObject(typeof(IGSmeroveKodyBank));
        }



        public System.Data.DataTable VratSmeroveKody(bool pobocky)
        {
            return m_oAppLogic.VratSmeroveKody(pobocky);
        }
    }

    #region Pokusy

    public class GEsuPsr : GAppLogicClient
    {
        private IGEsuPsr m_oAppLogic;
        public GEsuPsr(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEsuPsr)UserProcess.CreateObject(typeof(IGEsuPsr));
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

        public GServiceListResponse<GDohledaneSkSubjektyDto> DohledaniSkSubjektuPodleKriterii(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq)
        {
            return m_oAppLogic.DohledaniSkSubjektuPodleKriterii(rq);
        }

        public List<GDohledaneSkSubjektyDto> PorovnejDohledaneSubjekty(List<GDohledaneSkSubjektyDto> dohledaneSubjekty, DetailEsuDto esu)
        {
            return m_oAppLogic.PorovnejDohledaneSubjekty(dohledaneSubjekty, esu);
        }

        public GServiceActionResponse<GOvereniZdaMaUriAktivniSchrankuNaDorucovaniDto> OvereniZdaMaUriAktivniSchrankuNaDorucovani(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq)
        {
            return m_oAppLogic.OvereniZdaMaUriAktivniSchrankuNaDorucovani(rq);
        }


        /// <summary>
        /// Provolání ověření dle služby OverEDeskSchranku API ISDS.
        /// </summary>
        /// <param name="rq">DTO obsahující mimo jiné url na overEDeskSchranku.</param>
        /// <returns>Vrací vrací výsledek volání.</returns>
        public GServiceActionResponse<OverEDeskSchrankuOutputDto> OverEDeskSchranku(GServiceActionRequest<OverEDeskSchrankuInputDto> rq)
        {
            return m_oAppLogic.OverEDeskSchranku(rq);
        }
    }
    #endregion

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
            GString xmlEkonomickychSubjektu1Sql = new GString(@"http://wwwinfo.mfcr.cz/cgi-bin/ares/darv_res.cgi?ICO=" + ico.BaseValueTrimmed + "&odp=html&jazyk=cz&xml=true", true);
            //částečně převzato z ARESu
            string databaseParamValue = Configuration.GetDatabaseParameter("gin_ares1_url", "").Trim(); //pro jednu verzi appserveru
            if (databaseParamValue != "")
            {
                xmlEkonomickychSubjektu1Sql = new GString(databaseParamValue
                    .Replace("@(ico)", (string)ico), true);
            }
            string gin_ares_url = Configuration.GetDatabaseParameter("gin_ares_url", "").Trim(); // pro jinou verzi appserveru
            if (gin_ares_url.Trim() != "")
            {
                if (gin_ares_url.Trim().ToString().Right(1) != "/")
                {
                    gin_ares_url = gin_ares_url.Trim() + "/";
                }
                if (UserProcess.DebugMode) //pokud je debugmode tak jedeme z demo url
                {
                    xmlEkonomickychSubjektu1Sql = (GString)(gin_ares_url + "ekonomicke-subjekty-v-be/rest/ekonomicke-subjekty/") + ico;
                }
                else
                {
                    xmlEkonomickychSubjektu1Sql = (GString)(gin_ares_url + "ekonomicke-subjekty/res/") + ico;
                }
            }
            return xmlEkonomickychSubjektu1Sql;
        }
    }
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
            string result = "";
            string adresaPrIVBUIszrPripojenyHes = GResources.GetResourceText(23420034);
            int paramEsuPriIszr = KontrolaParam("gin_iszr_esuprf", "0");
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

    public class GGincpsu : GAppLogicClient
    {
        private IGGincpsu m_oAppLogic;
        public GGincpsu(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGGincpsu)UserProcess.CreateObject(typeof(IGGincpsu));
        }

        public GGincpsuDataSet.SeznamDataTable Seznam(params GFilter<FilterGincpsu>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }
    }
    public class GGinvoso : GAppLogicClient
    {
        private IGGinvoso m_oAppLogic;

        public GGinvoso(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGGinvoso)UserProcess.CreateObject(typeof(IGGinvoso));
        }

        public bool ExistujeVztah(GString ixsEsu1, GString ixsEsu2, GInt16 typVztahu)
        {
            return m_oAppLogic.ExistujeVztah(ixsEsu1, ixsEsu2, typVztahu);
        }

        public GGinvosoDataSet.SeznamDataTable Seznam(GString ixsEsu1, params GFilter<FilterGinvoso>[] filters)
        {
            return this.m_oAppLogic.Seznam(ixsEsu1, filters);
        }

        public void Uloz(GGinvosoDataSet.SeznamRow row)
        {
            this.m_oAppLogic.Uloz(row);
        }
    }

    /// <summary>
    /// Aplikacni logika nad tabulkou GINLHES 
    /// </summary>
    public class GGinlhes : GAppLogicClient
    {
        //------------------------------------------------------------------------------- 
        // inicializace instance 

        private IGGinlhes m_oAppLogic;


        /// <summary>
        /// konstruktor 
        /// </summary>
        /// <param name="userProcess"></param>
        public GGinlhes(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGGinlhes)UserProcess.CreateObject(typeof(IGGinlhes));
        }



        //-----------------------------------------------------------------------------------
        // nove pomocne metody 

        /// <summary>
        /// Zapise ucel hledani do logu 
        /// </summary>
        /// <param name="dotaz_1">dotaz SQL dle filtru, 1. cast</param>
        /// <param name="dotaz_2">dotaz SQL dle filtru, 2. cast</param>
        /// <param name="dotaz_3">dotaz SQL dle filtru, 3. cast</param>
        /// <param name="duvod_hes">ID duvodu hledani</param>
        /// <param name="duvod_txt"> text duvodu hledani</param>
        /// <param name="ixp">ixp, kteremu lze pripisat zapsany hes</param>
        /// <param name="akt_znacka">spisova znacka k hledani</param>
        /// <param name="duvod_uziv">text zadany uzivatelem pro rozliseni duvodu u ID 0 - JINÉ</param>
        public void Zapis(string dotaz_1, string dotaz_2, string dotaz_3, int duvod_hes, string duvod_txt, string ixp, string akt_znacka, string duvod_uziv)
        {
            if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_loghled", 0) != 0)
                m_oAppLogic.Zapis(dotaz_1, dotaz_2, dotaz_3, duvod_hes, duvod_txt, ixp, akt_znacka, duvod_uziv);


        }

        public GGinlhesDataSet.SeznamDataTable Seznam(params GFilter<FilterGinlhes>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }


        /// <summary>
        /// Zapise ucel hledani do logu nad ESU
        /// </summary>
        /// <param name="dotaz"> dotaz SQL posloupnost ID filtru a jejich hodnot</param>
        /// <param name="filters"> filtry k hledani ESU</param>
        /// <param name="duvodHE">ID duvodu hledani</param>
        /// <param name="duvod_txt"> text duvodu hledaní</param>
        /// <param name="ixp">ixp, kteremu lze pripisat zapsany hes</param>
        /// <param name="akt_znacka">spisova znacka k hledání</param>
        /// <param name="duvod_uziv">text zadany uzivatelem pro rozliseni duvodu u ID 0 - JINÉ</param>
        public void Zapis(string dotaz, GFilter<ColGinsesu>[] filters, DuvodHledaniEsu duvodHE, string duvod_txt, string ixp, string akt_znacka, string duvod_uziv)
        {
            string dotaz_1 = "";
            string dotaz_2 = "";
            string dotaz_3 = "";
            string dotaz_slozeny = "";
            int duvod_id = 0;
            dotaz_slozeny = dotaz;
            duvod_id = GetDuvodHledaniInt(duvodHE);

            //převezmeme hodnoty filtrů z datové struktury
            foreach (GFilter<ColGinsesu> filter in filters)
            {
                if (filter.OperatorValueList != null)
                {
                    if (filter.OperatorValueList.Length > 0)
                    {
                        foreach (GOperatorValue<IGDbType> var in filter.OperatorValueList)
                        {
                            dotaz_slozeny = dotaz_slozeny + " " + filter.FilterId.ToString();
                            if (var.Value.ToString().Length > 50)
                            {
                                dotaz_slozeny = dotaz_slozeny + ":" + var.Value.ToString().Substring(0, 50) + "... ";
                            }
                            else
                            {
                                dotaz_slozeny = dotaz_slozeny + ":" + var.Value.ToString();
                            }
                            dotaz_slozeny = dotaz_slozeny + ":" + Convert.ToString(var.Operator) + "; ";
                        }
                    }
                }
            }

            //rozdelmie před zápisem na části, jak jsou zděleny v DB
            dotaz_1 = (string)GString.Left(dotaz_slozeny, (ushort)254);
            dotaz_1 = (string)GString.Left(dotaz_slozeny, (ushort)254);
            if (dotaz_slozeny.Length >= 254)
            {
                dotaz_1 = (string)GString.Left(dotaz_1, (ushort)254);
                dotaz_2 = dotaz_slozeny.Substring(254, Math.Min(254, dotaz_slozeny.Length - 254));
            }
            if (dotaz_slozeny.Length >= (2 * 254))
            {
                dotaz_3 = dotaz_slozeny.Substring(2 * 254, dotaz_slozeny.Length - (2 * 254));
            }

            Zapis(dotaz_1, dotaz_2, dotaz_3, duvod_id, duvod_txt, ixp, akt_znacka, duvod_uziv);
        }

        /// <summary>
        /// na zaklade zadaného pojmenovaného duvodu hledani vrati integer
        /// </summary>
        /// <param name="dh"></param>
        /// <returns></returns>
        public int GetDuvodHledaniInt(DuvodHledaniEsu dh)
        {
            switch (dh)
            {
                case DuvodHledaniEsu.Default:
                    return 0;
                case DuvodHledaniEsu.SoudniTrestniIn:
                    return 10;
                case DuvodHledaniEsu.UrceniIdentity:
                    return 20;
                case DuvodHledaniEsu.UrceniIdentityVBeneficial:
                    return 30;
                case DuvodHledaniEsu.ZpomaleniTypovaniPolicii:
                    return 40;
                default:
                    return 0;
            }
        }
    }

    public class GEkosduc : GAppLogicClient
    {
        private IGEkosduc m_oAppLogic;

        public GEkosduc(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEkosduc)UserProcess.CreateObject(typeof(IGEkosduc));
        }

        /// <summary>
        ///Načte registr plátců DPH 
        /// </summary>
        public GEkosducDataSet.SeznamDataTable Seznam(params GFilter<FilterEkosduc>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }
    }

    public class GEkosdic : GAppLogicClient
    {
        //------------------------------------------------------------------------------- 
        // inicializace instance 

        private IGEkosdic m_oAppLogic;


        public GEkosdic(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEkosdic)UserProcess.CreateObject(typeof(IGEkosdic));
        }

        public GrozhraniCRPDPHTypes.StatusType GetNespolehlivyPlatce(List<String> dic, String url, GProxyType proxyT, String ProxyServer, String ProxyUser, String ProxyPasswd, out GrozhraniCRPDPHTypes.InformaceOPlatciType[] statutPlatceDph)
        {
            return m_oAppLogic.GetNespolehlivyPlatce(dic, url, proxyT, ProxyServer, ProxyUser, ProxyPasswd, out statutPlatceDph);
        }

        public GEkosdicDataSet.SeznamDataTable Seznam(params GFilter<FilterEkosdic>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }

        public int OverDicDph(List<string> listDic)
        {
            return m_oAppLogic.OverDicDph(listDic);
        }

        public string GetErrTxt(int i)
        {
            return m_oAppLogic.GetErrTxt(i);
        }

        public GInt16 GetPrizNespPla(GString dic)
        {
            return m_oAppLogic.GetPrizNespPla(dic);
        }

        public GInt32 GetPocetUctu(GString dic)
        {
            return m_oAppLogic.GetPocetUctu(dic);
        }

        public GString DicZformatuj(GString dic, bool oriznoutPrvniDvaZnaky)
        {
            return m_oAppLogic.DicZformatuj(dic, oriznoutPrvniDvaZnaky);
        }

        public GDecimal GetDicCz(GString dic, bool oriznoutPrvniDvaZnaky)
        {
            return m_oAppLogic.GetDicCz(dic, oriznoutPrvniDvaZnaky);
        }

        public bool BylDnesDotazDoRegistru(GString dic)
        {
            return m_oAppLogic.BylDnesDotazDoRegistru(dic);
        }

        public RegDphStatusBU OverUcetVRegistru(GString dic, GString buTxt, out GDateTime datNezvNesp)
        {
            return m_oAppLogic.OverUcetVRegistru(dic, buTxt, out datNezvNesp);
        }

        public RegDphStatusBU OverUcetVRegistru(GString dic, GString buTxt)
        {
            GDateTime dummyNezvNesp = GDateTime.Null;
            return m_oAppLogic.OverUcetVRegistru(dic, buTxt, out dummyNezvNesp);
        }
    }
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
            return m_oAppLogic.SeznamInsolvencnichRizeni(ico, rodneCislo, nazev, mesto, ulice, cpop, datNar);
        }

        public InsolvencniRizeniDataSet.DetailInsolvencnihoRizeniDataTable DetailInsolvencnihoRizeni(GString spisZnacka)
        {
            return m_oAppLogic.DetailInsolvencnihoRizeni(spisZnacka);
        }
        public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GDateTime datumNarozeni, GString spisZnacka, GInt16 stavRizeni, GDateTime datZmenaOd, GDate datNar)
        {
            return m_oAppLogic.SeznamInsolvencnichRizeni(ico, rodneCislo, nazev, mesto, datumNarozeni, spisZnacka, stavRizeni, datZmenaOd, datNar);
        }

        public InsolvencniRizeniDataSet.CiselnikStavRizeniDataTable CiselnikStavRizeni()
        {
            return m_oAppLogic.CiselnikStavRizeni();
        }

        public InsolvencniRizeniDataSet.SouvisejiciRizeniDataTable SeznamSouvisejicichRizeni(string spisZnacka)
        {
            return m_oAppLogic.SeznamSouvisejicichRizeni(spisZnacka);
        }

        public byte[] StahniSoubor(string url, GProxyType proxyAuthType, string proxyUserName, string proxyPassword, string proxyUrl, out string koncovka)
        {
            return m_oAppLogic.StahniSoubor(url, proxyAuthType, proxyUserName, proxyPassword, proxyUrl, out koncovka);
        }
        public byte[] StahniSoubor(string url, out string koncovka)
        {
            return m_oAppLogic.StahniSoubor(url, out koncovka);
        }
       
    }
}
