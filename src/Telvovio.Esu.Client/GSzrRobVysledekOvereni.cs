/*
 * Holds the result of a person lookup for display. NastavRobDleRadku copies names, birth data,
 * data-box id, AIFO and address codes from one registry row. When an address code is present, it
 * also resolves street, municipality, house numbers and postal code through GRuianServices. The
 * PrevzitDorucAdresu flag is the only result-related input that survives ClearStatus. It must be
 * set before NastavRobDleRadku for the delivery address to drive the lookup, and it also gates the
 * AdresaKodDoruc getter. The ...ButonEnabled flags report which codes were found.
 */
namespace Telvovio.Esu.Client
{
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    using Telvovio.SzrRob.Interface;
    using Telvovio.SzrRuian.Client;
    using Telvovio.SzrRuian.Interface;

    public class GSzrRobVysledekOvereni : IGObject
    {
        /// <summary>
        /// Kept for the address service call in NastavRobDleRadku; ClearStatus leaves it untouched.
        /// </summary>
        private GUserProcess m_UserProcess;
        /// <summary>
        /// Set through PrevzitDorucAdresu; ClearStatus does not reset it, so the choice carries
        /// over from one loaded row to the next.
        /// </summary>
        private bool m_bPrevzitDorucAdr;
        /// <summary>
        /// Code used for the address lookup: the delivery code when PrevzitDorucAdresu is on and
        /// one exists, otherwise the row's address-place code.
        /// </summary>
        private GInt32 m_AdresaKod = GInt32.Null;
        private GString m_AdresaKod2 = GString.Null;
        private string m_AdresaTxt = "";
        private bool m_bAdresaKod2Enabled;
        private bool m_bDorucAdresaRuianEnabled;
        private bool m_bMistoNarEnabled;
        private GString m_Aifo = GString.Null;
        private GString m_CastObce = GString.Null;
        private GString m_Cpop = GString.Null;
        private GString m_DorucAdresaRuian = GString.Null;
        private GString m_CisOrientacni2 = GString.Null;
        private GString m_CisOrientacniPismeno2 = GString.Null;
        private GDateTime m_DatNar = GDateTime.Null;
        private GDateTime m_DatNar2 = GDateTime.Null;
        private GString m_IdDs = GString.Null;
        private GString m_Jmeno = GString.Null;
        private GString m_MistoNar = GString.Null;
        private GString m_Obec = GString.Null;
        private GInt32 m_oAdresaKodDoruc = GInt32.Null;
        private GString m_Prijmeni = GString.Null;
        private int m_PostaKod;
        private GString m_Ulice = GString.Null;

        public GSzrRobVysledekOvereni(GUserProcess userProcess)
        {
            this.m_UserProcess = userProcess;
        }

        /// <summary>
        /// Resets every result field to null, empty or false so that no data from a previous row
        /// leaks into the next one; the user process and the PrevzitDorucAdresu flag are kept.
        /// </summary>
        public void ClearStatus()
        {
            this.m_AdresaTxt = "";
            this.m_oAdresaKodDoruc = GInt32.Null;
            this.m_AdresaKod = GInt32.Null;
            this.m_DatNar = GDateTime.Null;
            this.m_IdDs = GString.Null;
            this.m_Jmeno = GString.Null;
            this.m_Prijmeni = GString.Null;
            this.m_Ulice = GString.Null;
            this.m_Obec = GString.Null;
            this.m_PostaKod = 0;
            this.m_CastObce = GString.Null;
            this.m_CisOrientacni2 = GString.Null;
            this.m_CisOrientacniPismeno2 = GString.Null;
            this.m_Cpop = GString.Null;
            this.m_Aifo = GString.Null;
            this.m_DorucAdresaRuian = GString.Null;
            this.m_AdresaKod2 = GString.Null;
            this.m_MistoNar = GString.Null;
            this.m_DatNar2 = GDateTime.Null;
            this.m_bMistoNarEnabled = false;
            this.m_bAdresaKod2Enabled = false;
            this.m_bDorucAdresaRuianEnabled = false;
        }

