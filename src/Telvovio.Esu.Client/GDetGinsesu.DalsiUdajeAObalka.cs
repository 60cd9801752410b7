/*
 * Adds further subject properties to GDetGinsesu, builds the lines of a postal envelope address,
 * and prepares search criteria for checking a subject in the data box system (ISDS). The G-typed
 * properties hand out clones of their backing fields, and their setters copy values into those
 * fields. Each envelope line passes through RadekObalky, which caps it at 50 characters and raises
 * the shared flag m_bDosloKOriznutiObalkoveAdresy. ObalkaJmeno clears that flag, so it must be
 * read first and the flag checked after the last line. The ISDS methods load a fresh copy of the
 * subject, turn its data into search criteria, and record a readable summary in SearchByText.
 */
using Telvovio.ControlsLogic.Client;
using Telvovio.ControlsLogic.Interface;
using Telvovio.Documents;
using Telvovio.Esu.Interface;
using Telvovio.Gin.Client;
using Telvovio.Iszr.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Interface.v3xsd;
using Telvovio.Ids2.Client;
using Telvovio.SzrRob.Client;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRos.Client;
using Telvovio.Support.DataMessage;
using Telvovio.Tools.eSAT;
using Newtonsoft.Json;
using System;
using Telvovio.SzrRuian.Client;

namespace Telvovio.Esu.Client
{
  public partial class GDetGinsesu : GAppLogicClient
  {
    #region ADAZH - archivace a doručování

    /// <summary>
    /// The G-typed properties here all follow one pattern. The getter returns Clone of the backing
    /// field, and the setter passes the value to CopyGValue on the existing field instead of
    /// reassigning the field reference.
    /// </summary>
    public Telvovio.General.GString Bic
    {
      get { return Clone(m_sBic); }
      set { CopyGValue(this.m_sBic, value); }
    }

    public Telvovio.General.GString BicPoznamka
    {
      get { return Clone(m_sBicPoznamka); }
      set { CopyGValue(this.m_sBicPoznamka, value); }
    }

    public Telvovio.General.GInt16 BicAktivita
    {
      get { return Clone(m_nBicAktivita); }
      set { CopyGValue(this.m_nBicAktivita, value); }
    }

    public Telvovio.General.GInt16 BicTypBan
    {
      get { return Clone(m_nBicTypBan); }
      set { CopyGValue(this.m_nBicTypBan, value); }
    }

    #endregion ADAZH - archivace a doručování

    /// <summary>
    /// Plain bool with no cloning or change tracking, unlike the G-typed properties around it.
    /// </summary>
    public bool GenerateSt
    {
      get { return m_bGenerateSt; }
      set { m_bGenerateSt = value; }
    }

    #region Property

    public Telvovio.General.GInt16 NahradniAifo
    {
      get { return Clone(m_nNahradniAifo); }
      set { CopyGValue(this.m_nNahradniAifo, value); }
    }

    public Telvovio.General.GString RegOdpovedId
    {
      get { return Clone(m_sRegOdpovedId); }
      set { CopyGValue(this.m_sRegOdpovedId, value); }
    }

    public Telvovio.General.GString AgendaZadostId
    {
      get { return Clone(m_sAgendaZadostId); }
      set { CopyGValue(this.m_sAgendaZadostId, value); }
    }

    public Telvovio.General.GString FrontaIszrZadostId
    {
      get { return Clone(m_sFrontaIszrZadostId); }
      set { CopyGValue(this.m_sFrontaIszrZadostId, value); }
    }

    public Telvovio.General.GString IszrZadostId
    {
      get { return Clone(m_sIszrZadostId); }
      set { CopyGValue(this.m_sIszrZadostId, value); }
    }

    public Telvovio.General.GString TypUpadkuTxt
    {
      get { return Clone(m_sTypUpadkuTxt); }
      set { CopyGValue(this.m_sTypUpadkuTxt, value); }
    }

