/*
 * Keeps one record in memory on the client, identified by the key IxsEsu, Lic and Poradi, and
 * passes all reads, writes and list queries to an IGDetGindesu application-logic object that the
 * user process creates. ReadGindesuDetail fills every field by ref, works out the ZastTxt display
 * text and sets the initialised flag. NaplnEle and the eight-argument OpravObalkovouAdresu check
 * that flag before they run. Both WriteGindesuDetail overloads and the state-changing calls hand
 * back or use the key and then load the record again, either always or only when
 * AutomatickeNacteniDetailu is set. MarkAsUnchanged runs after defaults are set, after reads and
 * after writes.
 */
using System;

using Telvovio.General;

using Telvovio.Esu.Interface;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Client
{
  public class GDetGindesu : GAppLogicClient
  {
    protected bool m_bWriteToVisualFormLocked = false;
    private IGDetGindesu m_oAppLogic = null;

    /// <summary>
    /// Set to true only by ReadGindesuDetail and to false by SetDefaults. NaplnEle and the
    /// eight-argument OpravObalkovouAdresu throw while it is false.
    /// </summary>
    private bool m_bInitialised = false;
    /// <summary>
    /// False by default. When true, the parameterless WriteGindesuDetail, the eight-argument
    /// OpravObalkovouAdresu and NastavAktivituZastupneOsoby load the record again afterwards.
    /// </summary>
    private bool m_bAutomatickeNacteniDetailu = false;
    
    private GString m_sIxsEsu = new GString("DEMOSE00AIZW", 12);
    private GString m_sLic = new GString(4, true);
    /// <summary>
    /// Starts at -1, the same value SetDefaults and SetDefaultsKey give it.
    /// </summary>
    private GInt16 m_nPoradi = new GInt16(-1);
    private GString m_sPoznamka = new GString(254, true);
    private GString m_sPrijmeni = new GString(36, true);
    private GString m_sJmeno = new GString(24, true);
    private GString m_sFunkce = new GString(50, true);
    private GString m_sTelefon = new GString(33, true);
    private GString m_sEMail = new GString(254, true);
    private GString m_sFax = new GString(33, true);
    private GString m_sSt0 = new GString(50, true);
    private GString m_sSt1 = new GString(50, true);
    private GString m_sSt2 = new GString(50, true);
    private GString m_sSt3 = new GString(50, true);
    private GString m_sSt4 = new GString(50, true);
    private GString m_sSt5 = new GString(50, true);
    private GString m_sSt6 = new GString(50, true);
    private GString m_sSt7 = new GString(50, true);
    private GString m_sTitulPred = new GString(35, true);
    private GString m_sTitulZa = new GString(10, true);
    /// <summary>
    /// Starts at 100, the same value SetDefaults gives it.
    /// </summary>
    private GInt16 m_nAktivita = new GInt16(100);
    private GString m_sZastTxt = new GString(254, true);
    private GString m_sIdVnitrAdr = new GString(100, true);
    private GString m_sUtvar = new GString(100, true);
    private GInt16 m_nTypZO = new GInt16(0);

    private GString m_sZmenuProv = new GString(12, true);


    

    private object[] m_oControls = new object[25]; 

    public GDetGindesu (GUserProcess userProcess) : base(userProcess) 
    {
      // Every data operation in this class goes through this application-logic object, so it must
      // be created before SetDefaults and any later call.
      m_oAppLogic = (IGDetGindesu) UserProcess.CreateObject(typeof(IGDetGindesu));

      m_sEMail = new GString(254, true); 
      
      // SetDefaults sets the key to null, the licence to the session value and the order to -1,
      // then clears the initialised flag.
      SetDefaults();
    }



    /// <summary>
    /// Resets only the three key fields. The other fields, the change marks and the initialised
    /// flag keep their current values.
    /// </summary>
    public void SetDefaultsKey ( )
    {
      m_sIxsEsu.IsNull = true;
      // The licence comes from the current session, not from a null value, so a new record has the
      // session's licence unless someone overwrites it.
      m_sLic.Value     = UserProcess.SessionInfo.LicAdr;
      m_nPoradi.Value  = -1;
    }
    public void SetDefaults ( )
    {
      m_sIxsEsu.IsNull     = true;
      m_sLic.Value         = UserProcess.SessionInfo.LicAdr;
      m_nPoradi.Value      = -1;
      m_sPoznamka.IsNull   = true;
      m_sPrijmeni.IsNull   = true;
      m_sJmeno.IsNull      = true;
      m_sFunkce.IsNull     = true;
      m_sTelefon.IsNull    = true;
      m_sEMail.IsNull      = true;
      m_sFax.IsNull        = true;
      m_sSt0.IsNull        = true;
      m_sSt1.IsNull        = true;
      m_sSt2.IsNull        = true;
      m_sSt3.IsNull        = true;
      m_sSt4.IsNull        = true;
      m_sSt5.IsNull        = true;
      m_sSt6.IsNull        = true;
      m_sSt7.IsNull        = true;
      m_sTitulPred.IsNull  = true;
      m_sTitulZa.IsNull    = true;
      m_nAktivita.Value    = 100;
      m_sZastTxt.IsNull    = true;
      m_sIdVnitrAdr.IsNull = true;
      m_sUtvar.IsNull      = true;
      m_nTypZO.Value       = 0;
      m_sZmenuProv.IsNull = true;
      // Marked unchanged after the reset, so these defaults are not tracked as user edits.
      MarkAsUnchanged();
      m_bInitialised = false;
    }

    /// <summary>
    /// Loads a record by key into the fields, refreshes ZastTxt and ZmenuProv, and marks the object
    /// as initialised and unchanged.
    /// </summary>
    public void ReadGindesuDetail( GString ixsEsu, GString lic, GInt16 poradi)
    {
      // Only ixsEsu and poradi are checked here. The lic argument goes to the application logic
      // unchecked.
      if ((ixsEsu == null) || (ixsEsu.IsNullOrEmpty) || (poradi == null) || (poradi.IsNull))
      {
        throw new GArgumentNullException(23400015);
      }

      // The application logic writes into the fields by ref, so after this call m_sLic and
      // m_nPoradi hold the key of the record that was actually loaded.
      m_oAppLogic.ReadGindesuDetail(ixsEsu, lic, poradi, ref m_sIxsEsu, ref m_sLic, ref m_nPoradi, ref m_sPoznamka, ref m_sPrijmeni, ref m_sJmeno, ref m_sFunkce, ref m_sTelefon, ref m_sEMail, ref m_sFax, ref m_sSt0, ref m_sSt1, ref m_sSt2, ref m_sSt3, ref m_sSt4, ref m_sSt5, ref m_sSt6, ref m_sSt7, ref m_sTitulPred, ref m_sTitulZa, ref m_nAktivita, ref m_sIdVnitrAdr, ref m_sZastTxt, ref m_sUtvar, ref m_nTypZO);

      // Looks up the list row for the same key. It uses the ixsEsu argument but takes the licence
      // and order from the fields that were just loaded.
      var tab = SeznamZastupnychOsob(GString.Null, false, new GFilter<ColGindesu>(ColGindesu.IxsEsu, OperatorEnum.OpEq, ixsEsu), new GFilter<ColGindesu>(ColGindesu.Lic, OperatorEnum.OpEq, m_sLic), new GFilter<ColGindesu>(ColGindesu.Poradi, OperatorEnum.OpEq, m_nPoradi)).SeznamZastupnychOsob;
      // The field gets the row's object by reference instead of a copy through CopyGValue.
      m_sZmenuProv = tab[0].zmenu_prov;

      // Any ZastTxt from the read is replaced. Without a unit, only titles and names are combined.
      // With a unit, the DS variant also gets the unit and TypZO.
      if (m_sUtvar.IsNullOrEmpty)
        m_sZastTxt.Value = CreateZastTxt(m_sTitulPred, m_sJmeno, m_sPrijmeni, m_sTitulZa);
      else
        m_sZastTxt.Value = CreateZastTxtDS(m_sUtvar, m_sTitulPred, m_sJmeno, m_sPrijmeni, m_sTitulZa, m_nTypZO);

      // Set only after the load and the text step both succeed, so an exception above leaves the
      // previous flag value in place.
      m_bInitialised = true;

      MarkAsUnchanged();
    }

    /// <summary>
    /// Adds the eight address lines of a loaded record to the document data set under two groups of
    /// keys.
    /// </summary>
    public void NaplnEle( GString prefix, Telvovio.Documents.GDocumentDataSet ds)
    {
      if (!m_bInitialised)
      {
        throw new GEsuClientException(23400093, 23420001);
      }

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


    /// <summary>
    /// Passes the arguments to the application logic and returns its value array without reading it
    /// or changing any field.
    /// </summary>
    public IGDbType[] WriteGindesuDetailDleDs(GString ixsEsu, GString idVnitrAdr, GString utvar, GInt16 typZo)
    {
      return m_oAppLogic.WriteGindesuDetailDleDs(ixsEsu, idVnitrAdr, utvar, typZo);
    }

    /// <summary>
    /// Saves the given values and then always loads the saved record again. Its state therefore
    /// becomes initialised whatever AutomatickeNacteniDetailu says.
    /// </summary>
    public void WriteGindesuDetail(GString ixsEsu, GString lic, GInt16 poradi, GString poznamka, GString prijmeni, GString jmeno, GString funkce, GString telefon, GString eMail, GString fax, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7, GString titulPred, GString titulZa, GInt16 aktivita, GString idVnitAdr, GString utvar, GInt16 typZo, out GString outIxsEsu, out GString outLic, out GInt16 outPoradi)
    {

      var _OutVals = m_oAppLogic.WriteGindesuDetail(ixsEsu, lic, poradi, poznamka, prijmeni, jmeno, funkce, telefon, eMail, fax, st0, st1, st2, st3, st4, st5, st6, st7, titulPred, titulZa, aktivita, idVnitAdr, utvar, typZo);
      MarkAsUnchanged();

      // The returned array holds the key of the saved record in the order IxsEsu, Lic, Poradi, at
      // indexes 0 to 2.
      outIxsEsu = (GString)_OutVals[0];
      outLic = (GString)_OutVals[1];
      outPoradi = (GInt16)_OutVals[2];

      // ReadGindesuDetail checks the returned key again and throws if IxsEsu is empty or Poradi is
      // null.
      ReadGindesuDetail(outIxsEsu, outLic, outPoradi);
    }

    /// <summary>
    /// Saves the record from the object's own fields, not from arguments, and returns the resulting
    /// key. ZastTxt is not among the values sent.
    /// </summary>
    public void WriteGindesuDetail(out GString ixsEsu, out GString lic, out GInt16 poradi)
    {
      var _OutVals = m_oAppLogic.WriteGindesuDetail(m_sIxsEsu, m_sLic, m_nPoradi, m_sPoznamka, m_sPrijmeni, m_sJmeno, m_sFunkce, m_sTelefon, m_sEMail, m_sFax, m_sSt0, m_sSt1, m_sSt2, m_sSt3, m_sSt4, m_sSt5, m_sSt6, m_sSt7, m_sTitulPred, m_sTitulZa, m_nAktivita, m_sIdVnitrAdr, m_sUtvar, m_nTypZO);
      // The fields are marked unchanged as soon as the save returns, even when no reload follows.
      MarkAsUnchanged();

      ixsEsu = (GString)_OutVals[0];
      lic = (GString)_OutVals[1];
      poradi = (GInt16)_OutVals[2];

      // Without automatic reload, the fields keep the values that were sent, and the returned key
      // is not copied into them.
      if (AutomatickeNacteniDetailu)
      {
        ReadGindesuDetail(ixsEsu, lic, poradi);
      }
    }

    /// <summary>
    /// Calls the newer overload's application-logic method with a null subject argument and with
    /// logging switched off.
    /// </summary>
    [Obsolete("GDPR: přejděte na metodu s přetížením IXP a logovatGdpr, logovatGdpr = zda jsou data zobrazena uživateli")]
    public SeznamZastupnychOsobDataSet SeznamZastupnychOsob( params GFilter<ColGindesu>[] filters )
    {
      return m_oAppLogic.SeznamZastupnychOsob(GString.Null, false, filters);
    }

    /// <summary>
    /// Seznam zastupnych osob
    /// </summary>
    /// <param name="ixp">nepovinný parametr pro GDPR udávající informaci o subjektu do logování</param>
    /// <param name="logovatGdpr">logovatGDPR = zda jsou data zobrazena uživateli - pokud je TRUE a zároveň jsou verejne data v logu je zalogovano</param>
    public SeznamZastupnychOsobDataSet SeznamZastupnychOsob(GString ixp, bool logovatGdpr = false, params GFilter<ColGindesu>[] filters)
    {
      return m_oAppLogic.SeznamZastupnychOsob(ixp, logovatGdpr, filters);
    }



    /// <summary>
    /// Asks the application logic for the display text made from titles and names.
    /// ReadGindesuDetail uses it for records without a unit.
    /// </summary>
    public GString CreateZastTxt(GString zastupTitulPred, GString zastupJmeno, GString zastupPrijmeni, GString zastupTitulZa)
    {
      return m_oAppLogic.CreateZastTxt(zastupTitulPred, zastupJmeno, zastupPrijmeni, zastupTitulZa);

    }

    /// <summary>
    /// Same as CreateZastTxt, with the unit and TypZO added. ReadGindesuDetail uses it when the
    /// unit is not empty.
    /// </summary>
    public GString CreateZastTxtDS(GString zastupUtvar,GString zastupTitulPred, GString zastupJmeno, GString zastupPrijmeni, GString zastupTitulZa, GInt16 zastupTypZO)
    {
      return m_oAppLogic.CreateZastTxtDS(zastupUtvar, zastupTitulPred, zastupJmeno, zastupPrijmeni, zastupTitulZa, zastupTypZO);

    }


    // Opraví zastupovanou adresu. Znovu se spárovaně spočítá obalková adresa, která se uloží do databáze (notář a právník). Pokud se příště načte subjekt, tak použije nově
    // vypočteným adresu.
    // Pokud se má zapisovat obalková adresa v tiskopisech, tak se to provede metodou Subjekt.OpravObalkovouAdresu.
    public void OpravObalkovouAdresu(GString ixsEsu, GString licZast, GInt32 porZast, GString st0,
                                                  GString st1, GString st2, GString st3,
                                                  GString st4, GString st5, GString st6, GString st7)
    {
      // The caller supplies the key here, so no loaded record is needed, and nothing is loaded
      // again afterwards.
      m_oAppLogic.OpravObalkovouAdresu(ixsEsu, licZast, porZast, st0, st1, st2, st3, st4, st5, st6, st7);
    }

    /// <summary>
    /// Opraví zastupovanou adresu. Znovu se spárovaně spočítá obalková adresa, která se uloží do databáze (notář a právník). Pokud se příště načte subjekt, tak použije nově
    /// vypočteným adresu.
    /// Pokud se má zapisovat obalková adresa v tiskopisech, tak se to provede metodou Subjekt.OpravObalkovouAdresu.
    /// </summary>
    public void OpravObalkovouAdresu(GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7)
    {
      // The key is taken from the loaded record, so a read has to come first.
      if (!m_bInitialised)
      {
        throw new GEsuClientException(23400027, 23420001);
      }


      // The key goes through the cloning getters. Poradi is cast to GInt32 because the application
      // logic takes the order as a 32-bit value.
      m_oAppLogic.OpravObalkovouAdresu(IxsEsu, Lic, (GInt32)Poradi, st0, st1, st2, st3, st4, st5, st6, st7);

      if (AutomatickeNacteniDetailu)
      {
        ReadGindesuDetail(IxsEsu, Lic, Poradi);
      }

    }

    /// <summary>
    /// Sets the activity value of the record with the given key through the application logic.
    /// </summary>
    public void NastavAktivituZastupneOsoby(GString ixsEsu, GString lic, GInt32 poradi, GInt16 aktivita)
    {
      m_oAppLogic.NastavAktivituZastupneOsoby(ixsEsu, lic, poradi, aktivita);

      if (AutomatickeNacteniDetailu)
      {
        // The 32-bit order is turned back into GInt16 through GInt16.Parse for the reload, which
        // loads the affected record even if it differs from the one currently held.
        ReadGindesuDetail(ixsEsu, lic, GInt16.Parse(poradi));
      }

    }

    /// <summary>
    /// Builds a two-row comparison table between this record's unit and internal-address id and one
    /// row of the found-subbox table.
    /// </summary>
    public System.Data.DataTable ExtRegVyhodnotOvereniPDSPorovnej(GInt32 logPorCislo, GInt16 idReg, System.Data.DataTable NalezenePodschrankyDatatable, GInt16 porCisloRadkuKPorovnani)
    {

      System.Data.DataTable dt = new System.Data.DataTable();
      dt = GEsuClientCommon.ExtRegVytvorDataTable();

      GString OR_nazev;
      GString OR_adrIDvnitrniAdresace;


      // Only the Gindesu register compares the stored unit and internal address id. Every other
      // register compares empty strings, so all found values differ from the record side.
      if (idReg == (GInt16)RegisterEnum.Gindesu)
      {
        OR_nazev = Utvar;
        OR_adrIDvnitrniAdresace = IdVnitrAdr;
      }
      else
      {
        OR_nazev = new GString("");
        OR_adrIDvnitrniAdresace = new GString("");
      }


      // Načtení řádku ze sady NalezenePodschrankyDatatable:
      System.Data.DataRow rowNalezenePodschranky = NalezenePodschrankyDatatable.Rows[porCisloRadkuKPorovnani];


      // Each call adds one row with a column key, a label, the record value and the found value
      // read as text from the column with the same key.
      GEsuClientCommon.ExtRegZapisNovyRadek(ref dt, "JmenoJednotky", "Útvar", OR_nazev, rowNalezenePodschranky["JmenoJednotky"].ToString(), false);
      GEsuClientCommon.ExtRegZapisNovyRadek(ref dt, "SubIDDS", "ID vnitřní adresace", OR_adrIDvnitrniAdresace, rowNalezenePodschranky["SubIDDS"].ToString(), false);

      return dt;
    }

    /// <summary>
    /// Definuje v aplikační logice metodu ExistujiZastupneOsobyKExtSubjektu, která v gindesu hledá, zda ještě existuje zastupna osoba, která je z ciziho subjektu.
    /// Používaná metoda při mazání subjektů.
    /// </summary>
    /// <param name="ixsEsu">Klíč subjektu</param>
    /// <param name="porZast">Zastupna osoba ixsEsu + porZast udávají zastupovaného subjektu. </param>
    /// <param name="licZast">Zastupna osoba licZast + porZast udávají zastupovaného subjektu.</param>
    public bool ExistujiZastupneOsobyKExtSubjektu(GString ixsEsu, GInt16 porZast, GString licZast)
    {
      // Returns the application logic's answer directly. Nothing in this object is read or
      // changed.
      return m_oAppLogic.ExistujiZastupneOsobyKExtSubjektu(ixsEsu, porZast, licZast);
    }



    // properties
    public GString IxsEsu
    {
      // The getter returns what GAppLogicClient.Clone gives for the field. The setter goes through
      // CopyGValue and never replaces the field reference, so the object that ReadGindesuDetail
      // and MarkAsUnchanged work on stays the same. All properties below follow this pattern.
      get
      {
        return GAppLogicClient.Clone(m_sIxsEsu);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sIxsEsu, value);
      }
    }

    public GString Lic
    {
      get
      {
        return GAppLogicClient.Clone(m_sLic);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sLic, value);
      }
    }

    public GInt16 Poradi
    {
      get
      {
        return GAppLogicClient.Clone(m_nPoradi);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_nPoradi, value);
      }
    }

    public GString Poznamka
    {
      get
      {
        return GAppLogicClient.Clone(m_sPoznamka);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sPoznamka, value);
      }
    }

    public GString Prijmeni
    {
      get
      {
        return GAppLogicClient.Clone(m_sPrijmeni);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sPrijmeni, value);
      }
    }

    public GString Jmeno
    {
      get
      {
        return GAppLogicClient.Clone(m_sJmeno);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sJmeno, value);
      }
    }

    public GString ZmenuProv
    {
      get
      {
        // Filled only by ReadGindesuDetail from the list row, never by the detail read itself, and
        // not sent by either write method.
        return GAppLogicClient.Clone(m_sZmenuProv);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sZmenuProv, value);
      }
    }

    public GString Funkce
    {
      get
      {
        return GAppLogicClient.Clone(m_sFunkce);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sFunkce, value);
      }
    }

    public GString Telefon
    {
      get
      {
        return GAppLogicClient.Clone(m_sTelefon);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sTelefon, value);
      }
    }

    public GString EMail
    {
      get
      {
        return GAppLogicClient.Clone(m_sEMail);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sEMail, value);
      }

    }

    public GString Fax
    {
      get
      {
        return GAppLogicClient.Clone(m_sFax);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sFax, value);
      }
    }

    public GString St0
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt0);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt0, value);
      }
    }

    public GString St1
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt1);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt1, value);
      }
    }

    public GString St2
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt2);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt2, value);
      }
    }

    public GString St3
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt3);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt3, value);
      }
    }

    public GString St4
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt4);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt4, value);
      }
    }

    public GString St5
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt5);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt5, value);
      }
    }

    public GString St6
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt6);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt6, value);
      }
    }

    public GString St7
    {
      get
      {
        return GAppLogicClient.Clone(m_sSt7);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sSt7, value);
      }
    }

    public GString TitulPred
    {
      get
      {
        return GAppLogicClient.Clone(m_sTitulPred);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sTitulPred, value);
      }
    }

    public GString TitulZa
    {
      get
      {
        return GAppLogicClient.Clone(m_sTitulZa);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sTitulZa, value);
      }
    }

    public GInt16 Aktivita
    {
      get
      {
        return GAppLogicClient.Clone(m_nAktivita);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_nAktivita, value);
      }
    }

    public GInt16 TypZO
    {
      get
      {
        return GAppLogicClient.Clone(m_nTypZO);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_nTypZO, value);
      }
    }

    public GString IdVnitrAdr
    {
      get
      {
        return GAppLogicClient.Clone(m_sIdVnitrAdr);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sIdVnitrAdr, value);
      }
    }

    public GString Utvar
    {
      get
      {
        return GAppLogicClient.Clone(m_sUtvar);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sUtvar, value);
      }
    }

    public GString ZastTxt
    {
      get
      {
        // ReadGindesuDetail works this text out again from names, titles, unit and TypZO, so a
        // value set here is replaced by the next read.
        return GAppLogicClient.Clone(m_sZastTxt);
      }
      set
      {
        GAppLogicClient.CopyGValue(m_sZastTxt, value);
      }
    }
   
    public bool AutomatickeNacteniDetailu
    {
      get
      {
        // Not reset by SetDefaults, so the setting lasts across resets and reloads.
        return m_bAutomatickeNacteniDetailu;

      }
      set
      {
        m_bAutomatickeNacteniDetailu = value;
      }
    }

    /// <summary>
    /// Runs after SetDefaults, ReadGindesuDetail and both WriteGindesuDetail overloads.
    /// </summary>
    private void MarkAsUnchanged()
    {
      GAppLogicClient.SetToUnchanged(m_sIxsEsu);
      GAppLogicClient.SetToUnchanged(m_sLic);
      GAppLogicClient.SetToUnchanged(m_nPoradi);
      GAppLogicClient.SetToUnchanged(m_sPoznamka);
      GAppLogicClient.SetToUnchanged(m_sPrijmeni);
      GAppLogicClient.SetToUnchanged(m_sJmeno);
      GAppLogicClient.SetToUnchanged(m_sFunkce);
      GAppLogicClient.SetToUnchanged(m_sTelefon);
      GAppLogicClient.SetToUnchanged(m_sEMail);
      GAppLogicClient.SetToUnchanged(m_sFax);
      GAppLogicClient.SetToUnchanged(m_sSt0);
      GAppLogicClient.SetToUnchanged(m_sSt1);
      GAppLogicClient.SetToUnchanged(m_sSt2);
      GAppLogicClient.SetToUnchanged(m_sSt3);
      GAppLogicClient.SetToUnchanged(m_sSt4);
      GAppLogicClient.SetToUnchanged(m_sSt5);
      GAppLogicClient.SetToUnchanged(m_sSt6);
      GAppLogicClient.SetToUnchanged(m_sSt7);
      GAppLogicClient.SetToUnchanged(m_sTitulPred);
      GAppLogicClient.SetToUnchanged(m_sTitulZa);
      GAppLogicClient.SetToUnchanged(m_nAktivita);
      GAppLogicClient.SetToUnchanged(m_sZmenuProv);
    }
  }
}
