/*
 * Holds the client-side state of one ESU subject detail (name, address, contacts, personal data,
 * registry identifiers) as nullable G-typed fields, and delegates all reads to an
 * application-logic object created through the user process. The constructor creates that logic
 * object, sizes the ICO field from a database parameter and then calls SetDefaults, which nulls
 * most fields and picks the default state and inactivity flag from the database culture and a user
 * setting. ReadGinsesuDetail rejects an empty key, fills nearly every field in one by-ref call,
 * and marks the object unchanged. It then fills the fields that call does not cover: matriční
 * identity, bank data, predecessor, partner account, delivery-address flag and the AIFO values
 * from ReadSzrData. The date helpers pick a date from the registry binding or from
 * synchronization, preferring the later one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Client;
using Telvovio.Support.DataMessage;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Client;
using Telvovio.SzrRuian.Interface;
using Telvovio.SzrRuian.Client;
using Telvovio.ControlsLogic.Interface;
using Telvovio.ControlsLogic.Client;
using Telvovio.Ids2.Interface;
using Telvovio.Ids2.Client;
using Telvovio.Tools.eSAT;
using Telvovio.Esu.Interface;
using Telvovio.SzrRos.Interface;

namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Třída představující detail subjektu ESU s aplikační logikou.
    /// </summary>
    public partial class GDetGinsesu : GAppLogicClient
    {
        /// <summary>
        /// Declared without initializers: the constructor creates m_sNazev and m_sTitulZa before
        /// calling SetDefaults, which sets IsNull on both, so that order must be kept.
        /// </summary>
        private GString m_sNazev;
        private GString m_sTitulZa;

        private bool m_bDosloKOriznutiObalkoveAdresy = false;
        /// <summary>
        /// True only after ReadGinsesuDetail finds a non-empty delivery address for the subject;
        /// SetDefaults resets it to false.
        /// </summary>
        private bool m_bExistujeDorucovaci;
        #region privatní proměnné
        private bool m_bGenerateSt = false;
        private GInt16 m_nPostaStat;
        private GString m_sPostaPsc;
        /// <summary>
        /// SetDefaults assigns this same literal again, so an object that has been reset returns to
        /// this template ID.
        /// </summary>
        private GString m_sIdEsu = new GString("0000SE00000M", 12);
        private GInt16 m_nTypEsu = new GInt16((short)0);
        private GString m_sTypEsuString = new GString(2, true);
        private GString m_sZkratka = new GString(16, true);
        private GString m_sPoznamka = new GString(254, true);
        private GInt16 m_nStupenVerifikace = new GInt16((short)0);
        /// <summary>
        /// The initial 42 does not survive construction: SetDefaults sets m_nStat and m_nStatSp
        /// from the database culture and leaves them at 0 for unlisted cultures.
        /// </summary>
        private GInt16 m_nStat = new GInt16((short)42);
        private GInt16 m_nStatSp = new GInt16((short)42);
        private GString m_sStatString = new GString(50, true);
        private GString m_sPsc = new GString(12, true);
        private GString m_sObec = new GString(48, true);
        private GString m_sCastObce = new GString(48, true);
        private GString m_sUlice = new GString(48, true);
        private GString m_sCisloOrientacni = new GString(10, true);
        private GString m_sCisloPopisne = new GString(8, true);
        private GString m_sKodUirAdr = new GString(10, true);
        private GString m_sKodUirAdrDoruc = new GString(10, true);
        private GString m_sPoBox = new GString(8, true);
        private GString m_sTelefon = new GString(33, true);
        private GString m_sEMail = new GString(254, true);
        private GString m_sFax = new GString(33, true);
        private GString m_sObchodniJmeno = new GString(254, true);
        private GInt16 m_nTypOrganizace = new GInt16((short)0);
        /// <summary>
        /// This initializer is replaced in the constructor by a 14- or 10-character string,
        /// depending on the gin_esu_icorozs parameter.
        /// </summary>
        private GString m_sIco = new GString(14, true);
        private GString m_sDic = new GString(15, true);
        private GString m_sRodneCislo = new GString(10, true);
        private GString m_sJmeno = new GString(100, true);
        private GString m_sPrijmeni = new GString(100, true);
        private GString m_sTitulPred = new GString(35, true);

        /// <summary>
        /// Eight 50-character strings, m_sSt0 to m_sSt7, filled by ReadGinsesuDetail and nulled by
        /// SetDefaults.
        /// </summary>
        private GString m_sSt0 = new GString("", 50);
        private GString m_sSt1 = new GString("", 50);
        private GString m_sSt2 = new GString("", 50);
        private GString m_sSt3 = new GString("", 50);
        private GString m_sSt4 = new GString("", 50);
        private GString m_sSt5 = new GString("", 50);
        private GString m_sSt6 = new GString("", 50);
        private GString m_sSt7 = new GString("", 50);
        private GInt16 m_nUrPri = new GInt16((short)0);
        private GString m_sEsuTxt = new GString(254, true);
        private GInt16 m_nPrizDph = new GInt16((short)0);
        /// <summary>
        /// SetDefaults sets this to 1 only when the user setting AktObAdrModulemInt reads "false",
        /// and to 0 otherwise.
        /// </summary>
        private GInt16 m_nNeaktObaInt = new GInt16(0);
        private GString m_sUrl = new GString("", 254);
        private GDate m_dDatNar = new GDate();
        private GDecimal m_nBio = new GDecimal(0);
        private GInt32 m_nKodO = new GInt32(0);
        private GInt32 m_nPco = new GInt32(0);
        private GString m_sIxsOso = new GString("", 12);
        private GInt16 m_nAktivita = new GInt16(0);
        private GDateTime m_dDatZmena = new GDateTime();
        private GString m_sZmenuProv = new GString("", 12);
        private GString m_sUrlUpadku = new GString("", 254);
        private GString m_sTypUpadkuTxt = new GString("", 50);
        private GString m_sIxsNad = new GString("", 12);
        private GString m_sIxsEko = new GString("", 12);
        private GString m_sIxsPrev = new GString("", 12);
        private GString m_sGpsSirka = new GString("", 12);
        private GString m_sGpsDelka = new GString("", 12);
        private GInt16 m_nPrizUmrti = new GInt16((short)0);
        private GInt16 m_nPrizVp = new GInt16((short)0);
        private GDate m_dDatUmrti = new GDate();
        private GString m_sOc = new GString("", 30);
        private GInt16 m_nPohlavi = new GInt16((short)0);
        private GInt16 m_nRodStav = new GInt16((short)0);
        private GInt16 m_nTypAdr = new GInt16((short)0);
        private GString m_sRodPrijmeni = new GString("", 100);
        private GString m_sMistoNar = new GString("", 48);
        private GString m_sPrezdivka = new GString("", 254);
        private GString m_sIxsEsuZam = new GString("", 12);
        private GString m_sIdDs = new GString("", 100);
        private GString m_sIdGex = new GString("", 100);
        private GString m_sPartnerUct = new GString("", 10);
        private GDateTime m_dDatAktDs = new GDateTime();
        private GInt16 m_nPrizInt = new GInt16((short)0);
        private GString m_sEuId = new GString(20, true);
        private GString m_sLei = new GString(30, true);
        private GString m_sEori = new GString(20, true);
        private GString m_sSeedId = new GString(20, true);
        private GString m_sIdEu = new GString(200, true);
        private GString m_sSkEdeskId = new GString(12, true);
        private GString m_sRodneJmeno = new GString(100, true);

        /// <summary>
        /// The three AIFO values are filled only by ReadSzrData and become empty strings when
        /// neither ISZR parameter is enabled or the licence check fails.
        /// </summary>
        private GString m_sAifo = new GString("", 24);
        private GString m_sAifoIseo = new GString("", 24);
        private GString m_sAifoIsc = new GString("", 24);

        /// <summary>
        /// Starts at 1 and changes only as the out argument of GetAifoIseo, so it keeps its
        /// previous value whenever the AISEO branch of ReadSzrData is skipped.
        /// </summary>
        private GInt16 m_nNahradniAifo = new GInt16(1);

        private GString m_sIszrZadostId = new GString("", 36);
        private GString m_sFrontaIszrZadostId = new GString("", 36);
        private GString m_sAgendaZadostId = new GString("", 36);

        private GString m_sRegOdpovedId = new GString("", 36);
        private GString m_sMiJmeno = new GString("", 24);
        private GString m_sMiPrijmeni = new GString("", 36);

        private GString m_sBic = new GString("", 20);
        private GString m_sBicPoznamka = new GString("", 100);
        /// <summary>
        /// Defaults to 100, and SetDefaults restores that value; ReadEkovbicDetail overwrites it
        /// only for organization type 60.
        /// </summary>
        private GInt16 m_nBicAktivita = new GInt16(100);
        private GInt16 m_nBicTypBan = new GInt16(0);

        private object[] m_oControls = new object[50];
        private GString m_sPosta = new GString(50, true);
        protected bool m_bWriteToVisualFormLocked = false;
        /// <summary>
        /// Every read method delegates to this object; it is created in the constructor and
        /// replaced whenever AlType is assigned.
        /// </summary>
        private IGDetGinsesu m_oAppLogic;
        private static readonly IGLogger Log = GLogManager.CurrentClassLogger();
        /// <summary>
        /// False after SetDefaults and true once ReadGinsesuDetail has filled the main fields.
        /// </summary>
        protected bool m_bInitialised;
        #endregion

        #region GinBase(...)

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="userProcess"></param>
        public GDetGinsesu(GUserProcess userProcess) : base(userProcess)
        {
            // Created first so that the read methods can delegate as soon as construction ends.
            m_oAppLogic = (IGDetGinsesu)UserProcess.CreateObject(typeof(IGDetGinsesu));
            m_sNazev = new GString(100, true);
            m_sTitulZa = new GString(35, true);
            // Example: with the parameter at 1, the ICO holds 14 characters; at 0, the default, or
            // any other value it holds 10.
            int pouzitiDelsiho = UserProcess.Configuration.GetDatabaseParameter("gin_esu_icorozs", 0);
            if (pouzitiDelsiho == 1)
            {
                m_sIco = new GString(14, true);
            }
            else
            {
                m_sIco = new GString(10, true);
            }
            m_sEMail = new GString(254, true);
            // Must follow the creation of m_sNazev and m_sTitulZa above, because SetDefaults
            // writes IsNull on them.
            SetDefaults();
            // The data-set helper and the workflow log are created last, from the same user
            // process.
            dsEsu = new GEsuDs(UserProcess);
            wflLog = new GWflLog(userProcess);
        }
        #endregion

        #region HiddenProperties

        private System.Type m_oAlType = typeof(IGDetGinsesu);
        public System.Type AlType
        {
            get { return m_oAlType; }
            // Replacing the type recreates the logic object through CreateObject; the cast throws
            // at runtime if the created object does not implement IGDetGinsesu.
            set { m_oAlType = value; m_oAppLogic = (IGDetGinsesu)UserProcess.CreateObject(m_oAlType); }
        }
        #endregion

        #region metody
        // Metoda, která provádí nastavení propertis na přednastavené hodnoty.
        public void SetDefaults()
        {
            m_sIdEsu.Value = "0000SE00000M";
            m_nTypEsu.Value = 20;
            m_sNazev.IsNull = true;
            m_sZkratka.IsNull = true;
            m_sPoznamka.IsNull = true;
            m_nStupenVerifikace.Value = 0;

            // nastavení výchozího státu podle kultury databáze
            m_nStat.Value = 0;
            m_nStatSp.Value = 0;
            // Example: culture 0 gives 42 for both the state and the delivery state, culture 10
            // gives 235, and any other culture keeps the 0 set just above.
            if (UserProcess.Configuration.DbCulture == 0)
            {
                m_nStat.Value = 42;
                m_nStatSp.Value = 42;
            }
            else if (UserProcess.Configuration.DbCulture == 10)
            {
                m_nStat.Value = 235;
                m_nStatSp.Value = 235;
            }
            m_sPsc.IsNull = true;
            m_sObec.IsNull = true;
            m_sCastObce.IsNull = true;
            m_sUlice.IsNull = true;
            m_sCisloOrientacni.IsNull = true;
            m_sCisloPopisne.IsNull = true;
            m_sKodUirAdr.IsNull = true;
            m_sPoBox.IsNull = true;
            m_sTelefon.IsNull = true;
            m_sEMail.IsNull = true;
            m_sFax.IsNull = true;
            m_sObchodniJmeno.IsNull = true;
            // When the lookup for the current ESU type returns a null value, the organization type
            // falls back to 70.
            GInt16 typOrgMinDleTypEsu = GetTypOrgMinDleTypEsu(m_nTypEsu);
            if (typOrgMinDleTypEsu.IsNull)
            { m_nTypOrganizace.Value = 70; }
            else
            {
                m_nTypOrganizace = typOrgMinDleTypEsu;
            }
            m_sIco.IsNull = true;
            m_sDic.IsNull = true;
            m_sRodneCislo.IsNull = true;
            m_sJmeno.IsNull = true;
            m_sPrijmeni.IsNull = true;
            m_sTitulPred.IsNull = true;
            m_sTitulZa.IsNull = true;
            m_sSt0.IsNull = true;
            m_sSt1.IsNull = true;
            m_sSt2.IsNull = true;
            m_sSt3.IsNull = true;
            m_sSt4.IsNull = true;
            m_sSt5.IsNull = true;
            m_sSt6.IsNull = true;
            m_sSt7.IsNull = true;
            m_nUrPri = 0;
            m_sEsuTxt.IsNull = true;
            m_nPrizDph.Value = 0;
            // The comparison ignores case, so only the text "false" in any case sets 1; "true", an
            // empty string or any other value gives 0.
            if (UserProcess.UserSettings.GetUserSetting("GDEV00N0BCYC", "AktObAdrModulemInt").ToString().ToLower() == "false")
            {
                m_nNeaktObaInt.Value = 1;
            }
            else
            {
                m_nNeaktObaInt.Value = 0;
            }
            // Resetting the flag lets callers tell a defaults-only object from one that
            // ReadGinsesuDetail has filled.
            m_bInitialised = false;
            m_sUrl.IsNull = true;
            m_dDatNar.IsNull = true;
            m_nBio.IsNull = true;
            m_nKodO.IsNull = true;
            m_nPco.IsNull = true;
            m_sIxsOso.IsNull = true;
            // New subjects start with activity 100, the same default used for bank activity below.
            m_nAktivita.Value = 100;
            m_dDatZmena.IsNull = true;
            m_sZmenuProv.IsNull = true;
            m_sUrlUpadku.IsNull = true;
            m_sTypUpadkuTxt.IsNull = true;
            m_sIxsNad.IsNull = true;
            m_sIxsPrev.IsNull = true;
            m_sIxsEko.IsNull = true;
            m_dDatUmrti.IsNull = true;
            m_sOc.IsNull = true;
            m_sIdDs.IsNull = true;
            m_sPartnerUct.IsNull = true;
            m_sIdGex.IsNull = true;
            m_nPohlavi.Value = 0;
            m_nRodStav.Value = 0;
            m_nTypAdr.Value = 0;
            m_sRodPrijmeni.IsNull = true;
            m_sMistoNar.IsNull = true;
            m_sPrezdivka.IsNull = true;
            m_sIxsEsuZam.IsNull = true;
            m_dDatAktDs.IsNull = true;
            m_sMiJmeno.IsNull = true;
            m_sMiPrijmeni.IsNull = true;
            m_sBic.IsNull = true;
            m_sBicPoznamka.IsNull = true;
            m_nBicAktivita.Value = 100;
            m_nBicTypBan.Value = 0;
            // The mailbox string is created anew here rather than nulled; it stays a null
            // reference until SetDefaults runs.
            m_sMailbox = new GString(100, true);
            m_nPrizVp.Value = 0;
            m_nPrizInt.Value = 0;
            m_sEuId.IsNull = true;
            m_sLei.IsNull = true;
            m_sEori.IsNull = true;
            m_sSeedId.IsNull = true;
            m_sIdEu.IsNull = true;
            m_sSkEdeskId.IsNull = true;
            m_sRodneJmeno.IsNull = true;
            m_bExistujeDorucovaci = false;
        }        

        /// <summary>
        /// Metoda pro získání DatAktAifo.
        /// </summary>
        /// <param name="ixsEsu"></param>
        public GDateTime GetDatAktAifo(GString ixsEsu, GString agenda)
        {
            // The result starts as an empty GDateTime, so an empty AIFO or a missing binding date
            // leads to an empty return unless the binding date exists.
            GDateTime dtDatAktAifo = new GDateTime();
            GDateTime datAkt = new GDateTime();
            GEsuRob oRob = new GEsuRob(UserProcess);
            GRobBase oRobBase = new GRobBase(UserProcess);
            GString aifo = new GString("", true);

            // zjisteni aifo pro zadanou agendu
            aifo = oRob.GetAifo(ixsEsu, agenda);
            // zjisteni DatAktu vazby z iszr pro zadane ixses a aifo
            if (!aifo.IsNullOrEmpty)
            {
                // The binding date is read only when an AIFO exists for the agenda.
                dtDatAktAifo = oRob.GetDatAktVazby(ixsEsu, aifo);
            }
            // zjisteni DatAkt ze synchronizace
            datAkt = oRob.GetDatAkt();
            // The watch list is filtered by the AIFO, by SledovatDoIdpav equal to 1 and by the
            // subject key; the query runs even when the AIFO is empty.
            List<GFilter<ColSzrvrob>> filtr = new List<GFilter<ColSzrvrob>> { new GFilter<ColSzrvrob>(ColSzrvrob.Aifo, OperatorEnum.Equal, aifo), new GFilter<ColSzrvrob>(ColSzrvrob.SledovatDoIdpav, OperatorEnum.Equal, new GInt16(1)), new GFilter<ColSzrvrob>(ColSzrvrob.DossId, OperatorEnum.Equal, ixsEsu) };
            GDataTable seznamSledovani = oRob.SeznamPrihlasenychKeZmenam(false, GString.Null, filtr.ToArray());
            // Example: binding date on day 5, synchronization date on day 9 and at least one watch
            // row gives day 9; with no watch rows, or a synchronization date on day 3, day 5 is
            // returned.
            if ((seznamSledovani.Rows.Count > 0) && datAkt != null && !datAkt.IsNull && dtDatAktAifo != null && !dtDatAktAifo.IsNull && (datAkt > dtDatAktAifo))
            {
                dtDatAktAifo = datAkt;
            }
            return dtDatAktAifo;
        }

        /// <summary>
        /// Metoda pro získání SzrDatAktIco.
        /// </summary>
        /// <param name="ico"></param>
        public GDateTime GetSzrDatAktIcoNeboZudRos(GString ixsEsu, GString ico, out bool sledovaniZmen)
        {
            // Starts false and becomes true only when an agenda request exists and ROS returns a
            // non-null synchronization date; an empty ICO returns a null date with the flag false.
            sledovaniZmen = false;
            GDateTime szrDatAkt = GDateTime.Null;
            if (ico != null && !ico.IsNullOrEmpty)
            {
                GEsuRos oRos = new GEsuRos(UserProcess);
                szrDatAkt = this.GetSzrDatAktIco(ico, ixsEsu);
                // zjisteni DatAkt ze synchronizace
                GDateTime datAkt = GDateTime.Null;
                GString agendaZadostId = new GString("", true);

                // zjisteni pokusu o zapsani do zudu nebo rosu

                agendaZadostId = oRos.GetAgendaZadostId(ixsEsu);
                if (agendaZadostId != null && !agendaZadostId.IsNullOrEmpty)
                {
                    datAkt = oRos.GetDatAkt();
                    if (datAkt != null && !datAkt.IsNull)
                    {
                        sledovaniZmen = true;
                    }

                }
                // Example: a registry date on day 4 and a synchronization date on day 7 give day
                // 7; with the dates the other way round, day 7 from the registry is kept.
                if (szrDatAkt != null && !szrDatAkt.IsNull && datAkt != null && !datAkt.IsNull && (datAkt > szrDatAkt))
                {
                    szrDatAkt = new GDateTime(datAkt);
                }
                // When the registry has no date for the ICO, the synchronization date is used
                // alone, if one is present.
                if (szrDatAkt == null || szrDatAkt.IsNull)
                {
                    if (datAkt != null && !datAkt.IsNull)
                    {
                        szrDatAkt = new GDateTime(datAkt);
                    }
                }
            }
            return szrDatAkt;
        }

        /// <summary>
        /// Metoda pro získání SzrDatAktIco.
        /// </summary>
        /// <param name="ico"></param>
        public GDateTime GetSzrDatAktIco(GString ico)
        {
            // An empty ICO short-circuits to a null date without calling the logic object.
            if (ico == null || ico.IsNullOrEmpty) { return GDateTime.Null; }
            return m_oAppLogic.GetSzrDatAktIco(ico);
        }

        /// <summary>
        ///  Metoda pro získání DatNar.
        /// </summary>
        /// <param name="ixs_esu"></param>
        public GDate GetDatNar(GString ixs_esu)
        {
            // The key passes straight to the logic object with no null or empty check, unlike
            // ReadGinsesuDetail.
            return m_oAppLogic.GetDatNar(ixs_esu);
        }


        /// <summary>
        /// Metoda pro získání SzrDatAktIco.
        /// </summary>
        /// <param name="ico"></param>
        /// <param name="ixsEsu"></param>
        public GDateTime GetSzrDatAktIco(GString ico, GString ixsEsu)
        {
            if (ico == null || ico.IsNullOrEmpty) { return GDateTime.Null; }
            return m_oAppLogic.GetSzrDatAktIco(ico, ixsEsu);
        }

        /// <summary>
        /// Metoda pro načtení detailu subjektu ESU.
        /// </summary>
        /// <param name="ixsEsu"></param>
        public void ReadGinsesuDetail(GString ixsEsu)
        {
            // A null or empty subject key is rejected before any field is touched.
            if (ixsEsu == null || ixsEsu.IsNullOrEmpty)
            {
                throw new GArgumentNullException(23400053);
            }

            // The order of the ref arguments must match the logic method's signature exactly; a
            // swap would put values in the wrong fields. Fields not passed here (MI name, BIC,
            // AIFO, predecessor, partner account) are filled by the steps that follow.
            m_oAppLogic.ReadGinsesuDetail(ixsEsu, ref m_sIdEsu, ref m_nTypEsu, ref m_sNazev,
                                          ref m_sZkratka, ref m_sPoznamka,
                                          ref m_nStupenVerifikace, ref m_nStat, ref m_sPsc, ref m_sObec,
                                          ref m_sCastObce,
                                          ref m_sUlice, ref m_sCisloOrientacni, ref m_sCisloPopisne,
                                          ref m_sKodUirAdr, ref m_sPoBox, ref m_sTelefon, ref m_sEMail,
                                          ref m_sFax, ref m_sObchodniJmeno, ref m_nTypOrganizace,
                                          ref m_sIco, ref m_sDic, ref m_sRodneCislo, ref m_sJmeno,
                                          ref m_sPrijmeni, ref m_sTitulPred, ref m_sTitulZa, ref m_sSt0, ref m_sSt1, ref m_sSt2,
                                          ref m_sSt3, ref m_sSt4, ref m_sSt5, ref m_sSt6, ref m_sSt7, ref m_nUrPri,
                                          ref m_sEsuTxt, ref m_nPrizDph, ref m_nNeaktObaInt,
                                          ref m_sUrl, ref m_dDatNar, ref m_nBio, ref m_nKodO, ref m_nPco,
                                          ref m_sIxsOso, ref m_nAktivita, ref m_dDatZmena, ref m_sZmenuProv,
                                          ref m_sTypUpadkuTxt, ref m_sUrlUpadku, ref m_sIxsNad, ref m_nStatSp,
                                          ref m_sGpsSirka, ref m_sGpsDelka, ref m_nPrizUmrti, ref m_dDatUmrti, ref m_sOc,
                                          ref m_nPohlavi, ref m_nRodStav, ref m_nTypAdr, ref m_sRodPrijmeni,
                                          ref m_sMistoNar, ref m_sPrezdivka, ref m_sIxsEsuZam, ref m_sIdDs, ref m_sIdGex,
                                          ref m_dDatAktDs, ref m_sIxsEko, ref m_nPrizInt, ref m_sEuId, ref m_sLei,
                                          ref m_sEori, ref m_sSeedId, ref m_sIdEu, ref m_sSkEdeskId, ref  m_sRodneJmeno);
            // Matriční identity is read only when gin_esu_poumid is 1; otherwise m_sMiJmeno and
            // m_sMiPrijmeni keep their earlier values, which SetDefaults nulls.
            if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_poumid", 0) == 1)
            {
                ReadMatricniIdentita(ixsEsu, out m_sMiJmeno, out m_sMiPrijmeni);
            }
            m_bInitialised = true;
            // The remaining fields are assigned only after this call.
            this.MarkAsUnchanged();
            // Bank data is read only for organization type 60; for other types the BIC fields keep
            // their earlier values.
            if (m_nTypOrganizace == 60)
            {
                ReadEkovbicDetail(ixsEsu);
            }
            m_sIxsPrev = this.IxsPrevSubjektu(ixsEsu);
            m_sPartnerUct = this.GetPartnerUct(ixsEsu);
            // Only the presence of a non-empty delivery address is kept, as the boolean flag.
            GString dorucovaciAdresa = NajdiDorucAdresuEsu(ixsEsu);
            if (dorucovaciAdresa != null && !dorucovaciAdresa.IsNullOrEmpty)
            {
                m_bExistujeDorucovaci = true;
            }
            else
            {
                m_bExistujeDorucovaci = false;
            }
            // AIFO and request data are read last, from the same subject key.
            ReadSzrData(ixsEsu);
        }

        public void ReadSzrData(GString ixsEsu)
        {
            GEsuRob oRob = new GEsuRob(UserProcess);
            GRobBase oRobBase = new GRobBase(UserProcess);
            // ISZR counts as enabled when either gin_iszr_povole or gin_iszr_povopr is non-zero;
            // when both are 0, the else branch sets all three AIFO values to empty.
            if (UserProcess.Configuration.GetDatabaseParameter("gin_iszr_povole", 0) != 0 || UserProcess.Configuration.GetDatabaseParameter("gin_iszr_povopr", 0) != 0)
            {
                m_sAifo = oRob.GetAifo(ixsEsu, UserProcess.SharedLogic.IszrDefaultAgenda);

                // read FrontaIszrZadostId tady
                GSzrsascDataSet asyncPozadavky = null;
                // Async requests are filtered by request type with the values 10 and 15, by the
                // subject key, by the default agenda and by one of the four status codes listed.
                asyncPozadavky =
                    oRobBase.SeznamAsyncPozadavku(
                        new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.TypPozadavku, GInt16.Parse(10), new GInt16(15)),
                        new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.DossId, ixsEsu),
                        new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.Agenda, UserProcess.SharedLogic.IszrDefaultAgenda),
                        new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.Status, OperatorEnum.In,
                                                         GString.Parse("'E05','E20','E29','E258'"))); // Probíhající, Připraveno, Vyřízeno, Vyřizuje se
                // The request ID is taken from the first returned row; with no rows the queue
                // request ID becomes an empty 36-character string.
                if (asyncPozadavky.Szrsasc.Count > 0)
                {
                    FrontaIszrZadostId = asyncPozadavky.Szrsasc[0].iszr_zadost_id;
                }
                else
                {
                    FrontaIszrZadostId = new GString("", 36);
                }


                // 1100-303 reprezentuje IDDV  pokud má k dispozici  uživatel certifikát kterej má toto LIC PACK
                if (UserProcess.SessionInfo.LicAdr == "DEMO" || UserProcess.SharedLogic.LicencniCertifikatExists("1100", "303") && UserProcess.SharedLogic.LicencniCertifikatExists("1100", "307"))  // 1100-307 reprezentuje AISEO  pokud má k dispozici  uživatel certifikát kterej má toto LIC PACK
                {
                    // Even with the licence, the AISEO AIFO is read only when gin_szr_aiseo is
                    // non-zero.
                    if (UserProcess.Configuration.GetDatabaseParameter("gin_szr_aiseo", 0) != 0)
                    {
                        // This is the only place m_nNahradniAifo changes, as the out argument.
                        m_sAifoIseo = oRob.GetAifoIseo(ixsEsu, UserProcess.SharedLogic.IszrOvm, UserProcess.SharedLogic.IszrAis, UserProcess.SharedLogic.IszrDefaultAgenda, out m_nNahradniAifo);

                    }
                    else
                    {
                        m_sAifoIseo = new GString("", true);
                    }
                }
                else
                {
                    m_sAifoIseo = new GString("", true);
                }

                // 1100-303 reprezentuje IDDV  pokud má k dispozici  uživatel certifikát kterej má toto LIC PACK
                if (UserProcess.SessionInfo.LicAdr == "DEMO" || UserProcess.SharedLogic.LicencniCertifikatExists("1100", "303") && UserProcess.SharedLogic.LicencniCertifikatExists("1100", "308"))  // 1100-308 reprezentuje AISC  pokud má k dispozici  uživatel certifikát kterej má toto LIC PACK
                {
                    m_sAifoIsc = oRob.GetAifoIsc(ixsEsu, UserProcess.SharedLogic.IszrOvm, UserProcess.SharedLogic.IszrAis, UserProcess.SharedLogic.IszrDefaultAgenda);

                }
                else
                {
                    m_sAifoIsc = new GString("", true);
                }
            }
            else
            {
                m_sAifo = new GString("", true);
                m_sAifoIseo = new GString("", true);
                m_sAifoIsc = new GString("", true);
            }
        }

        /// <summary>
        /// Metoda pro načtení dat matriční identity subjektu.
        /// </summary>
        /// <param name="ixsEsu"></param>
        public void ReadMatricniIdentita(GString ixsEsu, out GString miJmeno, out GString miPrijmeni)
        {
            // The results come back as out arguments; ReadGinsesuDetail passes the MI name fields
            // here directly.
            m_oAppLogic.ReadMatricniIdentita(ixsEsu, out miJmeno, out miPrijmeni);
        }

        /// <summary>
        /// Metoda pro načtení EKO VBIC detailu.
        /// </summary>
        /// <param name="keyIxsEsu"></param>
        public void ReadEkovbicDetail(GString keyIxsEsu)
        {
            // The four bank fields are overwritten by reference; ReadGinsesuDetail calls this only
            // for organization type 60.
            m_oAppLogic.ReadEkovbicDetail(keyIxsEsu, ref m_sBic, ref m_sBicPoznamka,
                ref m_nBicAktivita, ref m_nBicTypBan);
        }
        #endregion

        #region konstanty - GetDialInf
        /// <summary>
        /// These codes are public instance fields, not constants, so any caller can change them on
        /// a single object.
        /// </summary>
        public int const_over_zdetailuesu_ares = 11;

        public int const_over_zdetailuesu_triada_tezkynet = 20;
        public int const_over_zdetailuesu_triada = 21;

        public int const_over_zdetailuesu_vera_tezkynet = 100;
        public int const_over_zdetailuesu_vera = 101;

        public int const_over_esu_ds_verze1 = 31;
        public int const_over_esu_ds_old = 32;
        public int const_over_esu_ds = 34;

        public int const_over_zdetailuesu_ds_tezkynet = 40;
        public int const_over_zdetailuesu_ds_verze1 = 41;
        public int const_over_zdetailuesu_ds_lk = 42;
        public int const_over_zdetailuesu_ds = 44;

        public int const_zaloz_esu_dle_isds = 50;
        public int const_zaloz_esu_i_zo_dle_isds = 51;
        public int const_get_esu_i_zo_dle_isds = 52;

        public int const_over_existenci_ds = 60;
        #endregion

        private string m_sIsdsCookie = string.Empty;

        public string Ixp = "";
        public string DuvodUcel = "";
        private string m_sSearchByText = string.Empty;
        /// <summary>
        /// Created in the constructor after SetDefaults, from the same user process.
        /// </summary>
        public GEsuDs dsEsu;
        private GWflLog wflLog;
        /// <summary>
        /// Not initialized at declaration; SetDefaults creates it as a null-valued 100-character
        /// string.
        /// </summary>
        private GString m_sMailbox;
        private bool m_bAutomatickeNacteniDetailu;
    }
}