    public Telvovio.General.GString UrlUpadku
    {
      get { return Clone(m_sUrlUpadku); }
      set { CopyGValue(this.m_sUrlUpadku, value); }
    }

    public Telvovio.General.GString GpsSirka
    {
      get { return Clone(m_sGpsSirka); }
      set { CopyGValue(this.m_sGpsSirka, value); }
    }

    public Telvovio.General.GString GpsDelka
    {
      get { return Clone(m_sGpsDelka); }
      set { CopyGValue(this.m_sGpsDelka, value); }
    }

    public Telvovio.General.GInt16 PrizUmrti
    {
      get { return Clone(m_nPrizUmrti); }
      set { CopyGValue(this.m_nPrizUmrti, value); }
    }

    public Telvovio.General.GDate DatUmrti
    {
      get { return Clone(m_dDatUmrti); }
      set { CopyGValue(this.m_dDatUmrti, value); }
    }

    public Telvovio.General.GString Oc
    {
      get { return Clone(m_sOc); }
      set { CopyGValue(this.m_sOc, value); }
    }

    public Telvovio.General.GInt16 Pohlavi
    {
      get { return Clone(m_nPohlavi); }
      set { CopyGValue(this.m_nPohlavi, value); }
    }

    public Telvovio.General.GInt16 RodStav
    {
      get { return Clone(m_nRodStav); }
      set { CopyGValue(this.m_nRodStav, value); }
    }

    public Telvovio.General.GInt16 TypAdr
    {
      get { return Clone(m_nTypAdr); }
      set { CopyGValue(this.m_nTypAdr, value); }
    }

    public Telvovio.General.GInt16 PrizVp
    {
      get { return Clone(m_nPrizVp); }
      set { CopyGValue(this.m_nPrizVp, value); }
    }

    public Telvovio.General.GInt16 PrizInt
    {
      get { return Clone(m_nPrizInt); }
      set { CopyGValue(this.m_nPrizInt, value); }
    }

    public Telvovio.General.GString RodPrijmeni
    {
      get { return Clone(m_sRodPrijmeni); }
      set { CopyGValue(this.m_sRodPrijmeni, value); }
    }

    public Telvovio.General.GString MistoNar
    {
      get { return Clone(m_sMistoNar); }
      set { CopyGValue(this.m_sMistoNar, value); }
    }

    public Telvovio.General.GString Prezdivka
    {
      get { return Clone(m_sPrezdivka); }
      set { CopyGValue(this.m_sPrezdivka, value); }
    }

    public Telvovio.General.GString IxsEsuZam
    {
      get { return Clone(m_sIxsEsuZam); }
      set { CopyGValue(this.m_sIxsEsuZam, value); }
    }

    public Telvovio.General.GString IdDs
    {
      get { return Clone(m_sIdDs); }
      set { CopyGValue(this.m_sIdDs, value); }
    }

    public Telvovio.General.GString IdGex
    {
      get { return Clone(m_sIdGex); }
      set { CopyGValue(this.m_sIdGex, value); }
    }

    public Telvovio.General.GString PartnerUct
    {
      get { return Clone(m_sPartnerUct); }
      set { CopyGValue(this.m_sPartnerUct, value); }
    }

    public Telvovio.General.GString EuId
    {
      get { return Clone(m_sEuId); }
      set { CopyGValue(this.m_sEuId, value); }
    }

    public Telvovio.General.GString Lei
    {
      get { return Clone(m_sLei); }
      set { CopyGValue(this.m_sLei, value); }
    }

    public Telvovio.General.GString Eori
    {
      get { return Clone(m_sEori); }
      set { CopyGValue(this.m_sEori, value); }
    }

    public Telvovio.General.GString SeedId
    {
      get { return Clone(m_sSeedId); }
      set { CopyGValue(this.m_sSeedId, value); }
    }

