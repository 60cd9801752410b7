/*
 * Client logic for foreign accounts of an ESU record. Most members forward to a server-side
 * IGEkosuci proxy, but the class also keeps a one-row detail dataset and runs one check locally.
 * The constructor creates the proxy and then calls SetDefaults, so Detail has a row to read from
 * the start. NactiDetailCizihoUctu passes that dataset to the server by ref.
 * KontrolaRegistruPlatcuDph uses GEkosdic and GEkosduc to compare each listed account with the
 * registry and writes a result code into each row.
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
    /// <summary> 
    /// Aplikacni logika nad tabulkou EKOSUCI 
    /// </summary> 
    public class GEkosuci : GAppLogicClient
    {
        private IGEkosuci m_oAppLogic;
        /// <summary>
        /// This dataset holds the row that Detail exposes. SetDefaults resets it, and the ref
        /// argument in NactiDetailCizihoUctu lets the server replace it.
        /// </summary>
        private DetailCizihoUctuDataSet m_oDetailDataSet = new DetailCizihoUctuDataSet();

        /// <summary> 
        /// Inicializuje instanci tridy 
        /// </summary> 
        /// <param name="userProcess">Zprostredkovava komunikaci s aplikacnim serverem</param> 
        public GEkosuci(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEkosuci)UserProcess.CreateObject(typeof(IGEkosuci));
            // SetDefaults runs here so that Detail, which indexes row 0, has a row to read on a
            // new instance.
            SetDefaults();
        }

        /// <summary> 
        /// Nastaví defaultní hodnoty 
        /// </summary> 
        public void SetDefaults()
        {
            // The table is cleared first so that it ends up with exactly one row, and row 0 is
            // then the default row just added.
            m_oDetailDataSet.DetailCizihoUctu.Rows.Clear();
            m_oDetailDataSet.DetailCizihoUctu.AddDetailCizihoUctuRow(m_oDetailDataSet.DetailCizihoUctu.NewDetailCizihoUctuRow());
            // These values are set through Detail only after the row has been added, because
            // Detail reads row 0.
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
            // The dataset field is passed by ref, so the server can fill it or assign a new one,
            // and Detail then reads that data.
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
            // ixsEsu is rejected when it is null or empty, but buCi and skCi are rejected only
            // when null or IsNull, so an empty account still reaches the server. The check throws
            // before any remote call is made.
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
            // Passes GString.Null as the icoEsu argument of the three-argument server method.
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
        /// <param name="seznamCizichUctu">Seznam výpisů dle kterých se účty kontrolují</param>
        /// <returns>Vrací text chyby, která nastala při kontrole nebo prázdný string</returns>
        public string KontrolaRegistruPlatcuDph(GString dic, SeznamCizichUctuDataSet.SeznamCizichUctuDataTable seznamCizichUctu)
        {
            GEkosdic ekosdic = new GEkosdic(UserProcess);
            GEkosducDataSet.SeznamDataTable dicDataTable;
            GEkosduc ekosduc = new GEkosduc(UserProcess);
            // Passes true for oriznoutPrvniDvaZnaky. The resulting decimal is used both as the
            // filter value and as the first key of the lookup below.
            GDecimal dicCz = ekosdic.GetDicCz(dic, true);
            string chyba = "";

            // Loads only the registry rows whose DIC column equals dicCz.
            dicDataTable = ekosduc.Seznam(new GFilter<FilterEkosduc>(FilterEkosduc.DIC, dicCz));

            foreach (SeznamCizichUctuDataSet.SeznamCizichUctuRow row in seznamCizichUctu.Rows)
            {
                // Builds the lookup key from the trimmed values. For example, bu_ci "123 " and
                // sk_ci "0100" give "123/0100".
                string buTxt = (string)row.bu_ci.Trim() + "/" + (string)row.sk_ci.Trim();
                // Dle kódu, který je v appserveru
                row.reg_dph_ok = new GInt16((short)-1); // nebyla nalezena shoda v registru => bude se hledat chyba při kontrole
                // Jen pokud je v systému nějaký registr plátců a existoval, se kterým lze porovnat
                if (dicDataTable == null)
                {
                    // When there is no registry table, the row keeps -1. Because continue skips
                    // the message step, no error text is added for that row.
                    continue;
                }
                // Looks the account up by the two-part key dic_cz and bu_txt. A null result means
                // the account is not listed for this DIC.
                GEkosducDataSet.SeznamRow registr = dicDataTable.FindBydic_czbu_txt((decimal)dicCz, buTxt);
                if (registr != null)
                {
                    // je tam
                    row.reg_dph_ok = new GInt16((short)0);
                    // A found entry is changed from 0 to -3 if its publication starts after now or
                    // ended before now. Both checks set the same code.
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
                // Any code other than 0 adds one message line. The line uses the untrimmed bu_ci
                // and sk_ci and ends with a newline and a carriage return.
                if (row.reg_dph_ok != 0)
                {
                    chyba = chyba + ("Nesoulad registru plátců DPH s bankovním účtem: " + row.bu_ci + "/" + row.sk_ci + " zadaným na ESU\n\r");
                }

            }
            // An empty string means every row matched a current entry, or there was no registry
            // table to compare against.
            return chyba;
        }
    }
}
