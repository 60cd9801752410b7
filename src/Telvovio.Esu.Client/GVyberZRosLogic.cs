/*
 * Runs company lookups by identification number (ICO) against the ROS registry through the ISZR
 * services and keeps the outcome for the calling screen. Hledat sends a single-ICO request, and
 * HledatE258 sends a list request holding one ICO. Both clear the previous status, build an ISZR
 * configuration with reason and agenda role, optionally point it at a fake response file, and call
 * the service. They then set VystupData, Status, MessageBoxText, IszrZadostId and VysledekOvereni
 * from the answer. In asynchronous mode only the request id is kept, and NactiZFronty fetches the
 * answer from the queue by that id; WaitText and WaitHide bracket each service call.
 */
namespace Telvovio.Esu.Client
{
    using Telvovio.Esu.Interface;
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    using Telvovio.General.ApplicationInterface;
    using Telvovio.Iszr.Client;
    using Telvovio.Iszr.Interface;
    using Telvovio.SzrRos.Client;
    using Telvovio.SzrRos.Interface;
    using System;
    using System.Collections.Generic;

    public class GVyberZRosLogic : GAppLogicClient
    {
        /// <summary>
        /// Replaced only on a successful answer and not reset by ClearStatus, so it keeps the
        /// dataset of the last success.
        /// </summary>
        private GRosDataSet m_oVystupData;
        private OdpovedInfoType m_oOdpovedInfo;
        private OvereniVSzrRob m_oVysledekOvereni;
        private VysledekVypisuUdaju m_oVysledekVypisuUdaju;
        /// <summary>
        /// Filled after an accepted asynchronous request or a synchronous success; it is the key
        /// NactiZFronty needs to collect the queued answer.
        /// </summary>
        private string m_oIszrZadostId = "";
        private GString m_oMessageBoxText = GString.Null;
        private GString m_oStatus = GString.Null;

        public GVyberZRosLogic(Telvovio.General.ApplicationClient.GUserProcess userProcess) : base(userProcess)
        {
        }

        /// <summary>
        /// Collects the answer to an earlier asynchronous request identified by iszrZadostId. It
        /// does not call ClearStatus, so fields it does not set keep their earlier values. Unlike
        /// the search methods, it catches every exception and turns it into MessageBoxText instead
        /// of rethrowing.
        /// </summary>
        private void NactiZFronty(Telvovio.General.GString iszrZadostId, string soubor, Telvovio.General.GString duvod, Telvovio.General.GString role, Telvovio.General.GString ico, Telvovio.General.GString ixsEsu, Telvovio.General.GString obJmeno)
        {
            ISZRConfiguration configuration = new GISZRConfigurationFactory(base.UserProcess).CreateISZRGINISConfiguration();
            GRosServices services = new GRosServices(base.UserProcess);
            configuration.ISZR_ZadostInfoIszr.DuvodUcel = duvod.Value.Trim();
            configuration.ISZR_ZadostInfoIszr.AgendovaRole = role.Value.Trim();
            // An empty string means a real service call; any other value makes the configuration
            // read the answer from that file.
            if (soubor != "")
            {
                configuration.WS_FakeResponseFile = soubor;
            }
            services.SetConfig(configuration);
            try
            {
                // The ESU id entry is built as the ICO, a space and the name, whereas the search
                // methods pass the ESU name alone.
                Dictionary<ParametryAsyncUlozeni, GString> prevzateUdaje = new Dictionary<ParametryAsyncUlozeni, GString> {
                    { ParametryAsyncUlozeni.IXSESU_ID, ixsEsu.Value },
                    { ParametryAsyncUlozeni.IXSESU_ESUID, ico.Value + " " + obJmeno.Value }
                };
                OdpovedInfoType odpovedInfo = new OdpovedInfoType();
                AplikacniStatusType stavOdpovedi = new AplikacniStatusType();
                this.OnWaitText("čekejte, probíhá vyzvednutí výsledku ověření v ROS");
                GRosDataSet sourceDataset = services.IszrAsyncOdpovedZFrontyData(iszrZadostId.Value, ref odpovedInfo, ref stavOdpovedi, prevzateUdaje);
                this.OnWaitHide();
                // stavOdpovedi starts as a fresh object passed by ref, so null here means the
                // service replaced it; only the service error text is kept.
                if (stavOdpovedi == null)
                {
                    this.m_oStatus = services.ErrInfoTxt;
                }
                else if (this.JeAktivniZaznamVSzrsost(sourceDataset))
                {
                    this.m_oVystupData = sourceDataset;
                    this.m_oStatus = "OK čas odpovědi SZR: " + odpovedInfo.CasOdpovedi.ToString();
                    this.m_oVysledekOvereni = OvereniVSzrRob.OverenoVyzvednutimZFronty;
                    this.m_oOdpovedInfo = odpovedInfo;
                }
                else
                {
                    this.m_oMessageBoxText = GResources.GetResourceText(0x1a9e0ab, new object[] { services.ErrInfoTxt });
                    this.m_oStatus = services.ErrInfoTxt;
                }
            }
            catch (Exception exception)
            {
                this.OnWaitHide();
                this.m_oMessageBoxText = "Požadavek na asynchronní ověření v SZR se nepodařilo vyzvednout z fronty." + exception.Message;
            }
            finally
            {
                this.OnWaitHide();
            }
        }