    public Telvovio.General.GString IdEu
    {
      get { return Clone(m_sIdEu); }
      set { CopyGValue(this.m_sIdEu, value); }
    }

    public Telvovio.General.GString SkEdeskId
    {
      get { return Clone(m_sSkEdeskId); }
      set { CopyGValue(this.m_sSkEdeskId, value); }
    }

    public Telvovio.General.GString RodneJmeno
    {
      get { return Clone(m_sRodneJmeno); }
      set { CopyGValue(this.m_sRodneJmeno, value); }
    }

    public Telvovio.General.GInt16 Aktivita
    {
      get { return Clone(m_nAktivita); }
      set { CopyGValue(this.m_nAktivita, value); }
    }

    public Telvovio.General.GDateTime DatZmena
    {
      get { return Clone(m_dDatZmena); }
      set { CopyGValue(this.m_dDatZmena, value); }
    }

    public Telvovio.General.GString MiJmeno
    {
      get { return Clone(m_sMiJmeno); }
      set { CopyGValue(this.m_sMiJmeno, value); }
    }

    public Telvovio.General.GString MiPrijmeni
    {
      get { return Clone(m_sMiPrijmeni); }
      set { CopyGValue(this.m_sMiPrijmeni, value); }
    }

    /// <summary>
    /// Plain flag with no cloning. The setter only stores the value.
    /// </summary>
    public bool ExistujeDorucovaci
    {
      get { return m_bExistujeDorucovaci; }
      set
      {
        m_bExistujeDorucovaci = value;
      }
    }

    public bool AutomatickeNacteniDetailu
    {
      get { return m_bAutomatickeNacteniDetailu; }
      set { m_bAutomatickeNacteniDetailu = value; }
    }

    /// <summary>
    /// Summary of the criteria used for the last data box check. GetOwnerInfoProOvereniDS2 writes
    /// it on the instance it is called on, not on the loaded copy.
    /// </summary>
    public string SearchByText
    {
      get { return m_sSearchByText; }
      set { m_sSearchByText = value; }
    }

    #endregion PROPERTY

    #region Metody

    /// <summary>
    /// Calls SetToUnchanged on each listed backing field, so that only later edits count as
    /// changes. A field that is not in this list keeps its change state.
    /// </summary>
    private void MarkAsUnchanged()
    {
      SetToUnchanged(m_sIdEsu);
      SetToUnchanged(m_nTypEsu);
      SetToUnchanged(m_sNazev);
      SetToUnchanged(m_sZkratka);
      SetToUnchanged(m_sPoznamka);
      SetToUnchanged(m_nStupenVerifikace);
      SetToUnchanged(m_nStat);
      SetToUnchanged(m_sPsc);
      SetToUnchanged(m_sObec);
      SetToUnchanged(m_sCastObce);
      SetToUnchanged(m_sUlice);
      SetToUnchanged(m_sCisloOrientacni);
      SetToUnchanged(m_sCisloPopisne);
      SetToUnchanged(m_sKodUirAdr);
      SetToUnchanged(m_sPoBox);
      SetToUnchanged(m_sTelefon);
      SetToUnchanged(m_sEMail);
      SetToUnchanged(m_sFax);
      SetToUnchanged(m_sObchodniJmeno);
      SetToUnchanged(m_nTypOrganizace);
      SetToUnchanged(m_sIco);
      SetToUnchanged(m_sDic);
      SetToUnchanged(m_sRodneCislo);
      SetToUnchanged(m_sJmeno);
      SetToUnchanged(m_sPrijmeni);
      SetToUnchanged(m_sTitulPred);
      SetToUnchanged(m_sTitulZa);
      SetToUnchanged(m_sSt0);
      SetToUnchanged(m_sSt1);
      SetToUnchanged(m_sSt2);
      SetToUnchanged(m_sSt3);
      SetToUnchanged(m_sSt4);
      SetToUnchanged(m_sSt5);
      SetToUnchanged(m_sSt6);
      SetToUnchanged(m_sSt7);
      SetToUnchanged(m_nUrPri);
      SetToUnchanged(m_sEsuTxt);
      SetToUnchanged(m_nPrizDph);
      SetToUnchanged(m_nNeaktObaInt);
      SetToUnchanged(m_nPrizVp);
      SetToUnchanged(m_nPrizInt);
    }