        /// <summary>
        /// A null row changes nothing, not even a reset, so the previous result stays as it was.
        /// Otherwise the state is cleared first and then rebuilt field by field; the agenda role
        /// and reason are used only for the address service call.
        /// </summary>
        public void NastavRobDleRadku(GSzrsrobDataSet.SzrsrobRow l_Row, string AgendovaRole, string Duvod)
        {
            if (l_Row != null)
            {
                this.ClearStatus();
                if (!l_Row.jmeno.IsNullOrEmpty)
                {
                    this.m_Jmeno = l_Row.jmeno;
                }
                if (!l_Row.prijmeni.IsNullOrEmpty)
                {
                    this.m_Prijmeni = l_Row.prijmeni;
                }
                if (!l_Row.datum_narozeni.IsNull)
                {
                    this.m_DatNar2 = l_Row.datum_narozeni;
                }
                // Zero is treated like a missing delivery code: the button flag stays false and
                // m_oAdresaKodDoruc is null.
                if (!l_Row.doruc_adr_cr.IsNull && (l_Row.doruc_adr_cr != 0))
                {
                    this.m_bDorucAdresaRuianEnabled = true;
                    this.m_DorucAdresaRuian = l_Row.doruc_adr_cr.ToString();
                    this.m_oAdresaKodDoruc = l_Row.doruc_adr_cr;
                }
                else
                {
                    this.m_oAdresaKodDoruc = GInt32.Null;
                }
                if (!l_Row.misto_naroz_cr.IsNull)
                {
                    this.m_MistoNar = l_Row.misto_naroz_cr.ToString();
                    this.m_bMistoNarEnabled = true;
                }
                // A non-empty world birthplace overwrites the Czech one but does not touch
                // m_bMistoNarEnabled, so the button state is whatever the Czech value left.
                if (!l_Row.misto_naroz_svet.IsNullOrEmpty)
                {
                    this.m_MistoNar = l_Row.misto_naroz_svet;
                }
                // The delivery code only takes part in the lookup when the row also carries an
                // address-place code; without one, neither code is resolved to an address.
                if (!l_Row.adresni_misto_kod.IsNull)
                {
                    this.m_AdresaKod2 = l_Row.adresni_misto_kod.ToString();
                    // Example: address-place code 123, delivery code 456 and the flag on give
                    // AdresaKod 456, so the lookup uses 456 while rAdresaKod2 still shows "123".
                    if (this.m_bPrevzitDorucAdr && !this.m_oAdresaKodDoruc.IsNull)
                    {
                        this.m_AdresaKod = new GInt32(l_Row.doruc_adr_cr);
                    }
                    else
                    {
                        this.m_AdresaKod = new GInt32(l_Row.adresni_misto_kod);
                    }
                    // A zero code skips the service call and leaves street, municipality and house
                    // numbers null and PostaKod 0.
                    if (this.AdresaKod != 0)
                    {
                        this.m_bAdresaKod2Enabled = true;
                        GSzrsadrDsDataSet.SeznamRow rowAdresaDleKodu = new GRuianServices(this.UserProcess).GetRowAdresaDleKodu(this.AdresaKod, AgendovaRole, Duvod);
                        // If the service finds no address, only the codes are filled and the
                        // address parts stay as ClearStatus left them.
                        if (rowAdresaDleKodu != null)
                        {
                            this.m_Obec = rowAdresaDleKodu.obec_nazev.ToString();
                            this.m_Ulice = rowAdresaDleKodu.ulice_nazev.ToString();
                            this.m_CastObce = rowAdresaDleKodu.cast_obce_nazev.ToString();
                            this.m_CisOrientacni2 = rowAdresaDleKodu.cislo_orientacni.ToString();
                            this.m_CisOrientacniPismeno2 = rowAdresaDleKodu.cislo_or_pismeno.ToString();
                            this.m_Cpop = rowAdresaDleKodu.cislo_domovni.ToString();
                            this.m_PostaKod = rowAdresaDleKodu.posta_kod;
                        }
                    }
                }
                if (!l_Row.id_ds.IsNull)
                {
                    this.m_IdDs = l_Row.id_ds.ToString();
                }
                // Unlike m_DatNar2, these two are copied without a null check, so a null value in
                // the row is stored as it is.
                this.m_DatNar = l_Row.datum_narozeni;
                this.m_Aifo = l_Row.aifo;
            }
        }

        private GUserProcess UserProcess =>
            this.m_UserProcess;

        public string AdresaTxt =>
            this.m_AdresaTxt;

        /// <summary>
        /// Reads the flag at call time, so toggling PrevzitDorucAdresu after loading hides or
        /// reveals the stored delivery code without reloading the row.
        /// </summary>
        public GInt32 AdresaKodDoruc
        {
            get
            {
                if (this.m_bPrevzitDorucAdr)
                {
                    return this.m_oAdresaKodDoruc;
                }
                return GInt32.Null;
            }
        }

        public GInt32 AdresaKod =>
            this.m_AdresaKod;

        public GDateTime DatNar =>
            this.m_DatNar;

        public GString IdDs =>
            this.m_IdDs;

        public GString Jmeno =>
            this.m_Jmeno;

        public GString Prijmeni =>
            this.m_Prijmeni;

        public GString Ulice =>
            this.m_Ulice;

        public GString Obec =>
            this.m_Obec;

        public int PostaKod =>
            this.m_PostaKod;

        public GString CastObce =>
            this.m_CastObce;

        public GString rCisOrientacni =>
            this.m_CisOrientacni2;

        public GString rCisOrientacniPismeno =>
            this.m_CisOrientacniPismeno2;

        /// <summary>
        /// Joins the trimmed orientation number and its letter, e.g. "12" and "a" give "12a".
        /// </summary>
        public GString Cor =>
            (this.m_CisOrientacni2.Trimmed + this.m_CisOrientacniPismeno2.Trimmed);

        public GString Cpop =>
            this.m_Cpop;

        public GString Aifo
        {
            get => 
                this.m_Aifo;
            set => 
                this.m_Aifo = value;
        }

        public bool PrevzitDorucAdresu
        {
            get => 
                this.m_bPrevzitDorucAdr;
            set => 
                this.m_bPrevzitDorucAdr = value;
        }

        public GString rDorucAdresaRuian =>
            this.m_DorucAdresaRuian;

        public GString rAdresaKod2 =>
            this.m_AdresaKod2;

        public GString rMistoNar =>
            this.m_MistoNar;

        public GDateTime rDatNar2 =>
            this.m_DatNar2;

        public bool MistoNarButonEnabled =>
            this.m_bMistoNarEnabled;

        public bool AdresaKod2ButonEnabled =>
            this.m_bAdresaKod2Enabled;

        public bool DorucAdresaRuianButonEnabled =>
            this.m_bDorucAdresaRuianEnabled;
    }
}