        /// <summary>
        /// Throws GNonFatalException when ico is blank, before any request is sent. The asynchronne
        /// argument switches the configuration out of sync mode, which changes both the wait
        /// message and how the answer is judged below.
        /// </summary>
        public void Hledat(string soubor, bool asynchronne, GString duvod, GString role, GString ico, GString ixsEsu, GString esuNazev)
        {
            this.ClearStatus();
            ISZRConfiguration configuration = new GISZRConfigurationFactory(base.UserProcess).CreateISZRGINISConfiguration();
            configuration.WS_SyncMode = !asynchronne;
            GRosServices services = new GRosServices(base.UserProcess);
            configuration.ISZR_ZadostInfoIszr.DuvodUcel = duvod.BaseValueTrimmed;
            configuration.ISZR_ZadostInfoIszr.AgendovaRole = role.BaseValueTrimmed;
            try
            {
                if (soubor != "")
                {
                    configuration.WS_FakeResponseFile = soubor;
                }
                services.SetConfig(configuration);
                if (ico.IsBlank(true))
                {
                    throw new GNonFatalException(0x1650e9c, 0x1a9e0b3, new object[] { esuNazev, ixsEsu });
                }
                int icoCislo = 0;
                // A non-numeric ICO is not rejected: TryParse leaves icoCislo at 0 and the request
                // is sent with 0.
                int.TryParse(ico.Value, out icoCislo);
                // Asks for at most 10 records, with an empty SeznamUdaju string as the requested
                // data list.
                RosCtiIco2Type interfaceData = new RosCtiIco2Type {
                    AutorizaceInfo = new AutorizaceType1 {
                        SeznamUdaju = "",
                        MaximalniPocetZaznamu = 10,
                        MaximalniPocetZaznamuSpecified = true
                    },
                    Zadost = new RosCtiIco2TypeZadost
                    {
                        RosCtiIco2Data = new RosCtiIco2DataType {
                            Ico = icoCislo
                        }
                    }
                };
                Dictionary<ParametryAsyncUlozeni, GString> prevzateUdaje = new Dictionary<ParametryAsyncUlozeni, GString> {
                    { ParametryAsyncUlozeni.IXSESU_ID, ixsEsu },
                    { ParametryAsyncUlozeni.IXSESU_ESUID, esuNazev }
                };
                if (!configuration.WS_SyncMode)
                {
                    this.OnWaitText(GResources.GetResourceText(0x1a9e0b0));
                }
                else
                {
                    this.OnWaitText(GResources.GetResourceText(0x1a9e0b1));
                }
                OdpovedInfoType odpovedInfo = new OdpovedInfoType();
                AplikacniStatusType stavOdpovedi = new AplikacniStatusType();
                GRosDataSet sourceDataset = services.RosCtiIcoData2(interfaceData, ref odpovedInfo, ref stavOdpovedi, prevzateUdaje);
                this.OnWaitHide();
                // Stored on every completed call, failures included, so callers can still read the
                // result code when verification failed.
                this.m_oOdpovedInfo = odpovedInfo;
                // With a null status, a filled VysledekDetail is treated as an error: only Status
                // is set and VysledekOvereni stays Neovereno from ClearStatus. In sync mode with
                // no detail, nothing further is set and Status stays null.
                if (stavOdpovedi == null)
                {
                    if (odpovedInfo.Status.VysledekDetail != null)
                    {
                        this.m_oStatus = services.ErrInfoTxt;
                    }
                    else if (!configuration.WS_SyncMode)
                    {
                        // An accepted asynchronous request is not yet a verification; the id saved
                        // here is what NactiZFronty uses to collect the answer.
                        if (odpovedInfo.Status.VysledekKod == VysledekKodType.OK)
                        {
                            this.m_oStatus = GResources.GetResourceText(0x1a9e0ae, new object[] { odpovedInfo.Status.VysledekKod.ToString() });
                            this.m_oVysledekOvereni = OvereniVSzrRob.ZadanAsynchronniPozadavek;
                            this.m_oIszrZadostId = odpovedInfo.IszrZadostId;
                            this.m_oMessageBoxText = GResources.GetResourceText(0x1a9e0ac);
                        }
                        else
                        {
                            this.m_oMessageBoxText = GResources.GetResourceText(0x1a9e0ab, new object[] { services.ErrInfoTxt });
                            this.m_oStatus = services.ErrInfoTxt;
                        }
                    }
                }
                else if (((stavOdpovedi.VysledekKod == VysledekKodType.OK) && (this.JeAktivniZaznamVSzrsost(sourceDataset) || (sourceDataset.Szrsoag.Count > 0))) && (this.JeAktivniZaznamVSzrsost(sourceDataset) || (sourceDataset.Szrsoag.Count > 0)))
                {
                    // Reached when the status code is OK and the dataset has an active first
                    // Szrsost record or at least one Szrsoag row; e.g. OK with an inactive Szrsost
                    // row and two Szrsoag rows still counts as success.
                    this.m_oVystupData = sourceDataset;
                    this.m_oStatus = this.GetOdpovedInfoTextOK(odpovedInfo);
                    this.m_oVysledekOvereni = OvereniVSzrRob.OverenoSynchronne;
                    this.m_oIszrZadostId = odpovedInfo.IszrZadostId;
                }
                else
                {
                    // Any other status code, or OK with no active record and no Szrsoag rows, ends
                    // here.
                    this.m_oVysledekOvereni = OvereniVSzrRob.Neovereno;
                    this.m_oMessageBoxText = GResources.GetResourceText(0x1a9e0ab, new object[] { services.ErrInfoTxt });
                    this.m_oStatus = services.ErrInfoTxt;
                }
            }
            catch (GException exception)
            {
                // GException is rethrown after hiding the wait text; other exception types pass
                // through uncaught, and the finally block still hides the wait text for them.
                this.OnWaitHide();
                throw exception;
            }
            finally
            {
                this.OnWaitHide();
            }
        }