    /// <summary>
    /// Delivery post office for the current state and PSČ, cached together with the state and PSČ
    /// it was found for.
    /// </summary>
    private GString Posta
    {
      get
      {
        // The cache is rebuilt whenever the remembered PSČ or state differs from the current one.
        if ((m_sPostaPsc != Psc)
            || (m_nPostaStat != Stat))
        {
          // pošta jiného PSČ neplatí; nenalezená se hledá znovu
          m_sPosta = new GString(50, true);
          // Leaving the remembered PSČ null means a failed lookup is retried on the next read
          // instead of being cached.
          m_sPostaPsc = null;
          if ((Psc.IsNull == false)
              && (Stat.IsNull == false))
          {
            // Reads the PSČ register filtered by both state and PSČ. It is only consulted when
            // both values are present.
            GGinspscDataSet.SeznamDataTable lPsc = new GReaderGinspsc(UserProcess).ReadData(new GFilter<FilterGinspsc>[] { new GFilter<FilterGinspsc>(FilterGinspsc.Stat, OperatorEnum.Equal, Stat), new GFilter<FilterGinspsc>(FilterGinspsc.Psc, OperatorEnum.Equal, Psc) });
            // Only a single matching row is accepted. With zero or several rows, the fresh GString
            // assigned above is returned.
            if (lPsc.Rows.Count == 1)
            {
              m_sPosta = lPsc[0].posta.BaseValueTrimmed;
              m_nPostaStat = Stat;
              m_sPostaPsc = Psc;
            }
          }
        }

        return m_sPosta;
      }
    }

    #region Obálková adresa
    /// <summary>
    /// Maximum length of every envelope line. RadekObalky applies it to each line.
    /// </summary>
    private const int DelkaRadkuObalky = 50;

    /// <summary>Řádek obálky zkrácený na délku řádku; zkrácení se poznamená</summary>
    private string RadekObalky(string text)
    {
      // The text is trimmed before measuring, so surrounding spaces never cause a cut.
      text = text.Trim();
      if (text.Length <= DelkaRadkuObalky)
        return text;
      // The flag is only ever set here and cleared in ObalkaJmeno, so it records whether any line
      // since the name line was cut.
      m_bDosloKOriznutiObalkoveAdresy = true;
      // For example, a 60-character street line keeps its first 50 characters, and any space left
      // at the cut is then removed.
      return text.Substring(0, DelkaRadkuObalky).TrimEnd();
    }

    private static string Spoj(string oddelovac, params GString[] casti)
    {
      // Drops null and blank parts, then joins the trimmed values. So ("/", "123", blank) gives
      // "123" with no stray separator.
      return string.Join(oddelovac, Array.ConvertAll(Array.FindAll(casti, c => c != null && !c.IsBlank(true)), c => c.BaseValueTrimmed));
    }

    /// <summary>Jméno osoby s tituly (bez titulů, když se nevejde), jinak název subjektu. Je prvním řádkem obálky, proto začíná nové sledování zkrácení.</summary>
    private string ObalkaJmeno
    {
      get
      {
        // Clearing the flag here starts a new envelope. Lines read before this one lose their
        // truncation record.
        m_bDosloKOriznutiObalkoveAdresy = false;
        // With no surname the subject is treated as an organisation, and its name is used as the
        // line.
        if (m_sPrijmeni.IsBlank(true))
          return RadekObalky(m_sNazev.BaseValue);
        string jmeno = Spoj(" ", m_sTitulPred, m_sJmeno, m_sPrijmeni);
        // For example, "Ing." + "Jan" + "Novák" + "Ph.D." gives "Ing. Jan Novák, Ph.D.".
        jmeno = m_sTitulZa.IsBlank(true) ? jmeno : jmeno + ", " + m_sTitulZa.BaseValueTrimmed;
        // If the titled name exceeds 50 characters, the titles are dropped ("Jan Novák"). Only if
        // the bare name is still too long does the cut and flag happen.
        return RadekObalky(jmeno.Length <= DelkaRadkuObalky ? jmeno : Spoj(" ", m_sJmeno, m_sPrijmeni));
      }
    }

