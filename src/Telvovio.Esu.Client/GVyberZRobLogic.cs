/*
 * Runs person lookups, change-tracking registrations and usage-listing requests against a remote
 * register, and keeps each outcome in instance fields for the caller to read afterwards. Each
 * public operation follows the same steps. It builds a configuration from UserProcess through
 * GISZRConfigurationFactory, sets sync mode, reason and role, passes the configuration and a
 * call-log record to a request object, and makes the call. The result is then copied into private
 * fields exposed as Status, MessageBoxText, VystupData, OdpovedInfo, VysledekOvereni and
 * IszrZadostId. The search entry points first store their inputs in fields, and private helpers
 * then read those fields, so the inputs must be set before a helper runs. The WaitText and
 * WaitHide events bracket each remote call so a user interface can show and hide a progress
 * message.
 */
using System;
using System.Collections.Generic;

using Telvovio.General;
using Telvovio.General.ApplicationClient;

using Telvovio.Iszr.Client;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Client;
using Telvovio.SzrRob.Interface;


using Telvovio.Gin.Client;

namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Inputs and results live in instance fields, so one instance serves one operation at a time.
    /// Callers start an operation and then read the result properties rather than a return value.
    /// Most entry points reset this state through ClearStatus.
    /// </summary>
    public class GVyberZRobLogic : GAppLogicClient
    {
        /// <summary>
        /// Used only by NactiZFronty to trace its steps at debug level.
        /// </summary>
        private static readonly IGLogger Log = GLogManager.CurrentClassLogger();

		/// <summary>
		/// Callback that receives progress text for each queue pickup attempt in OdhlasitZmeny and
		/// OdhlasitZmenyAisv. It is called once before each of up to three attempts.
		/// </summary>
		public delegate void DelegateZobrazPocetPokusu(string text);

        #region  privatni atributy

        /// <summary>
        /// Reason text. The search helpers trim it and send it as DuvodUcel in the request
        /// configuration.
        /// </summary>
        private GString m_aDuvod = GString.Null;
        /// <summary>
        /// Role text. The search helpers trim it and send it as AgendovaRole.
        /// </summary>
        private GString m_oRole = GString.Null;
        /// <summary>
        /// Value sent under ParametryAsyncUlozeni.ESU_ID. In debug mode, Hledat also uses it to
        /// look up an id for the BSI search.
        /// </summary>
        private GString m_oIxsEsu = GString.Null;
        private GString m_oEsuNazev = GString.Null;
        /// <summary>
        /// When this field is non-empty, Hledat searches by this value instead of by personal
        /// details. HledatDleBsiInternal fills it on success.
        /// </summary>
        private GString m_Aifo = GString.Null;
        /// <summary>
        /// Holds the id found by GetIdEuDleEsu in debug mode, and is the input of
        /// HledatDleBsiInternal. ClearStatus leaves it unchanged.
        /// </summary>
        private GString m_Bsi = GString.Null;
        /// <summary>
        /// True selects the DIA comparison type in GetRobCtiPodleUdajuData, and false selects
        /// NEDIA.
        /// </summary>
        private Boolean m_oDiakritika = true;
        /// <summary>
        /// Document number. It is used only together with a non-empty document type in m_oOpTyp.
        /// </summary>
        private GString m_oOPrukaz = GString.Null;
        private GString m_oOpTyp = GString.Null;
        private GString m_oJmeno = GString.Null;
        private GString m_oPrijmeni = GString.Null;
        private GDate m_oDatNar = GDate.Null;
		/// <summary>
		/// Address code. It becomes a search criterion only when m_bAdresa is true and the code is
		/// neither null nor zero.
		/// </summary>
		private GInt32 m_oAdresaKod = GInt32.Null;
        /// <summary>
        /// Only Hledat sets this flag. ClearStatus does not reset it, so it keeps the last value
        /// Hledat gave it.
        /// </summary>
        private Boolean m_bAdresa = true;
        /// <summary>
        /// Copied into the call-log record of each request. ClearStatus leaves it unchanged.
        /// </summary>
        private string m_oIxp = "";
        private string m_oAktZnacka = "";
        /// <summary>
        /// Request id returned by the remote side. It is the key for a later queue pickup.
        /// </summary>
        private string m_oIszrZadostId = "";
        /// <summary>
        /// Inverted into cfg.WS_SyncMode by the search helpers: true means an asynchronous request.
        /// </summary>
        private bool m_oAsynchronne = false;

        /// <summary>
        /// Rows from the last successful synchronous search or queue pickup. ClearStatus does not
        /// reset this field.
        /// </summary>
        private GSzrsrobDataSet m_oVystupData;
        private OdpovedInfoType m_oOdpovedInfo;
        private GString m_oMessageBoxText = GString.Null;
        private GString m_oStatus = GString.Null;
        /// <summary>
        /// Outcome of the last search or pickup. ClearStatus sets it to Neovereno, and each path
        /// sets its own outcome value.
        /// </summary>
        private OvereniVSzrRob m_oVysledekOvereni;
        /// <summary>
        /// Outcome of the usage-listing calls. ClearStatus does not reset it; VypisVyuziti sets it
        /// to Neurceno at its start.
        /// </summary>
        private VysledekVypisuUdaju m_oVysledekVypisuUdaju;

        #endregion


        #region public properties
        /// <summary>
        /// Value written to the call log of every later request. The full Hledat overload
        /// overwrites it from its ixp argument.
        /// </summary>
        public string Ixp
        {
            get
            {
                return m_oIxp;
            }
            set
            {
                m_oIxp = value;
            }
        }
        /// <summary>
        /// Written to the call log next to Ixp. The full Hledat overload overwrites it from its
        /// aktZnacka argument.
        /// </summary>
        public string AktZnacka
        {
            get
            {
                return m_oAktZnacka;
            }
            set
            {
                m_oAktZnacka = value;
            }
        }
        #endregion

        /// <summary>
        /// Passes the user process to the base class. All configuration and request objects here
        /// are later built from that user process.
        /// </summary>
        public GVyberZRobLogic(GUserProcess userProcess)
            : base(userProcess)
        {
        
        }


        #region public properties

        /// <summary>
        /// Person rows from the last successful lookup. A caller should read this only after
        /// VysledekOvereni reports success.
        /// </summary>
        public GSzrsrobDataSet VystupData
        {
            get { return m_oVystupData; }
        }
        /// <summary>
        /// Response details from the last successful lookup, including its response time.
        /// </summary>
        public OdpovedInfoType OdpovedInfo
        {
            get { return m_oOdpovedInfo; }
        }

        /// <summary>
        /// Set after an accepted asynchronous search, a queue pickup or a deregistration. Pass this
        /// value to NactiZFronty to fetch the asynchronous result later.
        /// </summary>
        public string IszrZadostId
        {
            get { return m_oIszrZadostId; }
            set { m_oIszrZadostId = value; }
        }

        /// <summary>
        /// Text meant for a message dialog. After ClearStatus it stays GString.Null unless a path
        /// sets it.
        /// </summary>
        public GString MessageBoxText
        {
            get { return m_oMessageBoxText; }
        }

        /// <summary>
        /// Short outcome text, such as an OK line with the response time or the request object's
        /// ErrInfoTxt.
        /// </summary>
        public GString Status
        {
            get { return m_oStatus; }
        }

        public OvereniVSzrRob VysledekOvereni
        {
            get { return m_oVysledekOvereni; }
        }


        public VysledekVypisuUdaju VysledekVypisuUdaju
        {
            get { return m_oVysledekVypisuUdaju; }
        }
        
        #endregion
        #region private
        /// <summary>
        /// Builds ROB search criteria from the stored fields. A document number with its type takes
        /// priority. Otherwise first and last name are used together with an address code and/or a
        /// birth date. kriteriaOk becomes true only for the document case, or for the names plus at
        /// least one of address or birth date. For example, names "A" and "B" with a birth date but
        /// no address give names and date in the criteria, kriteriaOk true, and a udajeTxt listing
        /// diacritics, names and birth date. udajeTxt collects text fragments for the wait message.
        /// </summary>
        private RobCtiPodleUdajuDataType GetRobCtiPodleUdajuData(out bool kriteriaOk, out string udajeTxt)
        {
            udajeTxt = "";
            kriteriaOk = false;
            RobCtiPodleUdajuDataType kriteria = new RobCtiPodleUdajuDataType();

            // The comparison type is always set, and its text fragment comes first in udajeTxt.
            if (m_oDiakritika)
            {
                kriteria.typPorovnani = TypPorovnaniType3.DIA;
                udajeTxt += "s ohledem na diakritiku, ";
            }
            else
                kriteria.typPorovnani = TypPorovnaniType3.NEDIA;


            // Both the trimmed document number and the document type must be non-empty. In that
            // case the name branch below is skipped entirely.
            if ((m_oOPrukaz.BaseValueTrimmed != "") && (m_oOpTyp != ""))
            {
                // Only the first space-separated token of the type text becomes Druh. For example,
                // "X Y" gives "X".
                string[] dokladDruh = (m_oOpTyp.Value + " ").Split(' ');

                kriteria.Doklad = new DokladType()
                {
                    Druh = dokladDruh[0],
                    Cislo = m_oOPrukaz.BaseValueTrimmed
                };
                kriteriaOk = true;
                udajeTxt += "číslo průkazu ";
            }
            else if ((m_oJmeno.BaseValueTrimmed != "") && (m_oPrijmeni.BaseValueTrimmed != "") )
            {
                kriteria.Jmeno = m_oJmeno.BaseValueTrimmed;
                kriteria.Prijmeni = m_oPrijmeni.BaseValueTrimmed;
                udajeTxt += "jméno, příjmení, ";
                // The address code counts only if the address flag is on and the code is present
                // and non-zero.
                if ((m_bAdresa) && (m_oAdresaKod != null) && (!m_oAdresaKod.IsNull) && (m_oAdresaKod != 0))
                {
                    kriteria.AdresaPobytu = new AdresaPobytuType()
                    {
                        Value = m_oAdresaKod.BaseValue
                    };
                    kriteriaOk = true;
                    udajeTxt += "adresa ";
                }
                // A birth date counts on its own, and DatumNarozeniSpecified must be set for the
                // optional date to take effect.
                if ((m_oDatNar != null) && (!m_oDatNar.IsNull))
                {
                    kriteria.DatumNarozeni = m_oDatNar.BaseValue;
                    kriteria.DatumNarozeniSpecified = true;
                    kriteriaOk = true;
                    udajeTxt += "datum narození";
                }
            }
            // The criteria are returned even when kriteriaOk is false. Callers must check the flag
            // themselves.
            return kriteria;
        }

        /// <summary>
        /// Fetches the result of an earlier asynchronous request from the queue, using the given
        /// request id. ClearStatus runs first, so earlier inputs and outcomes are wiped. On
        /// success, the rows, the response info and the request id are stored, and VysledekOvereni
        /// becomes OverenoVyzvednutimZFronty. Any exception is caught and turned into
        /// MessageBoxText, so this method does not throw for failed pickups.
        /// </summary>
        public void NactiZFronty(GString FrontaIszrZadostId, string soubor, string role, string duvod, GString ixsEsu, GString nazevEsu)
        {

            Log.Debug("NactiZFronty:A");
            ClearStatus();

            Log.Debug("NactiZFronty:B");
            // The factory supplies the base settings, and the lines below override mode, reason,
            // role and the optional response file.
            var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();

            Log.Debug("NactiZFronty:C");
            var poziadavka = new GRobAsyncOdpovedZFronty(UserProcess);

            Log.Debug("NactiZFronty:D");
            try
            {
                // The pickup itself is a synchronous call, whatever mode the original request
                // used.
                cfg.WS_SyncMode = true;
                cfg.ISZR_ZadostInfoIszr.DuvodUcel = duvod.Trim();
                cfg.ISZR_ZadostInfoIszr.AgendovaRole = role.Trim();

                // A non-empty file name is set as WS_FakeResponseFile. The HledatDleAifo
                // documentation describes this parameter as being for local testing.
                if (soubor != "")
                {
                    cfg.WS_FakeResponseFile = soubor;
                }

                Log.Debug("NactiZFronty:E");

                poziadavka.SetConfig(cfg);


                Log.Debug("NactiZFronty:F");

                //povinny parametr
                Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = new Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString>();
                paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, ixsEsu);
                paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, nazevEsu);

                // These instances are replaced by the out arguments of the call below.
                OdpovedInfoType odpovedInfo = new OdpovedInfoType();
                RobAplikacniStatusType stavOdpovedi = new RobAplikacniStatusType();

                Log.Debug("NactiZFronty:G");
                // The wait text is shown before the remote call. OnWaitHide runs after the call,
                // in catch and in finally, so WaitHide can fire more than once per call.
                OnWaitText("čekejte, probíhá vyzvednutí výsledku ověření v ROB");

                Log.Debug("NactiZFronty:H");
                var SzrsrobDataSet = poziadavka.OdpovedZFrontyData(FrontaIszrZadostId, out odpovedInfo, out stavOdpovedi, paramAsync);


                Log.Debug("NactiZFronty:I");

                OnWaitHide();


                // A null application status means the call failed, and the request object's error
                // text becomes Status.
                if (stavOdpovedi == null)
                {
                    m_oStatus = poziadavka.ErrInfoTxt;
                }
                else
                {
                    // A status with zero rows also counts as a failure. Only a non-empty row set
                    // is stored.
                    if (SzrsrobDataSet.Szrsrob.Count > 0)
                    {
                        // For example, this gives "OK " followed by the response time as text.
                        m_oStatus = "OK " + odpovedInfo.CasOdpovedi.ToString();
                        m_oVystupData = SzrsrobDataSet;
                        m_oIszrZadostId = odpovedInfo.IszrZadostId;
                        m_oVysledekOvereni = OvereniVSzrRob.OverenoVyzvednutimZFronty;
						m_oOdpovedInfo = odpovedInfo;
                    }
                    else
                    {
                        m_oStatus = poziadavka.ErrInfoTxt;
                    }
                }                
            }
            catch (Exception fronta_ex)
            {
                OnWaitHide();
                m_oMessageBoxText = "Požadavek na asynchronní ověření v SZR se nepodařilo vyzvednout z fronty. " + fronta_ex.Message;
            }
            finally
            {
                OnWaitHide();
                Log.Debug("NactiZFronty:J");
            }

        }

        /// <summary>
        /// Resets the search inputs and outcomes to their starting values before a new operation.
        /// It leaves m_bAdresa, m_Bsi, m_oIxp, m_oAktZnacka, m_oVystupData and
        /// m_oVysledekVypisuUdaju unchanged.
        /// </summary>
        public void ClearStatus()
        {
            m_oAsynchronne = false;
            m_aDuvod = GString.Null; 
            m_oRole = GString.Null;
            m_oIxsEsu = GString.Null;
            m_oEsuNazev = GString.Null;
            m_Aifo = GString.Null;
            // Diacritics-aware comparison is the default after a reset.
            m_oDiakritika = true;
            m_oOPrukaz = GString.Null;
            m_oOpTyp = GString.Null;
            m_oJmeno = GString.Null;
            m_oPrijmeni = GString.Null;
            m_oDatNar = GDate.Null;
            m_oAdresaKod = GInt32.Null;

            m_oOdpovedInfo = null;
            m_oIszrZadostId = "";
            m_oMessageBoxText = GString.Null; 
            m_oStatus = GString.Null;            
            // Neovereno is the starting outcome. Each path that succeeds or rejects criteria
            // replaces it.
            m_oVysledekOvereni = OvereniVSzrRob.Neovereno;
        }

        #endregion
        
        /// <summary>
        /// Same as the next overload with the address criterion enabled.
        /// </summary>
        public void Hledat(string soubor, bool asynchronne, GString duvod, GString role, GString ixsEsu, GString esuNazev, GString aifo, bool diakritika, GString oPrukaz, 
            GString opTyp, GString jmeno, GString prijmeni, GDate datNar, GInt32 adresaKod)
        {
            Hledat(soubor, asynchronne, duvod, role, ixsEsu, esuNazev, aifo, diakritika, oPrukaz, opTyp, jmeno, prijmeni, datNar, adresaKod, true);
        }

        /// <summary>
        /// Same as the full overload, passing GString.Null for ixp and aktZnacka, so the stored
        /// call-log values are overwritten.
        /// </summary>
        public void Hledat(string soubor, bool asynchronne, GString duvod, GString role, GString ixsEsu, GString esuNazev, GString aifo, bool diakritika, 
            GString oPrukaz, GString opTyp, GString jmeno, GString prijmeni, GDate datNar, GInt32 adresaKod, bool adresa)
        {
            Hledat(soubor, asynchronne, duvod, role, ixsEsu, esuNazev, aifo, diakritika, oPrukaz, opTyp, jmeno, prijmeni, datNar, adresaKod, adresa, GString.Null, GString.Null);
        }

        /// <summary>
        /// Main search entry. It resets state, stores every input in fields and then chooses the
        /// search. A non-empty AIFO leads to HledatDleAifoInternal. Otherwise the details are
        /// validated and HledatDleUdaju runs. Invalid details stop the search before any remote
        /// call, with ChybnaVyhledavaciKriteria and an explanatory message.
        /// </summary>
        public void Hledat(string soubor, bool asynchronne, GString duvod, GString role, GString ixsEsu, GString esuNazev, GString aifo, bool diakritika,
            GString oPrukaz, GString opTyp, GString jmeno, GString prijmeni, GDate datNar, GInt32 adresaKod, bool adresa, GString ixp, GString aktZnacka)
        {
            // Must run before the fields are assigned, because it resets many of them.
            ClearStatus();

            m_oAsynchronne = asynchronne;
            m_aDuvod = duvod;
            m_oRole = role;
            m_oIxsEsu = ixsEsu;
            m_oEsuNazev = esuNazev;
            m_Aifo = aifo;
            m_oDiakritika = diakritika;
            m_oOPrukaz = oPrukaz;
            m_oOpTyp = opTyp;
            // Names are trimmed here, so whitespace-only names count as empty in
            // GetRobCtiPodleUdajuData.
            m_oJmeno = new GString(jmeno.BaseValue.Trim());
            m_oPrijmeni = new GString(prijmeni.BaseValue.Trim());
            m_oDatNar = datNar;
            m_oAdresaKod = adresaKod;
            m_bAdresa = adresa;

            m_oIxp = ixp;
            m_oAktZnacka = aktZnacka;

            // Only in debug mode, and only when there is no AIFO but there is an ESU id. An id is
            // looked up for that ESU and HledatDleBsiInternal runs. If that search succeeds it
            // fills m_Aifo, so the check below then picks the AIFO search.
            if (UserProcess.DebugMode)
            {
                if ((m_Aifo == null) || (m_Aifo.IsNullOrEmpty))
                {
                    if ((m_oIxsEsu != null) && (!m_oIxsEsu.IsNullOrEmpty))
                    {
                        GExtPrihlUcet gExtPrihlUcet = new GExtPrihlUcet(UserProcess);
                        // The result counts only when it is non-null and non-empty; otherwise the
                        // BSI search is skipped.
                        GString IdEu = gExtPrihlUcet.GetIdEuDleEsu(new GString("", true), m_oIxsEsu);
                        if ((IdEu != null) && (!IdEu.IsNullOrEmpty))
                        {
                            m_Bsi = IdEu;
                            HledatDleBsiInternal(soubor);
                        }
                    }
                }
            }


            // This check reads m_Aifo after the optional debug step, which may have just filled
            // it.
            if ((m_Aifo == null) || (m_Aifo.IsNullOrEmpty))
            {
                bool kriteriaOK;
                String udajeTxt;

                // Criteria are built here only to validate them. HledatDleUdaju builds them again
                // from the same fields.
                GetRobCtiPodleUdajuData(out kriteriaOK, out udajeTxt);

                // lokalni kontrola validity zadanych udaju
                if ( kriteriaOK == false)
                {
                    m_oMessageBoxText = "Nedostatečná kritéria pro hledání v ROB. Zadejte minimálně jméno, příjmení a datum narození, " +
                                        "nebo jméno, příjmení a adresu (ověřenou v RUIAN), nebo číslo a typ průkazu totožnosti.";
                    // The outcome value lets callers tell invalid input apart from a failed remote
                    // call.
                    m_oVysledekOvereni = OvereniVSzrRob.ChybnaVyhledavaciKriteria;
                    return;
                }

                HledatDleUdaju(soubor);                
            }
            else
            {
                HledatDleAifoInternal(soubor);
            }
        }

        /// <summary>
        /// Sends a ROB search by personal details, capped at 10 records. It is synchronous or
        /// asynchronous depending on m_oAsynchronne. A synchronous hit stores the rows with
        /// OverenoSynchronne. An accepted asynchronous request stores the request id with
        /// ZadanAsynchronniPozadavek. Failures set Status and sometimes MessageBoxText. GException
        /// and GNonFatalException are rethrown to the caller.
        /// </summary>
        private void HledatDleUdaju(string soubor)
        {
            try
            {
                var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();
                // Asynchronous input turns synchronous mode off.
                cfg.WS_SyncMode = !m_oAsynchronne;
			    GRobCtiPodleUdaju poziadavka = new GRobCtiPodleUdaju(UserProcess);

                cfg.ISZR_ZadostInfoIszr.DuvodUcel = m_aDuvod.Value.Trim(); 
                cfg.ISZR_ZadostInfoIszr.AgendovaRole = m_oRole.Value.Trim();
                if (soubor != "")
                {
                    cfg.WS_FakeResponseFile =  soubor;
                }
                poziadavka.SetConfig(cfg);

                // logovani
                var info = new ISZRCallLogInformation();
                info.AktZnacka = m_oAktZnacka;
                info.Ixp = m_oIxp;
                poziadavka.SetCallLogConfig(info);
                

                //povinny request
                RobCtiPodleUdajuType request = new RobCtiPodleUdajuType()
                {
                    AutorizaceInfo = new AutorizaceType1()
                    {
                        SeznamUdaju = "",
                        MaximalniPocetZaznamu = 10,
                        MaximalniPocetZaznamuSpecified = true
                    },
                    Zadost = new RobCtiPodleUdajuTypeZadost()
                    {
                        RobCtiPodleUdajuData = new RobCtiPodleUdajuDataType()
                    }
                };

                //povinny parametr
                Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = new Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString>();
		        paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, m_oIxsEsu);
		        paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, m_oEsuNazev);

                #region sestaveni udaju pro hledani nazacatku
                    bool kriteriaOK;
                    String udajeTxt;

                    // kriteriaOK is not checked again here, because Hledat validated the same
                    // fields before calling this method.
                    request.Zadost.RobCtiPodleUdajuData = GetRobCtiPodleUdajuData(out kriteriaOK, out udajeTxt);
                #endregion

                // Different resource texts are used for the asynchronous and synchronous wait
                // messages, and both get the criteria summary in brackets.
                if (!cfg.WS_SyncMode)
                {
                    OnWaitText(GResources.GetResourceText(27910309) + " (" + udajeTxt + ") ");
                }
                else
                {
                    OnWaitText(GResources.GetResourceText(27910310) + " (" + udajeTxt + ") ");
                }


                OdpovedInfoType odpovedInfo = new OdpovedInfoType();
                RobAplikacniStatusType stavOdpovedi = new RobAplikacniStatusType();

                GSzrsrobDataSet SzrsrobDataSet = poziadavka.RobCtiPodleUdajuData(request, out odpovedInfo, out stavOdpovedi, paramAsync);

                OnWaitHide();

                // A null application status covers two cases: a failure reported in detail, or an
                // asynchronous request that was accepted.
                if (stavOdpovedi == null)
                {
                    // detailnejsi informace o chybe
                    if (odpovedInfo.Status.VysledekDetail != null)
                    {
                        string DetailChyba = "";
                        // Only the second detail entry, index 1, is read, so at least two entries
                        // are needed. For example, ErrInfoTxt "E" with entry 1 having subcode S
                        // and description "D" gives Status "E S D".
                        if ( odpovedInfo.Status.VysledekDetail.Length > 1 )
                        {
                            if (odpovedInfo.Status.VysledekDetail[1] != null)
                            {
                                DetailChyba += " " + odpovedInfo.Status.VysledekDetail[1].VysledekSubKod.ToString();
                            }
                            if ((odpovedInfo.Status.VysledekDetail[1] != null) && (odpovedInfo.Status.VysledekDetail[1].VysledekPopis != null)) 
                            {                            
                                DetailChyba += " " + odpovedInfo.Status.VysledekDetail[1].VysledekPopis.ToString();
                            }
                        }
                        m_oStatus = poziadavka.ErrInfoTxt + DetailChyba;
                    }
                    else
                    {
                        // When there is no detail and the mode is synchronous, nothing is set
                        // here, so Status and MessageBoxText remain as ClearStatus left them.
                        if (!cfg.WS_SyncMode)
                        {
                            // Item0 is the result code that counts as success everywhere in this
                            // class. Here it means the asynchronous request was accepted.
                            if (odpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                            {
                                m_oStatus = GResources.GetResourceText(27910305, new object[] { odpovedInfo.Status.VysledekKod.ToString() });
                                // Keep this id: NactiZFronty needs it to fetch the result later.
                                m_oIszrZadostId = odpovedInfo.IszrZadostId;
                                m_oVysledekOvereni = OvereniVSzrRob.ZadanAsynchronniPozadavek;

                                OnWaitHide();
                                m_oMessageBoxText = GResources.GetResourceText(27910306);
                            }
                            else
                            {
                                m_oStatus = poziadavka.ErrInfoTxt; 
                            }
                        }
                    }
                }
                else
                {
                    // A non-null status still needs at least one row to count as found.
                    if (SzrsrobDataSet.Szrsrob.Count > 0)
                    {
                        m_oStatus = GResources.GetResourceText(27910308, new object[] { odpovedInfo.CasOdpovedi.ToString() });
                        m_oVystupData = SzrsrobDataSet;
                        m_oVysledekOvereni = OvereniVSzrRob.OverenoSynchronne;
                        m_oOdpovedInfo = odpovedInfo;
                    }
                    else
                    {
                        OnWaitHide();
                        // The request object's error text is formatted into a resource message for
                        // the dialog.
                        m_oMessageBoxText = GResources.GetResourceText(27910307, new object[] { poziadavka.ErrInfoTxt });
                        // IndexOf must be greater than zero, so a marker at the very first
                        // character does not match. When one of the markers is found, an extra
                        // resource text is appended after blank-line separators.
                        if (m_oMessageBoxText.ToString().IndexOf("CHYBA_0008") > 0 || m_oMessageBoxText.ToString().IndexOf("Překročen počet") > 0)
                        {
                            m_oMessageBoxText = m_oMessageBoxText + "\n\r\n\r" + GResources.GetResourceText(23420036);
                        }
                        // A second, independent marker check appends a different resource text, so
                        // both extra texts can appear.
                        if (m_oMessageBoxText.ToString().IndexOf("CHYBA_0010") > 0 || m_oMessageBoxText.ToString().IndexOf("ZAZNAMNENALEZEN") > 0)
                        {
                            m_oMessageBoxText = m_oMessageBoxText + "\n\r\n\r" + GResources.GetResourceText(23420037);
                            
                        }
                        m_oStatus = poziadavka.ErrInfoTxt;
                    }
                }
            }
            catch (GNonFatalException ex)
            {
                throw ex;
            }
            catch (GException ex)
            {
                OnWaitHide();
                throw ex;
            }
            finally
            { 
                OnWaitHide();
            }
        }

        /// <summary>
        /// Registers change tracking for one person in asynchronous mode. It runs only when the
        /// PrizIszr configuration flag is on or the session licence value is "DEMO"; otherwise only
        /// a resource message is set. ClearStatus is not called, so when the result code is not
        /// Item0, Status and MessageBoxText keep their earlier values.
        /// </summary>
        public void PrihlasitZmeny(string role, string duvod, GString ixsEsu, GString nazevEsu, GString aifo)
        {

            try
            {
                //aby nebylo mozne odesilat tyto priasly bez toho aniz mam povolen iszr prenos
                if ((UserProcess.Configuration.PrizIszr) || (UserProcess.SessionInfo.LicAdr == "DEMO"))
                {
                    var poziadavka = new GOrgPrihlasAifo(UserProcess);

                    var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();
                    // Reason and role are trimmed and applied unconditionally, unlike the
                    // deregistration methods, which skip blank values.
                    cfg.ISZR_ZadostInfoIszr.DuvodUcel = duvod.Trim();
                    cfg.ISZR_ZadostInfoIszr.AgendovaRole = role.Trim();

                    //aby bylo mozne neustale zadat pozadavek
                    cfg.WS_SyncMode = false;
                    poziadavka.SetConfig(cfg);

                    // logovani
                    var info = new ISZRCallLogInformation();
                    info.AktZnacka = m_oAktZnacka;
                    info.Ixp = m_oIxp;
                    poziadavka.SetCallLogConfig(info);


                    //povinny parametr
                    Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = new Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString>();
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, ixsEsu);
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, nazevEsu);

                    // The dictionary passes the ESU id and name along with the AIFO.
                    var response = poziadavka.OrgPrihlasZmeny(aifo, paramAsync);


                    var odpovedInfo = new OdpovedInfoType();
                    odpovedInfo = response.OdpovedInfo;
                    // Success requires a non-null status with result code Item0.
                    if ((odpovedInfo.Status != null) && odpovedInfo.Status.VysledekKod == VysledekKodType.Item0 )
                    {
                        m_oStatus = "OK. Požadavek na sledování změn osoby byl zaregistrován.";
                        m_oMessageBoxText = GResources.GetResourceText(27910312);
                    }
                }
                else
                {
                    m_oMessageBoxText = GResources.GetResourceText(27910313);
                }

            }
            catch (GException err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Same flow as PrihlasitZmeny, but through GAisvPrihlasId, and only the AIFO is sent with
        /// the registration call.
        /// </summary>
        public void PrihlasitZmenyAisv(string role, string duvod, GString ixsEsu, GString nazevEsu, GString aifo)
        {

            try
            {
                //aby nebylo mozne odesilat tyto priasly bez toho aniz mam povolen iszr prenos
                if ((UserProcess.Configuration.PrizIszr) || (UserProcess.SessionInfo.LicAdr == "DEMO"))
                {
                    var poziadavka = new GAisvPrihlasId(UserProcess);

                    var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();
                    cfg.ISZR_ZadostInfoIszr.DuvodUcel = duvod.Trim();
                    cfg.ISZR_ZadostInfoIszr.AgendovaRole = role.Trim();

                    //aby bylo mozne neustale zadat pozadavek
                    cfg.WS_SyncMode = false;
                    poziadavka.SetConfig(cfg);

                    // logovani
                    var info = new ISZRCallLogInformation();
                    info.AktZnacka = m_oAktZnacka;
                    info.Ixp = m_oIxp;
                    poziadavka.SetCallLogConfig(info);


                    //povinny parametr
                    Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = new Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString>();
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, ixsEsu);
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, nazevEsu);

                    var response = poziadavka.AisvPrihlasId(aifo);


                    var odpovedInfo = new OdpovedInfoType();
                    odpovedInfo = response.OdpovedInfo;
                    // The success test and the texts set are the same as in PrihlasitZmeny.
                    if ((odpovedInfo.Status != null) && odpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {
                        m_oStatus = "OK. Požadavek na sledování změn osoby byl zaregistrován.";
                        m_oMessageBoxText = GResources.GetResourceText(27910312);
                    }
                }
                else
                {
                    m_oMessageBoxText = GResources.GetResourceText(27910313);
                }

            }
            catch (GException err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Passes empty role and reason, so the main overload keeps the factory's defaults for
        /// both.
        /// </summary>
        [Obsolete("Použijte metodu s přidanými parametry pro roli a důvod.", false)]
        public bool OdhlasitZmeny(GString ixsEsu, GString nazevEsu, GString aifo, bool rovnouVyzvednoutZAsyncFronty, DelegateZobrazPocetPokusu delegatePocetPokusu)
        {
            return OdhlasitZmeny(string.Empty, string.Empty, ixsEsu, nazevEsu, aifo, rovnouVyzvednoutZAsyncFronty, delegatePocetPokusu);
        }

        /// <summary>
        /// Passes empty role and reason, without any queue pickup.
        /// </summary>
        [Obsolete("Použijte metodu s přidanými parametry pro roli a důvod.", false)]
        public bool OdhlasitZmeny(GString ixsEsu, GString nazevEsu, GString aifo)
        {
            return OdhlasitZmeny(string.Empty, string.Empty, ixsEsu, nazevEsu, aifo, false, null);
        }

        /// <summary>
        /// Submits the deregistration only, with no queue pickup.
        /// </summary>
        public bool OdhlasitZmeny(string role, string duvod, GString ixsEsu, GString nazevEsu, GString aifo)
        {
            return OdhlasitZmeny(role, duvod, ixsEsu, nazevEsu, aifo, false, null);
        }

        /// <summary>
        /// Deregisters change tracking for an AIFO in asynchronous mode. On Item0, the returned
        /// request id is stored and the method returns true. If requested, it then polls the queue
        /// up to three times with pauses of 1, 5 and 10 seconds, blocking the calling thread for up
        /// to 16 seconds. The return value reflects only the accepted submission, not whether a
        /// pickup succeeded. delegatePocetPokusu must be non-null whenever pickup is requested.
        /// </summary>
        public bool OdhlasitZmeny(string role, string duvod, GString ixsEsu, GString nazevEsu, GString aifo, bool rovnouVyzvednoutZAsyncFronty, DelegateZobrazPocetPokusu delegatePocetPokusu)
        {
            bool vratit = false;
            bool vsechnoOK = false;

            try
            {
                //aby nebylo mozne odesilat tyto priasly bez toho aniz mam povolen iszr prenos
                if ((UserProcess.Configuration.PrizIszr) || (UserProcess.SessionInfo.LicAdr == "DEMO"))
                {
                    var poziadavka = new GOrgPrihlasAifo(UserProcess);

                    var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();

                    // A blank reason or role leaves the factory value in place, which is what the
                    // obsolete overloads rely on.
                    if (duvod.Trim() != string.Empty)
                    {
                        cfg.ISZR_ZadostInfoIszr.DuvodUcel = duvod.Trim();
                    }

                    if (role.Trim() != string.Empty)
                    {
                        cfg.ISZR_ZadostInfoIszr.AgendovaRole = role.Trim();
                    }

                    cfg.WS_SyncMode = false;
                    poziadavka.SetConfig(cfg);

                    // logovani
                    var info = new ISZRCallLogInformation();
                    info.AktZnacka = m_oAktZnacka;
                    info.Ixp = m_oIxp;
                    poziadavka.SetCallLogConfig(info);


                    //povinny parametr
                    var paramAsync = new Dictionary<ParametryAsyncUlozeni, GString>();
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, ixsEsu);
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, nazevEsu);

                    var response = poziadavka.OrgOdhlasZmeny(aifo, paramAsync);


                    var odpovedInfo = new OdpovedInfoType();
                    odpovedInfo = response.OdpovedInfo;
                    if ((odpovedInfo.Status != null) && odpovedInfo.Status.VysledekKod == VysledekKodType.Item0 )
                    {

                        m_oStatus = "OK." + GResources.GetResourceText(27910314);
                        m_oMessageBoxText = GResources.GetResourceText(27910314);
                        // Goes through the IszrZadostId property, so the stored id is what each
                        // pickup below receives.
                        IszrZadostId = odpovedInfo.IszrZadostId;
                        vratit = true;

                        if (rovnouVyzvednoutZAsyncFronty)
                        {
                            // The callback gets a resource text with the attempt number, here
                            // "1/3", before the first pause.
                            delegatePocetPokusu(GResources.GetResourceText(23420029) + "1/3," + GResources.GetResourceText(23420030));
                            System.Threading.Thread.Sleep(1000);
                            if (this.VyzvednoutZFrontyOdhlaseni(IszrZadostId, ixsEsu ))
                                vsechnoOK = true;

                            // A later attempt runs only if every earlier one failed. A successful
                            // pickup sets the success message and Status in
                            // VyzvednoutZFrontyOdhlaseni.
                            if (!vsechnoOK)
                            {
                                delegatePocetPokusu(GResources.GetResourceText(23420029) + "2/3," + GResources.GetResourceText(23420030));
                                System.Threading.Thread.Sleep(5000);
                                if (this.VyzvednoutZFrontyOdhlaseni(IszrZadostId, ixsEsu))
                                    vsechnoOK = true;
                            }

                            if (!vsechnoOK)
                            {
                                delegatePocetPokusu(GResources.GetResourceText(23420029) + "3/3," + GResources.GetResourceText(23420030));
                                System.Threading.Thread.Sleep(10000);
                                if (this.VyzvednoutZFrontyOdhlaseni(IszrZadostId, ixsEsu))
                                    vsechnoOK = true;
                            }




                        }
                    }
                }
                else
                {
                    m_oMessageBoxText = GResources.GetResourceText(27910313);
                }
            }
            catch (GException err)
            {
                throw err;
            }
            return vratit;

        }

        /// <summary>
        /// Picks up the deregistration result once, as a synchronous queue call keyed by the
        /// request id. Only the ESU id is passed. It returns true only when the response, its
        /// result, its response info and its status are all present and the code is Item0. Only a
        /// success changes MessageBoxText and Status.
        /// </summary>
        private bool VyzvednoutZFrontyOdhlaseni(string iszrZadostId, string ixsEsu)
        {
            var vratit = false;
            var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();

            var poziadavka = new GRobAsyncOdpovedZFronty(UserProcess);

            cfg.WS_SyncMode = true;
            poziadavka.SetConfig(cfg);

            //povinny parametr
            var paramAsync = new Dictionary<ParametryAsyncUlozeni, GString>();
            paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, ixsEsu);

            var response = poziadavka.OdpovedZFronty(iszrZadostId, paramAsync);

            // Each level is checked for null in order, so a partial response counts as not yet
            // ready instead of throwing.
            if (response != null && 
                response.IszrResult != null && 
                response.IszrResult.OdpovedInfo != null &&
                response.IszrResult.OdpovedInfo.Status != null &&
                response.IszrResult.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
            {
                vratit = true;
                m_oMessageBoxText = "Odhlášení sledování změn osoby proběhlo v pořádku.";
                m_oStatus = m_oMessageBoxText;
            }

            return vratit;
        }


        /// <summary>
        /// Same flow as the main OdhlasitZmeny, but deregistration goes through GAisvOdhlasId with
        /// the AIFO alone. The queue polling still uses VyzvednoutZFrontyOdhlaseni. It returns true
        /// once the deregistration is accepted, whatever the polling outcome.
        /// </summary>
        public bool OdhlasitZmenyAisv(string role, string duvod, GString ixsEsu, GString nazevEsu, GString aifo, bool rovnouVyzvednoutZAsyncFronty, DelegateZobrazPocetPokusu delegatePocetPokusu)
        {
            bool vratit = false;
            bool vsechnoOK = false;

            try
            {
                //aby nebylo mozne odesilat tyto priasly bez toho aniz mam povolen iszr prenos
                if ((UserProcess.Configuration.PrizIszr) || (UserProcess.SessionInfo.LicAdr == "DEMO"))
                {
                    var poziadavka = new GAisvPrihlasId(UserProcess);

                    var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();

                    if (duvod.Trim() != string.Empty)
                    {
                        cfg.ISZR_ZadostInfoIszr.DuvodUcel = duvod.Trim();
                    }

                    if (role.Trim() != string.Empty)
                    {
                        cfg.ISZR_ZadostInfoIszr.AgendovaRole = role.Trim();
                    }

                    cfg.WS_SyncMode = false;
                    poziadavka.SetConfig(cfg);

                    // logovani
                    var info = new ISZRCallLogInformation();
                    info.AktZnacka = m_oAktZnacka;
                    info.Ixp = m_oIxp;
                    poziadavka.SetCallLogConfig(info);


                    //povinny parametr
                    var paramAsync = new Dictionary<ParametryAsyncUlozeni, GString>();
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, ixsEsu);
                    paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, nazevEsu);

                    var response = poziadavka.AisvOdhlasId(aifo);


                    var odpovedInfo = new OdpovedInfoType();
                    odpovedInfo = response.OdpovedInfo;
                    if ((odpovedInfo.Status != null) && odpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {

                        m_oStatus = "OK." + GResources.GetResourceText(27910314);
                        m_oMessageBoxText = GResources.GetResourceText(27910314);
                        IszrZadostId = odpovedInfo.IszrZadostId;
                        vratit = true;

                        // The same three attempts with 1, 5 and 10 second pauses as in
                        // OdhlasitZmeny.
                        if (rovnouVyzvednoutZAsyncFronty)
                        {
                            delegatePocetPokusu(GResources.GetResourceText(23420029) + "1/3," + GResources.GetResourceText(23420030));
                            System.Threading.Thread.Sleep(1000);
                            if (this.VyzvednoutZFrontyOdhlaseni(IszrZadostId, ixsEsu))
                                vsechnoOK = true;

                            if (!vsechnoOK)
                            {
                                delegatePocetPokusu(GResources.GetResourceText(23420029) + "2/3," + GResources.GetResourceText(23420030));
                                System.Threading.Thread.Sleep(5000);
                                if (this.VyzvednoutZFrontyOdhlaseni(IszrZadostId, ixsEsu))
                                    vsechnoOK = true;
                            }

                            if (!vsechnoOK)
                            {
                                delegatePocetPokusu(GResources.GetResourceText(23420029) + "3/3," + GResources.GetResourceText(23420030));
                                System.Threading.Thread.Sleep(10000);
                                if (this.VyzvednoutZFrontyOdhlaseni(IszrZadostId, ixsEsu))
                                    vsechnoOK = true;
                            }
                        }
                    }
                }
                else
                {
                    m_oMessageBoxText = GResources.GetResourceText(27910313);
                }
            }
            catch (GException err)
            {
                throw err;
            }
            return vratit;

        }

        /// <summary>
        /// Sends an asynchronous request for a usage listing of an AIFO between two dates, and
        /// returns the request id for a later VypisVyuzitiVyzvednout. The returned id is an empty
        /// GString unless the result code is Item0. Only the reason is set on the configuration.
        /// paramAsync is passed through unchanged and may be null.
        /// </summary>
        public GString VypisVyuziti(GString aifo, GDateTime datOd, GDateTime datDo, GString duvodUcel, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            GString iszrZadostId = new GString("", true);
            // Reset at the start so that a failed or refused call does not leave an earlier OK in
            // place.
            m_oVysledekVypisuUdaju = VysledekVypisuUdaju.Neurceno;

            try
            {
                //aby nebylo mozne odesilat tyto priasly bez toho aniz mam povolen iszr prenos
                if ((UserProcess.Configuration.PrizIszr) || (UserProcess.SessionInfo.LicAdr == "DEMO"))
                {
                    var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();
                    cfg.ISZR_ZadostInfoIszr.DuvodUcel = duvodUcel;
                    cfg.WS_SyncMode = false;

                    var poziadavka = new GRobVypisVyuziti(UserProcess);
                    poziadavka.SetConfig(cfg);

                    OnWaitText("Probíhá spojení s SZR - odeslání požadavku o výpis údajů");

                    var response = poziadavka.RobVypisVyuziti(aifo, paramAsync, datOd, datDo);  //Funkcni rozhrani
                    
                    var odpovedInfo = new OdpovedInfoType();
                    odpovedInfo = response.OdpovedInfo;
                    // A null status leaves Status and MessageBoxText unchanged; only a non-Item0
                    // code sets the error text.
                    if (odpovedInfo.Status != null)
                    {
                        if (odpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                        {

                            m_oStatus = "OK. ";
                            m_oMessageBoxText = "Požadavek na výpis údajů byl zpracován.";
                            m_oVysledekVypisuUdaju = VysledekVypisuUdaju.OK;
                            iszrZadostId = odpovedInfo.IszrZadostId;
                        }
                        else
                        {
                            m_oMessageBoxText = poziadavka.ErrInfoTxt;
                        }
                    }
                }
                else
                {
                    m_oMessageBoxText = GResources.GetResourceText(27910313);
                }

                // The wait text is hidden before returning, and once more in finally.
                OnWaitHide();
                return iszrZadostId;
            }
            catch (GException err)
            {
                throw err;
            }
            finally
            {
                OnWaitHide();
            }
        }

        /// <summary>
        /// Picks up a usage listing from the queue, as a synchronous call keyed by the request id.
        /// It returns true on Item0. The out date, when present, marks the listing as complete only
        /// up to that date, and the date is appended to the dialog text. Any exception is caught
        /// and turned into MessageBoxText.
        /// </summary>
        public bool VypisVyuzitiVyzvednout(GString iszrZadostId, GString duvodUcel, out GDateTime datumDo)
        {
            bool vratit = false;
            datumDo = new GDateTime();

            // ClearStatus does not reset m_oVysledekVypisuUdaju, so after a failed pickup it still
            // holds whatever an earlier call set.
            ClearStatus();

            var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();
            cfg.ISZR_ZadostInfoIszr.DuvodUcel = duvodUcel;

            GRobAsyncOdpovedZFronty poziadavka = new GRobAsyncOdpovedZFronty(UserProcess);

            try
            {
                cfg.WS_SyncMode = true;
                    
                poziadavka.SetConfig(cfg);

                var odpovedInfo = new OdpovedInfoType();
                RobAplikacniStatusType stavOdpovedi;

                OnWaitText("čekejte, probíhá vyzvednutí výsledku ověření v ROB");

                // No extra parameters are passed; only the id and the configuration identify the
                // request.
                datumDo = poziadavka.OdpovedZFrontyVypisVyuziti(iszrZadostId, out odpovedInfo, out stavOdpovedi, null);

                OnWaitHide();


                // A null application status means failure, and the same error text goes to both
                // Status and MessageBoxText.
                if (stavOdpovedi == null)
                {
                    m_oStatus = poziadavka.ErrInfoTxt;
                    m_oMessageBoxText = poziadavka.ErrInfoTxt;
                }
                else
                {
                    if (odpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                    {
                        m_oStatus = "OK. ";
                        m_oMessageBoxText = "Požadavek na výpis údajů byl úspěšně vyzvednut z fronty.";
                        // A non-null date that is not IsNull is the marker of an incomplete
                        // listing.
                        if ((datumDo != null) && (!datumDo.IsNull))
                            m_oMessageBoxText += " Výpis ale nebyl vyhotoven celý, pouze do datumu: " + datumDo.ToString();
                        m_oVysledekVypisuUdaju = VysledekVypisuUdaju.OK;
                        iszrZadostId = odpovedInfo.IszrZadostId;
                        vratit = true;
                    }
                    else
                    {
                        m_oMessageBoxText = poziadavka.ErrInfoTxt;
                    }
                }
            }
            catch (Exception fronta_ex)
            {
                OnWaitHide();
                m_oMessageBoxText = "Požadavek na asynchronní ověření v SZR se nepodařilo vyzvednout z fronty. " + fronta_ex.Message;
            }
            finally
            {
                OnWaitHide();
            }
            return vratit;
        }
        
        /// <summary>
        /// Copies each row of the Szrlrob table into a new GSzrsrobDataSet, keeping the row order.
        /// An empty input gives an empty dataset. The arguments are passed by position, so their
        /// order must match the parameters of AddSzrsrobRow exactly. The only value that changes is
        /// misto_naroz_cr, where a null becomes GInt32 zero.
        /// </summary>
        public static GSzrsrobDataSet ConvertSzrlrobToSzrsrob(GSzrlrobDataSet vstup)
        {
            // Konvertovany navrat je tu kvuli staremu rozhrani, 
            // který potřebuje zpřístupnit požadované údaje jako jeden řádek dat
            GSzrsrobDataSet vystup = new GSzrsrobDataSet();

            foreach (var row in vstup.Szrlrob)
            {
                vystup.Szrsrob.AddSzrsrobRow
                    (
                        row.aifo,
                        row.adresni_misto_kod,
                        row.stav_adr_pobytu,
                        row.datum_narozeni,
                        row.datum_umrti,
                        row.dat_prav_moc_umrti,
                        row.jmeno,
                        row.prijmeni,
                        row.stav_doruc_adr,
                        row.doruc_adr_cr,
                        row.doruc_adr_ostatni,
                        row.stav_misto_naroz,
                        row.misto_naroz_cr.IsNull ? new GInt32(0) : row.misto_naroz_cr,
                        row.misto_naroz_svet,
                        row.stav_misto_umrti,
                        row.misto_umrti_cr,
                        row.misto_umrti_svet,
                        row.cas_odpovedi,
                        row.ovm,
                        row.ais,
                        row.agenda,
                        row.stat_kod_narozeni,
                        row.stat_kod_umrti,
                        row.id_ds,
                        row.misto_nar_obec,
                        row.misto_umr_obec,
                        row.stav_id_ds,
                        row.stav_datum_naroz,
                        row.stav_datum_umrti,
                        row.stav_dat_pra_umr,
                        row.stav_jmeno,
                        row.stav_prijmeni,
                        row.stav_aifo,

                        row.zmn_aifo,
                        row.zmn_adr_pobytu,
                        row.zmn_doruc_adr,
                        row.zmn_misto_naroz,
                        row.zmn_misto_umrti,
                        row.zmn_id_ds,
                        row.zmn_datum_naroz,
                        row.zmn_datum_umrti,
                        row.zmn_dat_pra_umr,
                        row.zmn_jmeno,
                        row.zmn_prijmeni,

                        row.adresa_urad,

                        row.email,
                        row.zmn_email,
                        row.omezeni_svp,
                        row.zmn_omezeni_svp,
                        row.pohlavi,
                        row.zmn_pohlavi,
                        row.rod_par_stav,
                        row.zmn_rod_par_stav,
                        row.rod_prijmeni,
                        row.zmn_rod_prijmeni,
                        row.telefon,
                        row.zmn_telefon,
                        row.stav_email,
                        row.stav_omezeni_svp,
                        row.stav_pohlavi,
                        row.stav_rod_par_stav,
                        row.stav_rod_prijmeni,
                        row.stav_telefon

                        );
            }

            return vystup;
        }
        /// <summary>
        /// Hledani dle AIFO
        /// </summary>
        /// <param name="soubor">Pro testovaci ucely na localhostu, v produkcnim provozu se nepouziva</param>
        /// <param name="asynchronne">TRUE - V pripade zadani vetsiho poctu indentifikatoru provest hledani asynchronne (PODLE SEKVENCNI DIAGRAMY NA REGISTRECNI MISTE)</param>
        /// <param name="duvod">Duvod dotazu do ROB</param>
        /// <param name="role">Agendova role</param>
        /// <param name="aifo">AIFO identifikatory, najednou je možné zadat max.20000 identifikátorů, v případě zadání vyššího počtu identifikátorů bude příznak asynchronne automaticky přepnut do hodnoty TRUE</param>
        public void HledatDleAifo(string soubor, bool asynchronne, GString duvod, GString role, GString ixsEsu, GString aifo)
        {
            // ClearStatus also clears m_oEsuNazev, and this method does not set it, so the
            // ESU_NAZEV parameter is sent as GString.Null.
            ClearStatus();

            m_oAsynchronne = asynchronne;
            m_aDuvod = duvod;
            m_oRole = role;
            m_oIxsEsu = ixsEsu;
            m_Aifo = aifo;

            HledatDleAifoInternal(soubor);            
        }


        /// <summary>
        /// Sends a ROB search by AIFO in synchronous or asynchronous mode, and sets results the
        /// same way HledatDleUdaju does. The difference is error handling. Any VysledekDetail
        /// counts as failure, with a formatted dialog text. Exceptions other than GException are
        /// wrapped in a GEsuClientException that carries two resource ids and the original
        /// exception.
        /// </summary>
        private void HledatDleAifoInternal(string soubor)
        {
            try
            {
                var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();
                cfg.WS_SyncMode = !m_oAsynchronne;
                GRobCtiAifo poziadavka = new GRobCtiAifo(UserProcess);

                // BaseValueTrimmed yields the trimmed reason and role for the configuration.
                cfg.ISZR_ZadostInfoIszr.DuvodUcel = m_aDuvod.BaseValueTrimmed;
                cfg.ISZR_ZadostInfoIszr.AgendovaRole = m_oRole.BaseValueTrimmed;
                if (soubor != "")
                {
                    cfg.WS_FakeResponseFile = soubor;
                }
                poziadavka.SetConfig(cfg);

                // logovani
                var info = new ISZRCallLogInformation();
                info.AktZnacka = m_oAktZnacka;
                info.Ixp = m_oIxp;
                poziadavka.SetCallLogConfig(info);


                //povinny parametr
                Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = new Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString>();
                paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, m_oIxsEsu);
                paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, m_oEsuNazev);

                // The asynchronous and synchronous wait messages use different resource texts,
                // without a criteria summary.
                if (!cfg.WS_SyncMode)
                {
                    OnWaitText(GResources.GetResourceText(27910303));
                }
                else
                {
                    OnWaitText(GResources.GetResourceText(27910304));
                }

                OdpovedInfoType odpovedInfo = new OdpovedInfoType();
                RobAplikacniStatusType stavOdpovedi = new RobAplikacniStatusType();

                // The whole stored AIFO value is passed in a single call.
                GSzrsrobDataSet SzrsrobDataSet = poziadavka.RobCtiAifoData(m_Aifo, out odpovedInfo, out stavOdpovedi, paramAsync);

                OnWaitHide();


                if (stavOdpovedi == null)
                {

                    // The presence of any detail entry counts as failure; its content is not read
                    // here.
                    if (odpovedInfo.Status.VysledekDetail != null)
                    {
                        OnWaitHide();
                        m_oStatus = poziadavka.ErrInfoTxt;
                        m_oMessageBoxText = GResources.GetResourceText(27910301, new Object[] { poziadavka.ErrInfoTxt });
                    }
                    else
                    {
                        // When there is no detail and the mode is synchronous, Status and
                        // MessageBoxText stay cleared.
                        if (!cfg.WS_SyncMode)
                        {
                            if (odpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                            {
                                m_oStatus = GResources.GetResourceText(27910305, new Object[] { odpovedInfo.Status.VysledekKod.ToString() });
                                m_oIszrZadostId = odpovedInfo.IszrZadostId;
                                m_oVysledekOvereni = OvereniVSzrRob.ZadanAsynchronniPozadavek;

                                OnWaitHide();
                                m_oMessageBoxText = GResources.GetResourceText(27910306);
                            }
                            else
                            {
                                m_oStatus = poziadavka.ErrInfoTxt; 
                            }                                
                        }
                    }
                }
                else
                {
                    // Success needs at least one row. An empty result sets the same formatted
                    // failure text as the detail case.
                    if (SzrsrobDataSet.Szrsrob.Count > 0)
                    {
                        m_oStatus = GResources.GetResourceText(27910302, new Object[] { odpovedInfo.CasOdpovedi.ToString() });
                        m_oVystupData = SzrsrobDataSet;
                        m_oVysledekOvereni = OvereniVSzrRob.OverenoSynchronne;
                        m_oOdpovedInfo = odpovedInfo;
                    }
                    else
                    {
                        OnWaitHide();
                        m_oMessageBoxText = GResources.GetResourceText(27910301, new Object[] { poziadavka.ErrInfoTxt });
                        m_oStatus = poziadavka.ErrInfoTxt;
                    }
                }
            }
            catch (GNonFatalException ex)
            {
                throw ex;
            }
            catch (GException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                OnWaitHide();
                throw new GEsuClientException(27910301, 27910311, ex);
            }
            finally
            {
                OnWaitHide();
            }
        }

        /// <summary>
        /// Resolves the id in m_Bsi to an AIFO through EidentitaCtiAifoData, using the same
        /// configuration steps as the AIFO search. On success it stores the AIFO in m_Aifo and sets
        /// OverenoSynchronne with the response info, but no rows. Hledat then runs the AIFO search
        /// with the stored value. Wrapped exceptions use a different first resource id from the
        /// AIFO search.
        /// </summary>
        private void HledatDleBsiInternal(string soubor)
        {
            try
            {
                var cfg = new GISZRConfigurationFactory(UserProcess).CreateISZRGINISConfiguration();
                cfg.WS_SyncMode = !m_oAsynchronne;
                GRobCtiAifo poziadavka = new GRobCtiAifo(UserProcess);

                cfg.ISZR_ZadostInfoIszr.DuvodUcel = m_aDuvod.BaseValueTrimmed;
                cfg.ISZR_ZadostInfoIszr.AgendovaRole = m_oRole.BaseValueTrimmed;
                if (soubor != "")
                {
                    cfg.WS_FakeResponseFile = soubor;
                }
                poziadavka.SetConfig(cfg);

                // logovani
                var info = new ISZRCallLogInformation();
                info.AktZnacka = m_oAktZnacka;
                info.Ixp = m_oIxp;
                poziadavka.SetCallLogConfig(info);


                //povinny parametr
                Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = new Dictionary<global::Telvovio.SzrRob.Interface.ParametryAsyncUlozeni, GString>();
                paramAsync.Add(ParametryAsyncUlozeni.ESU_ID, m_oIxsEsu);
                paramAsync.Add(ParametryAsyncUlozeni.ESU_NAZEV, m_oEsuNazev);

                if (!cfg.WS_SyncMode)
                {
                    OnWaitText(GResources.GetResourceText(27910303));
                }
                else
                {
                    OnWaitText(GResources.GetResourceText(27910304));
                }

                OdpovedInfoType odpovedInfo = new OdpovedInfoType();
                // This call reports its status with a different type from the ROB searches,
                // NiaAplikacniStatusType.
                NiaAplikacniStatusType stavOdpovedi = new NiaAplikacniStatusType();

                GString aifo = poziadavka.EidentitaCtiAifoData(m_Bsi, out odpovedInfo, out stavOdpovedi, paramAsync);

                OnWaitHide();


                if (stavOdpovedi == null)
                {

                    if (odpovedInfo.Status.VysledekDetail != null)
                    {
                        OnWaitHide();
                        m_oStatus = poziadavka.ErrInfoTxt;
                        m_oMessageBoxText = GResources.GetResourceText(27910301, new Object[] { poziadavka.ErrInfoTxt });
                    }
                    else
                    {
                        if (!cfg.WS_SyncMode)
                        {
                            if (odpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                            {
                                m_oStatus = GResources.GetResourceText(27910305, new Object[] { odpovedInfo.Status.VysledekKod.ToString() });
                                m_oIszrZadostId = odpovedInfo.IszrZadostId;
                                m_oVysledekOvereni = OvereniVSzrRob.ZadanAsynchronniPozadavek;

                                OnWaitHide();
                                m_oMessageBoxText = GResources.GetResourceText(27910306);
                            }
                            else
                            {
                                m_oStatus = poziadavka.ErrInfoTxt;
                            }
                        }
                    }
                }
                else
                {
                    // The returned AIFO must be neither GString.Null nor empty to count as found.
                    if ((aifo != GString.Null)&&(!aifo.IsNullOrEmpty))
                    {
                        // This assignment is what sends Hledat's later check into the AIFO search.
                        m_Aifo = aifo;
                        m_oStatus = GResources.GetResourceText(27910302, new Object[] { odpovedInfo.CasOdpovedi.ToString() });
                        m_oVysledekOvereni = OvereniVSzrRob.OverenoSynchronne;
                        m_oOdpovedInfo = odpovedInfo;
                    }
                    else
                    {
                        OnWaitHide();
                        m_oMessageBoxText = GResources.GetResourceText(27910301, new Object[] { poziadavka.ErrInfoTxt });
                        m_oStatus = poziadavka.ErrInfoTxt;
                    }
                }
            }
            catch (GNonFatalException ex)
            {
                throw ex;
            }
            catch (GException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                OnWaitHide();
                throw new GEsuClientException(23400095, 27910311, ex);
            }
            finally
            {
                OnWaitHide();
            }
        }

        #region WAITER
        /// <summary>
        /// Raised with the progress text before a remote call.
        /// </summary>
        public event EventHandler<GWaitTextEventArgs> WaitText;
        /// <summary>
        /// Raises WaitText only when it has subscribers, so the class also works without a user
        /// interface attached.
        /// </summary>
        private void OnWaitText(string text)
        {
            if (WaitText != null)
                WaitText(this, new GWaitTextEventArgs(text));
        }
        /// <summary>
        /// Raised to hide the progress text. Most operations raise it several times per call, so
        /// handlers should tolerate repeats.
        /// </summary>
        public event EventHandler WaitHide;   //for_WAITER
        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void OnWaitHide()
        {
            if (WaitHide != null)  //for_WAITER
                WaitHide(this, EventArgs.Empty);
        }
        #endregion

    }
}