        /// <summary>
        /// Same flow and success rules as Hledat, but it sends the list request RosCtiSeznamIco2
        /// with a one-element ICO array and uses its own message code for a blank ICO.
        /// </summary>
        public void HledatE258(string soubor, bool asynchronne, GString duvod, GString role, GString ico, GString ixsEsu, GString esuNazev)
        {
            this.ClearStatus();
            ISZRConfiguration configuration = new GISZRConfigurationFactory(base.UserProcess).CreateISZRGINISConfiguration();
            configuration.WS_SyncMode = !asynchronne;
            GRosServices services = new GRosServices(base.UserProcess);
            configuration.ISZR_ZadostInfoIszr.DuvodUcel = duvod.BaseValueTrimmed;
            configuration.ISZR_ZadostInfoIszr.AgendovaRole = role.BaseValueTrimmed;
            try
            {
                if (soubor != "")
                {
                    configuration.WS_FakeResponseFile = soubor;
                }
                services.SetConfig(configuration);
                if (ico.IsBlank(true))
                {
                    throw new GNonFatalException(0x1650ea2, 0x1a9e0b3, new object[] { esuNazev, ixsEsu });
                }
                int icoCislo = 0;
                int.TryParse(ico.Value, out icoCislo);
                // Serves only to hold the one-element array that the request below reuses.
                RosCtiSeznamIco2DataType seznamIcoData = new RosCtiSeznamIco2DataType {
                    Ico = new int[] { icoCislo }
                };
                RosCtiSeznamIco2Type interfaceData = new RosCtiSeznamIco2Type {
                    AutorizaceInfo = new AutorizaceType1 {
                        SeznamUdaju = "",
                        MaximalniPocetZaznamu = 10,
                        MaximalniPocetZaznamuSpecified = true
                    },
                    Zadost = new RosCtiSeznamIco2TypeZadost
                    {
                        RosCtiSeznamIco2Data = new RosCtiSeznamIco2DataType {
                            Ico = seznamIcoData.Ico
                        }
                    }
                };
                Dictionary<ParametryAsyncUlozeni, GString> prevzateUdaje = new Dictionary<ParametryAsyncUlozeni, GString> {
                    { ParametryAsyncUlozeni.IXSESU_ID, ixsEsu },
                    { ParametryAsyncUlozeni.IXSESU_ESUID, esuNazev }
                };
                if (!configuration.WS_SyncMode)
                {
                    this.OnWaitText(GResources.GetResourceText(0x1a9e0b0));
                }
                else
                {
                    this.OnWaitText(GResources.GetResourceText(0x1a9e0b1));
                }
                OdpovedInfoType odpovedInfo = new OdpovedInfoType();
                AplikacniStatusType stavOdpovedi = new AplikacniStatusType();
                GRosDataSet sourceDataset = services.RosCtiSeznamIco2Data(interfaceData, ref odpovedInfo, ref stavOdpovedi, prevzateUdaje);
                this.OnWaitHide();
                this.m_oOdpovedInfo = odpovedInfo;
                if (stavOdpovedi == null)
                {
                    if (odpovedInfo.Status.VysledekDetail != null)
                    {
                        this.m_oStatus = services.ErrInfoTxt;
                    }
                    else if (!configuration.WS_SyncMode)
                    {
                        if (odpovedInfo.Status.VysledekKod == VysledekKodType.OK)
                        {
                            this.m_oStatus = GResources.GetResourceText(0x1a9e0ae, new object[] { odpovedInfo.Status.VysledekKod.ToString() });
                            this.m_oVysledekOvereni = OvereniVSzrRob.ZadanAsynchronniPozadavek;
                            this.m_oIszrZadostId = odpovedInfo.IszrZadostId;
                            this.m_oMessageBoxText = GResources.GetResourceText(0x1a9e0ac);
                        }
                        else
                        {
                            this.m_oMessageBoxText = GResources.GetResourceText(0x1a9e0ab, new object[] { services.ErrInfoTxt });
                            this.m_oStatus = services.ErrInfoTxt;
                        }
                    }
                }
                else if (((stavOdpovedi.VysledekKod == VysledekKodType.OK) && (this.JeAktivniZaznamVSzrsost(sourceDataset) || (sourceDataset.Szrsoag.Count > 0))) && (this.JeAktivniZaznamVSzrsost(sourceDataset) || (sourceDataset.Szrsoag.Count > 0)))
                {
                    // Same success rule as in Hledat: an OK code plus an active first Szrsost
                    // record or any Szrsoag row.
                    this.m_oVystupData = sourceDataset;
                    this.m_oStatus = this.GetOdpovedInfoTextOK(odpovedInfo);
                    this.m_oVysledekOvereni = OvereniVSzrRob.OverenoSynchronne;
                    this.m_oIszrZadostId = odpovedInfo.IszrZadostId;
                }
                else
                {
                    this.m_oVysledekOvereni = OvereniVSzrRob.Neovereno;
                    this.m_oMessageBoxText = GResources.GetResourceText(0x1a9e0ab, new object[] { services.ErrInfoTxt });
                    this.m_oStatus = services.ErrInfoTxt;
                }
            }
            catch (GException exception)
            {
                this.OnWaitHide();
                throw exception;
            }
            finally
            {
                this.OnWaitHide();
            }
        }