    /// <summary>Ulice (bez ní část obce nebo obec) s číslem popisným/orientačním</summary>
    private string ObalkaUliceCislo
    {
      get
      {
        // Falls back to the part of the municipality, then to the municipality itself, so villages
        // without streets still get a place name before the number.
        GString misto = !m_sUlice.IsBlank(true) ? m_sUlice : !m_sCastObce.IsBlank(true) ? m_sCastObce : m_sObec;
        // The descriptive and orientation numbers are joined as "123/4". With only one of them,
        // the slash is omitted.
        string cislo = Spoj("/", m_sCisloPopisne, m_sCisloOrientacni);
        return RadekObalky(Spoj(" ", misto, cislo));
      }
    }

    /// <summary>Obec, s částí obce, liší-li se a je-li uvedena ulice</summary>
    private string ObalkaObec
    {
      get
      {
        // The part of the municipality is added only when a street exists. Without a street,
        // ObalkaUliceCislo already printed it, and an equal name would just repeat.
        bool sCasti = !m_sUlice.IsBlank(true) && !m_sCastObce.IsBlank(true) && m_sCastObce.BaseValueTrimmed != m_sObec.BaseValueTrimmed;
        return RadekObalky(sCasti ? Spoj(" - ", m_sObec, m_sCastObce) : m_sObec.BaseValueTrimmed);
      }
    }

    private string ObalkaUliceCisloObec
    {
      // Both pieces are already capped separately. The joined "street number, municipality" line
      // is capped again and may set the flag.
      get { return RadekObalky(Spoj(", ", ObalkaUliceCislo, ObalkaObec)); }
    }

    /// <summary>PSČ bez mezer</summary>
    private string ObalkaPsc
    {
      // Spaces are removed, so "110 00" becomes "11000".
      get { return RadekObalky(m_sPsc.BaseValue.Replace(" ", "")); }
    }

    /// <summary>Dodací pošta podle číselníku PSČ, bez ní obec</summary>
    private string ObalkaPouzePosta
    {
      // Reading Posta may query the PSČ register when the state or PSČ changed since the last
      // read.
      get { return RadekObalky(!Posta.IsBlank(true) ? Posta.BaseValueTrimmed : m_sObec.BaseValueTrimmed); }
    }

    private string ObalkaPosta
    {
      // For example, PSČ "11000" and post office "Praha 1" give "11000 Praha 1".
      get { return RadekObalky(Spoj(" ", ObalkaPsc, ObalkaPouzePosta)); }
    }

    /// <summary>Stát jen u zahraniční adresy (jiný stát, než je výchozí podle kultury databáze)</summary>
    private string ObalkaStat
    {
      get
      {
        // The state code treated as domestic depends on the configured database culture: 235 when
        // it is 10, otherwise 42.
        short domaci = (short)(UserProcess.Configuration.DbCulture == 10 ? 235 : 42);
        // A missing or domestic state yields an empty line without touching the truncation flag.
        // Only a foreign state's name is printed.
        return m_nStat.IsNull || m_nStat.BaseValue == domaci ? "" : RadekObalky(m_sStatString.BaseValue);
      }
    }
    #endregion

    #region ISDS
    