        /// <summary>
        /// Formats the success status text with the response time taken from odpovedInfo.
        /// </summary>
        private string GetOdpovedInfoTextOK(OdpovedInfoType odpovedInfo)
        {
            return GResources.GetResourceText(0x1a9e0af, new object[] { odpovedInfo.CasOdpovedi.ToString() });
        }

        public GRosDataSet VystupData =>
            this.m_oVystupData;

        public OdpovedInfoType OdpovedInfo =>
            this.m_oOdpovedInfo;

        /// <summary>
        /// Writable, so a caller can set the id directly; ClearStatus resets it to an empty string.
        /// </summary>
        public string IszrZadostId
        {
            get => 
                this.m_oIszrZadostId;
            set => 
                this.m_oIszrZadostId = value;
        }

        public GString MessageBoxText =>
            this.m_oMessageBoxText;

        public GString Status =>
            this.m_oStatus;

        public OvereniVSzrRob VysledekOvereni =>
            this.m_oVysledekOvereni;

        public VysledekVypisuUdaju VysledekVypisuUdaju =>
            this.m_oVysledekVypisuUdaju;

        /// <summary>
        /// Only the first Szrsost row is checked, and it must have aktivita equal to 100; e.g. rows
        /// with aktivita 50 and then 100 give false. A null dataset or an empty Szrsost table also
        /// gives false.
        /// </summary>
        public bool JeAktivniZaznamVSzrsost(GRosDataSet ds)
        {
            bool jeAktivni = false;
            if (ds != null)
            {
                jeAktivni = ds.Szrsost.Count > 0;
                if (jeAktivni)
                {
                    jeAktivni = ds.Szrsost[0].aktivita == 100;
                }
            }
            return jeAktivni;
        }

        /// <summary>
        /// Puts VysledekOvereni back to Neovereno, so a search that throws or ends without a
        /// recognised answer reports no verification.
        /// </summary>
        public void ClearStatus()
        {
            this.m_oOdpovedInfo = null;
            this.m_oIszrZadostId = "";
            this.m_oMessageBoxText = GString.Null;
            this.m_oStatus = GString.Null;
            this.m_oVysledekOvereni = OvereniVSzrRob.Neovereno;
        }

        public event EventHandler<GWaitTextEventArgs> WaitText;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null reference.
        /// </summary>
        private void OnWaitText(string text)
        {
            EventHandler<GWaitTextEventArgs> waitText = this.WaitText;
            if (waitText != null)
            {
                waitText(this, new GWaitTextEventArgs(text));
            }
        }

        public event EventHandler WaitHide;

        /// <summary>
        /// Called right after each service call and again in catch and finally blocks, so handlers
        /// must tolerate several hide events for one call.
        /// </summary>
        private void OnWaitHide()
        {
            EventHandler waitHide = this.WaitHide;
            if (waitHide != null)
            {
                waitHide(this, EventArgs.Empty);
            }
        }
    }
}