    /// <summary>
    ///  Vrací nastavení pro ověření v DS. Pokud je zadáno ID-DS, zkontroluje se pouze podle ID-DS, pokud prázdné, budou se vyplňovat zadané položky podle konfigurace gin_esu_ISDSxx. Ověření bude FAIL, pokud se nenaplní ani ID-DS, ani žádný z parametrů gin_esu_ISDSxx. Ověřuje se buď jen podle ID-DS nebo jen podle parametrů gin_esu_ISDSxx v souladu s PZ 9.4.0 
    /// </summary>
    /// <param name="l_Typ">typ DS entity z GIN</param>
    /// <param name="logPorCislo">poradove cislo v logu</param>
    /// <param name="idReg">id reg</param>
    /// <returns></returns>
    private tDbOwnerInfo GetOwnerInfoProOvereniDS2(string l_Typ, GInt32 logPorCislo, GInt16 idReg)
    {
      // Returned as is only if the builder returns it, since the assignment below replaces it.
      tDbOwnerInfo l_Vyhledavaci_Kriteria = new tDbOwnerInfo();

      try
      {
        // A separate instance is filled, so building the criteria does not alter this object's own
        // fields.
        GDetGinsesu lEsu = new GDetGinsesu(this.UserProcess);

        // Loads the subject values for the given log number and registry id into the copy before
        // the criteria are built from it.
        lEsu.NactiEsuValues(this, logPorCislo, idReg);
        l_Vyhledavaci_Kriteria = GetOwnerInfoProOvereniDS2(l_Typ, lEsu);
      }
      catch (Exception e)
      {//23400099,23420011
        // Any failure, including an unknown configured item, is rethrown as a non-fatal exception
        // carrying only the original message.
        throw new GNonFatalException(23400099, 23420011, e.Message);
      }

      return l_Vyhledavaci_Kriteria;
    }

    /// <summary>
    /// Sestaví vyhledávací kritéria pro ověření v DS z údajů zadaného subjektu a naplní text SearchByText.
    /// </summary>
    /// <param name="l_Typ">typ DS entity z GIN</param>
    /// <param name="esu">subjekt, z jehož údajů se kritéria sestavují</param>
    /// <returns></returns>
    private tDbOwnerInfo GetOwnerInfoProOvereniDS2(string l_Typ, GDetGinsesu esu)
    {
      string sHledanoDle = string.Empty;
      tDbOwnerInfo lInfo = new tDbOwnerInfo();

      // Trims ID-DS on the passed subject itself, so the caller's copy keeps the trimmed value.
      if (!esu.IdDs.IsNullOrEmpty)
      {
        esu.IdDs = esu.IdDs.Trim();
      }

      Log.Debug((GLogString)("esu.IdDs.IsNullOrEmpty " + esu.IdDs.IsNullOrEmpty.ToString()));

      // A non-empty ID-DS alone decides the check. No type or configured items are used, and the
      // summary holds just that id.
      if (!esu.IdDs.IsNullOrEmpty)
      {
        lInfo.dbID = (string)esu.IdDs;
        sHledanoDle += string.Format("{0}: {1}", IDetGinsesu.DejNazevDBSloupceTxt("id_ds"), lInfo.dbID);
      }
      else
      {
        // Without ID-DS the box type comes from the GIN type, and the summary starts with ", Typ
        // DS: ...".
        lInfo.dbType = GetFullISDSType(l_Typ);
        sHledanoDle += string.Format(", Typ DS: {0}", lInfo.dbType.Value.ToString());

        string sParametry = string.Empty;
        // The type prefix picks the configured item list. "FO"/"PFO" and "OVM"/"PO" have their own
        // parameters, and every other type uses gin_esu_isdson.
        if (l_Typ.StartsWith("FO") || l_Typ.StartsWith("PFO"))
        {
          sParametry = UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsof", "");
        }
        else if (l_Typ.StartsWith("OVM") || l_Typ.StartsWith("PO"))
        {
          sParametry = UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsop", "");
        }
        else
        {
          sParametry = UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdson", "");
        }
        // Spaces are stripped so "ico, prijmeni" splits into exact item names.
        sParametry = sParametry.Replace(" ", string.Empty);

        string sHodnota = string.Empty;
        bool bIcoNalezeno = false;
        // An empty parameter or a trailing comma yields an empty item, which reaches the default
        // case and throws.
        foreach (string sPolozka in sParametry.Split(new char[] { ',' }))
        {
          // Reset for each item, so an item skipped after "[ico]" is listed in the summary with an
          // empty value.
          sHodnota = string.Empty;
          Log.Debug((GLogString)("GetOwnerInfo - dle položky: " + sPolozka));

          // Once "[ico]" has produced a non-blank value, the remaining items are not copied into
          // the criteria.
          if (!bIcoNalezeno)
          {
            switch (sPolozka.Trim())
            {
              case "id_ds":
                lInfo.dbID = (string)esu.IdDs;
                sHodnota = esu.IdDs.BaseValueTrimmed;
                break;
              // Fills the same field as "ico". Unlike "ico", a non-blank result stops the later
              // items from being filled.
              case "[ico]":
                lInfo.ic = (string)ZkontrolujHodnotuPolozky(esu.Ico, false);
                sHodnota = lInfo.ic;
                if (sHodnota.Trim() != "")
                {
                  bIcoNalezeno = true;
                }
                break;
              case "jmeno":
                lInfo.pnFirstName = (string)esu.Jmeno;
                sHodnota = lInfo.pnFirstName;
                // A name with an inner space is split on spaces, so "Jan Karel" gives first name
                // "Jan" and middle name "Karel". Any further words are not used, and the summary
                // shows only the first name.
                if (esu.Jmeno.ToString().Trim().IndexOf(" ") > 0)
                {
                  string[] aJmena = esu.Jmeno.ToString().Trim().Split(new char[] { ' ' });
                  lInfo.pnFirstName = aJmena[0];
                  lInfo.pnMiddleName = aJmena[1];
                  sHodnota = lInfo.pnFirstName;
                }
                break;
              case "ulice":
                lInfo.adStreet = (string)esu.Ulice;
                sHodnota = lInfo.adStreet;
                break;
              case "ico":
                lInfo.ic = (string)ZkontrolujHodnotuPolozky(esu.Ico, false);
                sHodnota = lInfo.ic;
                break;
              case "cor":
                lInfo.adNumberInStreet = (string)esu.CisloOrientacni;
                sHodnota = lInfo.adNumberInStreet;
                break;
              case "psc":
                lInfo.adZipCode = (string)esu.Psc;
                sHodnota = lInfo.adZipCode;
                break;
              case "tel":
                lInfo.telNumber = (string)esu.Telefon;
                sHodnota = lInfo.telNumber;
                break;
              case "prijmeni":
                lInfo.pnLastName = (string)esu.Prijmeni;
                sHodnota = lInfo.pnLastName;
                break;
              case "ob_jmeno":
                lInfo.firmName = (string)ZkontrolujHodnotuPolozky(esu.ObchodniJmeno, true);
                sHodnota = lInfo.firmName;
                break;
              case "obec":
                lInfo.adCity = (string)esu.Obec;
                sHodnota = lInfo.adCity;
                break;
              case "cpop":
                lInfo.adNumberInMunicipality = (string)esu.CisloPopisne;
                sHodnota = lInfo.adNumberInMunicipality;
                break;
              case "stat":
                lInfo.adState = (string)esu.Stat_String;
                sHodnota = lInfo.adState;
                break;
              case "mail":
                lInfo.email = (string)esu.EMail;
                sHodnota = lInfo.email;
                break;
              case "rod_prijmeni":
                lInfo.pnLastNameAtBirth = (string)esu.RodPrijmeni;
                sHodnota = lInfo.pnLastNameAtBirth;
                break;
              case "dat_nar":
                // An unset birth date (DateTime.MinValue) leaves both the criterion and the
                // summary value empty.
                if (esu.DatNar.BaseValue != DateTime.MinValue)
                {
                  lInfo.biDate = esu.DatNar.BaseValue;
                  // gin_esu_dnzobr controls how the date appears in the summary: 0 masks it as
                  // "XX", 1 (the default) shows the full value, and any other value shows only the
                  // year.
                  int nZobrazeni = UserProcess.Configuration.GetDatabaseParameter("gin_esu_dnzobr", 1);
                  if (nZobrazeni == 0)
                  {
                    sHodnota = "XX";
                  }
                  else if (nZobrazeni == 1)
                  {
                    sHodnota = lInfo.biDate.ToString();
                  }
                  else
                  {
                    sHodnota = lInfo.biDate.Value.Year.ToString();
                  }
                }
                break;
              case "misto_nar":
                // City and county of birth are both taken from the same place of birth, and the
                // summary shows it twice.
                lInfo.biCity = (string)esu.MistoNar;
                lInfo.biCounty = (string)esu.MistoNar;
                sHodnota = lInfo.biCity + " " + lInfo.biCounty;
                break;
              default:
                // An unrecognised item name aborts building the criteria. The single-subject
                // wrapper turns this into a non-fatal exception.
                throw new GException("Neznámý parametr pro ověření DS " + sPolozka);
            }
          }

          // Each item adds ", <column label>: <value>", with a null value shown as "NULL".
          sHledanoDle += string.Format(", {0}: {1}", IDetGinsesu.DejNazevDBSloupceTxt(sPolozka), sHodnota ?? "NULL");
        }
      }

      // Only leading commas are removed. With ", Typ DS: X, ICO: 123" the stored text becomes "
      // Typ DS: X, ICO: 123", still starting with a space.
      SearchByText = sHledanoDle.TrimStart(new char[] { ',' });
      return lInfo;
    }


    /// <summary>
    /// Vrací nastavení pro ověření v DS. Pokud je zadáno ID-DS, zkontroluje se pouze podle ID-DS, pokud prázdné, budou se vyplňovat zadané položky podle konfigurace gin_esu_ISDSxx. Ověření bude FAIL, pokud se nenaplní ani ID-DS, ani žádný z parametrů gin_esu_ISDSxx. Ověřuje se buď jen podle ID-DS nebo jen podle parametrů gin_esu_ISDSxx v souladu s PZ 9.4.0 
    /// </summary>
    /// <param name="l_Typ">typ DS entity z GIN</param>
    /// <param name="logPorCislo">poradove cislo v logu</param>
    /// <param name="idReg">id reg</param>
    /// <returns></returns>
    private tDbOwnerInfoExt2 GetOwnerInfoProOvereniDS2FDB2(string l_Typ, GInt32 logPorCislo, GInt16 idReg)
    {
      tDbOwnerInfoExt2 l_Vyhledavaci_Kriteria = new tDbOwnerInfoExt2();

      try
      {
        // As in the other wrapper, a separate instance is loaded so this object's fields stay
        // untouched.
        GDetGinsesu lEsu = new GDetGinsesu(this.UserProcess);

        lEsu.NactiEsuValues(this, logPorCislo, idReg);
        // Builds the extended criteria from the loaded copy through the two-argument overload of
        // this method.
        l_Vyhledavaci_Kriteria = GetOwnerInfoProOvereniDS2FDB2(l_Typ, lEsu);
      }
      catch (Exception e)
      {
        // Failures are wrapped the same way as in the other wrapper, but with a different first
        // error code.
        throw new GNonFatalException(23400100, 23420011, e.Message);
      }

      return l_Vyhledavaci_Kriteria;
    }

    #endregion

    #endregion METODY
  }
}
