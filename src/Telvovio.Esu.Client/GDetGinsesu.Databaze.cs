/*
 * Client-side part of GDetGinsesu that forwards reads, writes, searches, permission checks and
 * existence checks for external subjects to m_oAppLogic, mostly passing arguments straight
 * through. The two write methods gather the object's many m_ fields into one back-end call. After
 * that call they mark the object unchanged, store bank details when the organization type is 60,
 * and reload the detail when AutomatickeNacteniDetailu is set. FiltrPodobnychEsu turns
 * configuration strings from database parameters, plus the values of another GDetGinsesu, into a
 * list of column filters for finding similar subjects. Several members read database parameters,
 * and LzeOpravitSubjekt() and LzeEditovatZastupnouOsobu throw unless the object has been
 * initialised.
 */
namespace Telvovio.Esu.Client
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using Telvovio.Documents.Interface;
	using Telvovio.General;
	using Telvovio.General.ApplicationClient;
	using Telvovio.General.Compare;
	using Telvovio.General.DataMessage;
	using Telvovio.Gin.Client;
	using Telvovio.Ids2.Client;
	using Telvovio.Ids2.Interface;
	using Telvovio.Esu.Interface;
	using Telvovio.Support.DataMessage;
    using Telvovio.SzrRob.Client;
    using Telvovio.Tools.eSAT;
    using Telvovio.SzrRuian.Client;
    using Telvovio.SzrRos.Client;

    /// @addtogroup p0001_client
	/// @{
	/// @defgroup p0001_client_data Třídy zapouzdřující logiku a data

	/// @ingroup p0001_client_data
    public partial class GDetGinsesu : GAppLogicClient
	{
		/// <summary>
		/// Načte EŠU_RČ, IČO, EŠU_TXT a ÚR_PRI pro editaci z detailu ESU v případě ze ROB byla náhrada zahájena 
		/// </summary>
		public void ReadEsuRcIcoEsuTxt(GString ixsEsu, out GString nazev, out GInt16 ur_pri, out GString rc, out GString ico, out GString oc, out GString dic, out GString esuTxt, out GInt16 aktivita)
		{
			// The shorter overload supplies locals for the three extra out values so it can call
			// the same back-end method as the full overload; ixsEko, ixsPrev and stat are then
			// discarded.
			GString ixsEko = GString.Null;
			GString ixsPrev = GString.Null;
			GInt16 stat = GInt16.Null;
			m_oAppLogic.ReadEsuRcIcoEsuTxt(ixsEsu, out nazev, out ur_pri, out rc, out ico, out oc, out dic, out esuTxt, out aktivita, out ixsEko, out ixsPrev, out stat);
		}

		/// <summary>
		/// Načte EŠU_RČ, IČO, EŠU_TXT a ÚR_PRI pro editaci z detailu ESU v případě ze ROB byla náhrada zahájena 
		/// </summary>
		public void ReadEsuRcIcoEsuTxt(GString ixsEsu, out GString nazev, out GInt16 ur_pri, out GString rc, out GString ico, out GString oc, out GString dic, out GString esuTxt, out GInt16 aktivita, out GString ixsEko, out GString ixsPrev, out GInt16 stat)
		{
			// Passes every out parameter through unchanged, so callers that need ixsEko, ixsPrev
			// or stat must use this overload.
			m_oAppLogic.ReadEsuRcIcoEsuTxt(ixsEsu, out nazev, out ur_pri, out rc, out ico, out oc, out dic, out esuTxt, out aktivita, out ixsEko, out ixsPrev, out stat);
		}

		/// <summary>
		/// Stores the object's bank fields (m_sBic, m_sBicPoznamka, m_nBicAktivita, m_nBicTypBan)
		/// under the given key; the write methods call it with the key the back end returned after
		/// saving.
		/// </summary>
		public void WriteEkovbicDetail(GString keyIxsEsu)
		{
			m_oAppLogic.WriteEkovbicDetail(keyIxsEsu, m_sBic, m_sBicPoznamka, m_nBicAktivita, m_nBicTypBan);
		}
    
		/// <summary>
		/// Saves the current field values and returns the key from the back end; the steps run in a
		/// fixed order: save, mark unchanged, bank detail for type 60, optional reload.
		/// </summary>
		public GString WriteGinsesuDetail()
		{
			// m_dDatAktDs is overwritten with the fixed date 2500-01-01 before every save, so any
			// earlier value on the object is never sent.
			m_dDatAktDs = new DateTime(2500, 1, 1);
            Log.Debug("ixs_esu:" + m_sIdEsu);
            Log.Debug("idDs:" + m_sIdDs);
            Log.Debug("Nazev:" + m_sNazev);
            Log.Debug("Prijmeni:" + m_sPrijmeni);
            Log.Debug("typ_esu:" + m_nTypEsu);
         
				
			GString ixsEsu; 

            // AIS and IszrAgenda keep their defaults (0 and a new GString) unless the database
            // parameter gin_iszr_povole is non-zero, read with 0 as its default.
            GInt32 AIS = new GInt32(0);
            GString IszrAgenda = new GString("", true);
            //ISZR
            if (Configuration.GetDatabaseParameter("gin_iszr_povole", 0) != 0)
            {
                AIS = GInt32.Parse(this.UserProcess.SharedLogic.IszrAis);
                IszrAgenda = this.UserProcess.SharedLogic.IszrDefaultAgenda;
            }


			// Arguments are positional and many share the type GString, so a swapped pair compiles
			// silently; the order must follow the back-end signature exactly. Properties such as
			// Aifo, AgendaZadostId and DuvodUcel are passed next to the m_ fields.
			ixsEsu = m_oAppLogic.WriteGinsesuDetail61AifoNew(m_sIdEsu, m_nTypEsu, m_sNazev, m_sZkratka, m_sPoznamka, m_nStupenVerifikace, m_nStat, m_sPsc, m_sObec, m_sCastObce, m_sUlice, m_sCisloOrientacni, m_sCisloPopisne, m_sKodUirAdr, m_sPoBox, m_sTelefon, m_sEMail, m_sFax, m_sObchodniJmeno, m_nTypOrganizace, m_sIco, m_sDic, m_sRodneCislo, m_sJmeno, m_sPrijmeni, m_sTitulPred, m_sTitulZa, m_sSt0, m_sSt1, m_sSt2, m_sSt3, m_sSt4, m_sSt5, m_sSt6, m_sSt7, m_nUrPri, m_sEsuTxt, m_nPrizDph, m_nNeaktObaInt, m_sUrl, m_dDatNar, m_nBio, m_nKodO, m_nPco, m_sIxsOso, m_nStatSp, m_sGpsSirka, m_sGpsDelka, m_nPrizUmrti, m_dDatUmrti, m_sOc, m_nPohlavi, m_nRodStav, m_nTypAdr, m_sRodPrijmeni, m_sMistoNar, m_sPrezdivka, m_sIxsEsuZam, m_sIdDs, m_dDatAktDs, m_sIdGex, m_sPartnerUct, Aifo, IszrAgenda, AIS, AgendaZadostId, IszrZadostId, RegOdpovedId, KodUirAdrDoruc, m_sMiJmeno, m_sMiPrijmeni, m_sEuId, m_sLei, m_sEori, m_sSeedId, m_sIdEu, m_sSkEdeskId, m_sRodneJmeno, AifoIseo, AifoIsc, Ixp, DuvodUcel);
			// Reached only if the save did not throw; on an exception the object stays marked as
			// changed.
			MarkAsUnchanged();
			// Bank details are written only after the main record, because they need the key the
			// save just returned.
			if (m_nTypOrganizace == 60)
				this.WriteEkovbicDetail(ixsEsu);
			// When AutomatickeNacteniDetailu is set, the object is refilled from the stored record
			// under the new key, so it reflects what the back end stored instead of the local
			// values.
			if (AutomatickeNacteniDetailu) ReadGinsesuDetail(ixsEsu);
			return ixsEsu;
		}

        /// <summary>
        ///    //pro testy WS - jiná implementace kvlùli ověřování pouze přes string na VS webserveru
		/// </summary>
		public GString WriteGinsesuDetailTestWs(string idEu, string urlAutority)
		{
			// Same date override as in WriteGinsesuDetail, so both write paths send the same
			// m_dDatAktDs.
			m_dDatAktDs = new DateTime(2500, 1, 1);
            Log.Debug("ixs_esu:" + m_sIdEsu);
            Log.Debug("idDs:" + m_sIdDs);
            Log.Debug("Nazev:" + m_sNazev);
            Log.Debug("Prijmeni:" + m_sPrijmeni);
            Log.Debug("typ_esu:" + m_nTypEsu);

			// Both values start null and are passed by ref to the back end; whatever it writes
			// into them is not read afterwards.
			GDateTime datRozhraniNaZhlazeno = GDateTime.Null;
			GString idEsazko = GString.Null;



			GString ixsEsu;

			GInt32 AIS = new GInt32(0);
			GString IszrAgenda = new GString("", true);
			//ISZR
			if (Configuration.GetDatabaseParameter("gin_iszr_povole") != "0")
			{
				AIS = GInt32.Parse(this.UserProcess.SharedLogic.IszrAis);
				IszrAgenda = this.UserProcess.SharedLogic.IszrDefaultAgenda;
			}


            // Fixed values for this call: nOko, nEca and nAutomatVo are 0 and nTypAdr is 1.
            // m_nTypAdr is still passed separately later in the argument list.
            Telvovio.General.GInt16 nOko = GInt16.Parse(0);
            Telvovio.General.GInt16 nEca = GInt16.Parse(0);
			Telvovio.General.GInt16 nAutomatVo = GInt16.Parse(0);
			Telvovio.General.GInt16 nTypAdr = GInt16.Parse(1);
            
			// Calls WriteGinsesuDetail61 rather than the variant used by WriteGinsesuDetail. It
			// takes LicAdr and IxsSu from the session, passes m_sIdEsu twice and several literal
			// GInt16 values, and passes idEu and urlAutority as plain strings. Positional order
			// must match the back end.
			ixsEsu = m_oAppLogic.WriteGinsesuDetail61(m_sIdEsu, UserProcess.SessionInfo.LicAdr, m_sPoznamka, m_sZkratka, m_sNazev, m_sObchodniJmeno, m_nTypEsu, m_nStupenVerifikace, m_sIxsNad, m_nStat, m_sPsc, m_sObec, m_sCastObce, m_sUlice, m_sCisloOrientacni, m_sCisloPopisne, m_sIco, m_sDic, m_sTelefon, m_sEMail, m_sFax, UserProcess.SessionInfo.IxsSu, nOko, nEca, nAutomatVo, nTypAdr, m_nTypOrganizace, GString.Null, m_sRodneCislo, m_sIxsPrev, m_sJmeno, m_sPrijmeni, m_sTitulPred, m_sTitulZa, m_sPoBox, m_sSt0, m_sSt1, m_sSt2, m_sSt3, m_sSt4, m_sSt5, m_sSt6, m_sSt7, m_sIdEsu, m_nUrPri, m_dDatZmena, m_sKodUirAdr, ixsOso, m_nPrizDph, GInt16.Parse(0), GInt16.Parse(0), m_nNeaktObaInt, GInt16.Parse(1), m_sUrl, m_dDatNar, m_nBio, m_nKodO, m_nPco, m_nStatSp, m_sGpsSirka, m_sGpsDelka, m_nPrizUmrti, m_dDatUmrti, m_sOc, m_nPohlavi, m_nRodStav, m_nTypAdr, m_sRodPrijmeni, m_sMistoNar, m_sPrezdivka, m_sIxsEsuZam, m_sIdDs,
				m_dDatAktDs, m_sIdGex, m_sPartnerUct, ref datRozhraniNaZhlazeno, ref idEsazko, Ixp, DuvodUcel, idEu, urlAutority);
			MarkAsUnchanged();
			if (m_nTypOrganizace == 60)
				this.WriteEkovbicDetail(ixsEsu);
			if (AutomatickeNacteniDetailu) ReadGinsesuDetail(ixsEsu);
			return ixsEsu;
		}

		public GInt16 GetUrovenPristupuUzivateleNejmensi()
		{
			return m_oAppLogic.GetUrovenPristupuUzivateleNejmensi();
		}

		#region ESU
        /// <summary>
        /// Seznam externích subjektů
        /// </summary>
        public SeznamExternichSubjektuDataSet SeznamExternichSubjektu(params GFilter<ColGinsesu>[] filters)
		{
			// A null array is rejected with a GArgumentNullException carrying its code; an empty
			// array is forwarded unchanged.
			if (filters == null)
			{
				throw new GArgumentNullException(23400035, "filters");
			}

			return m_oAppLogic.SeznamExternichSubjektu(filters);
		}

		/// <summary>
		/// Loads one row by key through SeznamExternichSubjektu, adding the parameterless
		/// BylUspesneOvereno filter to the key filter. It throws for a null or empty key and throws
		/// GNonFatalException, with the key as message argument, when nothing matches. If several
		/// rows match, the first is returned.
		/// </summary>
		public SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow ReadDetailRow(GString ixsEsu)
		{
			if (ixsEsu == null || ixsEsu.IsNullOrEmpty)
			{
				throw new GArgumentNullException(23400081, "ixsEsu");
			}

			List<GFilter<ColGinsesu>> filters = new List<GFilter<ColGinsesu>>(5);
			filters.Add(new GFilter<ColGinsesu>(ColGinsesu.Ixs, OperatorEnum.Equal, ixsEsu));
			filters.Add(new GFilter<ColGinsesu>(ColGinsesu.BylUspesneOvereno));

			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuDataTable tab = SeznamExternichSubjektu(filters.ToArray()).SeznamExternichSubjektu;
            if (tab.Count == 0)
            {
				throw new GNonFatalException(23400082, 23420031, new object[] { ixsEsu.ToString() });
            }

			return tab[0];
		}

		#endregion

		#region FiltrPodobnychEsu
		/// <summary>
		/// Returns an ArrayList of GFilter&lt;ColGinsesu&gt; built from l_oGinsesu's values, or
		/// null under the rc{1} rule at the end. Tokens in the configuration string are found by
		/// substring search, so a token matches wherever it appears in the text.
		/// </summary>
		public ArrayList FiltrPodobnychEsu(GDetGinsesu l_oGinsesu)
		{
			//*******************************
			//připraví filter pro výběr ESU *
			//*******************************
			ArrayList seznam = new ArrayList();
			
			GString filtr;
			GString filtrFo; //filtr pro FO
			GString filtrPo; //filtr pro PO
			bool jeRc = false;

			//zjisti jaký filtr má být použit (nastavnej v konfiguraci)
			filtr = new GString(this.UserProcess.Configuration.GetDatabaseParameter("gin_esu_kondup").ToLower());
			filtr.Value = filtr.Value.Replace(" ", "");
			filtrFo = new GString(this.UserProcess.Configuration.GetDatabaseParameter("gin_esu_konduf").ToLower());
			filtrFo.Value = filtrFo.Value.Replace(" ", "");
			filtrPo = new GString(this.UserProcess.Configuration.GetDatabaseParameter("gin_esu_konduo").ToLower());
			filtrPo.Value = filtrPo.Value.Replace(" ", "");

			//je-li typ ESU 20 (FO)
			if (l_oGinsesu.TypEsu == 20 && (filtrFo.Value.Trim() != ""))
			{
				filtr = filtrFo;
			}

			//je-li typ ESU 30 (PO)
			if (l_oGinsesu.TypEsu == 30 && (filtrPo.Value.Trim() != ""))
			{
				filtr = filtrPo;
			}

			//je-li znám IXS_ESU
			if ((l_oGinsesu.IxsEsu != null) && (!l_oGinsesu.IxsEsu.IsNullOrEmpty))
			{
				//pak ho vyloučit z vyhledávání
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Ixs, OperatorEnum.NotEqual, l_oGinsesu.IxsEsu));
			}

			//v závislosti výše uvedených voleb je vytvořen filtr pro vyhledávání
#region NAZEV,OB_JMENO,JMENO,PRIJMENI,OBEC,ULICE,CPOP,CORIENT,TYP_OSOBY,TYP_ORG,DIC,RD_CISLO,IC,ZKRATKA
			OperatorEnum zpusobPorovnani = OperatorEnum.Equal;
			// "%nazev%" switches to LikeIgnoreCase, while plain "nazev" keeps Equal; both contain
			// "nazev", so the filter is added either way when Nazev is non-empty. zpusobPorovnani
			// is reset before the next field.
			if (filtr.Value.IndexOf("%nazev%") != -1) zpusobPorovnani = OperatorEnum.LikeIgnoreCase;
			if ((filtr.Value.IndexOf("nazev") != -1) && (!l_oGinsesu.Nazev.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Nazev, zpusobPorovnani, l_oGinsesu.Nazev));
			}


			zpusobPorovnani = OperatorEnum.Equal;
			if (filtr.Value.IndexOf("%ob_jmeno%") != -1) zpusobPorovnani = OperatorEnum.LikeIgnoreCase;
			if ((filtr.Value.IndexOf("ob_jmeno") != -1) && (!l_oGinsesu.ObchodniJmeno.IsNullOrEmpty))
			{
				// porovnani bez casti nazvu do uvozovek - filter nastave se samostatne
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.ObchodniJmeno, zpusobPorovnani, new GString(l_oGinsesu.ObchodniJmeno.ToString().ToLower()), false));
			}
 
			// "ob_jmeno" is removed before searching for "jmeno", so "ob_jmeno,ico" becomes ",ico"
			// and does not also add a Jmeno filter.
			if (filtr.Value.Replace("ob_jmeno", "").IndexOf("jmeno") != -1 && (!l_oGinsesu.Jmeno.IsNullOrEmpty))
			{ 
				// porovnani bez casti nazvu do uvozovek - filter nastave se samostatne
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Jmeno, OperatorEnum.Equal, GString.Parse(l_oGinsesu.Jmeno.ToString().ToLower()), false));
			}
            
			if (filtr.Value.IndexOf("prijmeni") != -1 && (!l_oGinsesu.Prijmeni.IsNullOrEmpty))
			{ 
				// porovnani bez casti nazvu do uvozovek - filter nastave se samostatne
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Prijmeni, OperatorEnum.Equal, GString.Parse(l_oGinsesu.Prijmeni.ToString().ToLower()), false));
			}

			// Because "[obec]" also contains "obec", the two checks are exclusive for one call: a
			// non-empty Obec gives an equality filter, and an empty one with "[obec]" gives a
			// filter on a single space.
			if (filtr.Value.IndexOf("obec") != -1 && (!l_oGinsesu.Obec.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Obec, OperatorEnum.Equal, l_oGinsesu.Obec));
			}

			if (filtr.Value.IndexOf("[obec]") != -1 && (l_oGinsesu.Obec.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Obec, OperatorEnum.Equal, GString.Parse(" ")));
			}
			if (filtr.Value.IndexOf("ulice") != -1 && (!l_oGinsesu.Ulice.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Ulice, OperatorEnum.Equal, l_oGinsesu.Ulice));
			}
			// Substring search means "cor" is also found in any longer token that contains it.
			if (filtr.Value.IndexOf("cor") != -1 && (!l_oGinsesu.CisloOrientacni.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.CisloOrientacni, OperatorEnum.Equal, l_oGinsesu.CisloOrientacni));
			}
			if (filtr.Value.IndexOf("cpop") != -1 && (!l_oGinsesu.CisloPopisne.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.CisloPopisne, OperatorEnum.Equal, l_oGinsesu.CisloPopisne));
			}
			
			// The type, organization, address-type, verification and access-level filters are
			// added regardless of whether the source value is null, unlike the text fields, which
			// require a non-empty value.
			if (filtr.Value.IndexOf("typ_esu") != -1)
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.TypEsu, OperatorEnum.Equal, l_oGinsesu.TypEsu));
			}

			if (filtr.Value.IndexOf("typ_org") != -1)
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.TypOrganizace, OperatorEnum.Equal, l_oGinsesu.TypOrganizace));
			}

			if (filtr.Value.IndexOf("dic") != -1 && (!l_oGinsesu.Dic.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.DIC, OperatorEnum.Equal, l_oGinsesu.Dic));
			}
			// Substring search also lets "rc{1}" satisfy this check. jeRc records whether an RC
			// filter was actually added, for the rule at the end.
			if (filtr.Value.IndexOf("rc") != -1 && (!l_oGinsesu.RodneCislo.IsNullOrEmpty))
			{
				jeRc = true;
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.RodneCislo, OperatorEnum.Equal, l_oGinsesu.RodneCislo));
			}
			// ICO is normalised even when "ico" is not configured. A value shorter than 8
			// characters that parses to a non-zero integer is zero-padded: "12345" becomes
			// "00012345". "0" or a value that fails TryParse (leaving 0) stays as typed.
			if (!l_oGinsesu.Ico.IsNullOrEmpty)
			{
                string strIco = l_oGinsesu.Ico;
                int inIco = 0;
                Int32.TryParse(strIco, out inIco);
                
				// Pokud je lenght < 8 a je aritmeticka, chce to doplnit nulama na delku 8.
				if (strIco.Length < 8 && inIco != 0)
                {
                    strIco = String.Format("{0:00000000}", inIco);
                }
                if (filtr.Value.IndexOf("ico") != -1)
				{
                    seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.IC, OperatorEnum.Equal, GString.Parse(strIco)));
                }
			}
			// The birth date is checked with IsNull, since it is a date value rather than text.
			if (filtr.Value.IndexOf("dat_nar") != -1 && (l_oGinsesu.DatNar.IsNull == false))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.DatNar, OperatorEnum.Equal, l_oGinsesu.DatNar));
			}
			if (filtr.Value.IndexOf("zkratka") != -1 && (!l_oGinsesu.Zkratka.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.Zkratka, OperatorEnum.Equal, l_oGinsesu.Zkratka));
			}
			if (filtr.Value.IndexOf("id_ds") != -1 && (!l_oGinsesu.IdDs.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.IdDs, OperatorEnum.Equal, l_oGinsesu.IdDs));
			}
			if (filtr.Value.IndexOf("mail") != -1 && (!l_oGinsesu.EMail.IsNullOrEmpty))
			{
				seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.EMail, OperatorEnum.Equal, l_oGinsesu.EMail));
			}

            if (filtr.Value.IndexOf("typ_adr") != -1)
            {
                seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.TypAdr, OperatorEnum.Equal, l_oGinsesu.TypAdr));
            }

            // KodUirAdr is also checked for a null reference before IsNullOrEmpty is read.
            if (filtr.Value.IndexOf("adresa_kod") != -1 && l_oGinsesu.KodUirAdr != null && (!l_oGinsesu.KodUirAdr.IsNullOrEmpty))
            {
                seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.AdresaKody, OperatorEnum.Equal, l_oGinsesu.KodUirAdr));
            }

            if (filtr.Value.IndexOf("stupen_ver") != -1)
            {
                seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.StupenVerifikace, OperatorEnum.Equal, l_oGinsesu.StupenVerifikace));
            }

			if (filtr.Value.IndexOf("ur_pri") != -1)
            {
                seznam.Add(new GFilter<ColGinsesu>(ColGinsesu.UrPri, OperatorEnum.Equal, l_oGinsesu.UrPri));
            }
            #endregion

			//RC musi byt vzdy v definici pokud nejde o FO, ucet, ucastnik rizeni ROB 
            if (filtr.Value.IndexOf("rc{1}") != -1 && !jeRc && filtr.Value.IndexOf("nazev") == -1 && filtr.Value.IndexOf("prijmeni") == -1)
				seznam = null;

			return seznam;
		}

        //počet záznamů v seznamu
        public int PocetExternichSubjektuVSeznamu(params GFilter<ColGinsesu>[] filters)
        {
            // Returns only the count from the back end for the same filter array.
            return m_oAppLogic.PocetExternichSubjektuVSeznamu(filters);
        }
        #endregion

        #region adresy ESU
        [Obsolete("Použijte přetížení s IXP - PID ze kterého byl ESU zobrazen")]
        public SeznamAdresExternichSubjektuDataSet SeznamAdresExternichSubjektu(GString ixsEsu)
		{
			// The obsolete overload sends GString.Null in place of the IXP.
			return m_oAppLogic.SeznamAdresExternichSubjektu(ixsEsu, GString.Null);
		}

		public SeznamAdresExternichSubjektuDataSet SeznamAdresExternichSubjektu(GString ixsEsu, GString ixp)
		{
			return m_oAppLogic.SeznamAdresExternichSubjektu(ixsEsu, ixp);
		}

		public SeznamMozAdrExtSubjektuDataSet SeznamMozAdrExtSubjektu(GString ixsEsu, GString nazev)
		{
			// The shorter overloads fill the missing ico and idDs with GString.Null before calling
			// the four-argument back-end method.
			return m_oAppLogic.SeznamMozAdrExtSubjektu(ixsEsu, nazev, GString.Null, GString.Null);
		}

		public SeznamMozAdrExtSubjektuDataSet SeznamMozAdrExtSubjektu(GString ixsEsu, GString nazev, GString ico)
		{
			return m_oAppLogic.SeznamMozAdrExtSubjektu(ixsEsu, nazev, ico, GString.Null);
		}

		public SeznamMozAdrExtSubjektuDataSet SeznamMozAdrExtSubjektu(GString ixsEsu, GString nazev, GString ico, GString idDs)
		{
			return m_oAppLogic.SeznamMozAdrExtSubjektu(ixsEsu, nazev, ico, idDs);
		}
        #endregion

		/// <summary>
		/// Straight pass-through to the back end.
		/// </summary>
		public SeznamNapojExtSubjektuDataSet SeznamNapojExtSubjektu(GString ixsEsu)
		{
			return m_oAppLogic.SeznamNapojExtSubjektu(ixsEsu);
		}

		/// <summary>
		/// Straight pass-through to the back end.
		/// </summary>
		public SeznamHistorieExtSubjektuDataSet SeznamHistorieExtSubjektu(GString ixsEsu)
		{
			return m_oAppLogic.SeznamHistorieExtSubjektu(ixsEsu);
		}

		/// <summary>
		/// Základní funkce hledání
		/// </summary>
		public SeznamSubjektuGinsteoDataSet SeznamSubjektuGinsteo(string klic)
		{
			// Forwards the search key unchanged.
			return m_oAppLogic.SeznamSubjektuGinsteo(klic);
		}

		public GString WriteGinsesuDleAres(GString overovaneIco, GString ixp, GString duvodUcel,
			GString jmeno, GString prijmeni, GString idDs, GString mail, GString telefon,
			GString zkratka, GString poznamka, out string chyba)
		{
			// Forwards every argument; any error text comes back through chyba, alongside the
			// returned key.
			return m_oAppLogic.WriteGinsesuDleAres(overovaneIco, ixp, duvodUcel, jmeno, prijmeni, idDs,
				mail, telefon, zkratka, poznamka, out chyba);
		}

        [Obsolete("Použijte přetížení s duvodUcel, který by měl uživatel zadat před hledáním ESU pokud je dialog zobrazen bez vazby na doklad/dokument nebo jiný subjekt Ixp je prázdné nebo 0000X000004J")]
        public SeznamExternichSubjektuDataSet SeznamExternichSubjektu(bool logovatGdpr, GString ixp, bool favourites, FavouriteCriteria criteria, params	GFilter<ColGinsesu>[] filters)
        {
            // The obsolete overload sends an empty duvodUcel.
            return m_oAppLogic.SeznamExternichSubjektu(logovatGdpr, ixp, "", favourites, criteria, filters);
		}

		//vybere záznamy
		public SeznamExternichSubjektuDataSet SeznamExternichSubjektu(bool logovatGdpr, GString ixp, string duvodUcel, bool favourites, FavouriteCriteria criteria, params GFilter<ColGinsesu>[] filters)
        {
            // Forwards the GDPR logging flag, IXP, reason, favourites flag and criteria together
            // with the filters.
            return m_oAppLogic.SeznamExternichSubjektu(logovatGdpr, ixp, duvodUcel, favourites, criteria, filters);
        }

        public int PocetOblibenychExternichSubjektuVSeznamu(FavouriteCriteria criteria, params GFilter<ColGinsesu>[] filters)
        {
            // Counts favourite subjects for the criteria and filters.
            return m_oAppLogic.PocetOblibenychExternichSubjektuVSeznamu(criteria, filters);
        }

        public int PristupKDetailuEsu(GString ixsEsu, GString ixp, out int esuEdit, out int zoEdit, out string seznamUdajuCte, out string seznamUdajuEdi, out string duvodNezobrazeni)
        {
            // The access result and its out values come from the back end unchanged.
            return m_oAppLogic.PristupKDetailuEsu(ixsEsu, ixp, out esuEdit, out zoEdit, out seznamUdajuCte, out seznamUdajuEdi, out duvodNezobrazeni);
        }

        public bool AddFavourite(FavouriteCriteria criteria, GString ixsEsu)
        {
            // Maps to the back end's SetAsFavourite and returns its result.
            return m_oAppLogic.SetAsFavourite(criteria, ixsEsu);
        }

        public void ClearFavourite(FavouriteCriteria criteria, GString ixsEsu)
        {
            // Removes the favourite mark for the criteria and key.
            m_oAppLogic.ClearFavourite(criteria, ixsEsu);
        }
        
        #region oprávnění
        public bool LzeOpravitSubjekt()
        {
            // The parameterless form relies on the object's own IxsEsu, so it throws
            // GEsuClientException if the object was not initialised.
            if (!m_bInitialised)
            {
                throw new GEsuClientException(23400023, 23420001);
            }
            return m_oAppLogic.LzeOpravitSubjekt(IxsEsu);
        }

        public bool LzeOpravitSubjekt(GString ixsEsu)
        {
            return m_oAppLogic.LzeOpravitSubjekt(ixsEsu);
        }

        public bool LzeOpravitSubjekt2(GString ixsEsu)
        {
            // Requires both back-end permission and the parameter ssl_opra_esu equal to "ano" in
            // any case. The back-end call runs first and short-circuits the parameter check.
            return m_oAppLogic.LzeOpravitSubjekt(ixsEsu) && (Configuration.GetDatabaseParameter("ssl_opra_esu").ToLower() == "ano");
        }

        public bool LzeEditovatZastupnouOsobu
        {
            get
            {
                // Uses a different error code from LzeOpravitSubjekt for the same uninitialised
                // state.
                if (!m_bInitialised)
                {
                    throw new GEsuClientException(26200001, 23420001);
                }

                string esuEditujZastupnouOsobu = UserProcess.Configuration.GetDatabaseParameter("gin_esu_oprazo");
                string urovenPriPovolZastupnouOsobu = UserProcess.Configuration.GetDatabaseParameter("gin_rad_esusazo").Trim();
                // True when gin_esu_oprazo is not "0" and the trimmed gin_rad_esusazo is empty or
                // contains the text of UrPri. With "1,3", UrPri 3 gives true and 2 gives false.
                // Matching is by substring, so 1 is also found in "10".
                return esuEditujZastupnouOsobu != "0" && (urovenPriPovolZastupnouOsobu.IndexOf(this.UrPri.ToString()) != -1 || urovenPriPovolZastupnouOsobu == "");
            }
        }
        public bool LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(GString ixsEsu)
        {
            // Pass-through of the back-end permission check.
            return m_oAppLogic.LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(ixsEsu);
        }        
        #endregion
        //přidat adresu?
        public bool LzePridatAdresu(GString ixsEsu)
        {
            // Pass-through of the back-end check.
            return m_oAppLogic.LzePridatAdresu(ixsEsu);
        }
		//Ověřuje zdali existuje v db IČO
		public bool ExistIco(GString ico)
		{
			// Checks only the ICO; the overloads below add ixsEko and access-level conditions.
			return m_oAppLogic.ExistIco(ico);
		}

		//ziská typekj, agendu typu v iS FU podle PID koncového uzlu v PID FU
		//Získáme zde PID typu dokumentu a PID agendy dokumentu - pouze aktuální záznamy
		public bool GetPidTypDokAgenda(GString ixp, out GString ixsTyp, out GString typDokumentu, out GInt16 typAg, out GString aktZnacka)
		{
			// Returns the back end's success flag and its out values unchanged.
			return m_oAppLogic.GetPidTypDokAgenda(ixp, out ixsTyp, out typDokumentu, out typAg, out aktZnacka);
		}

		public bool ExistIco(GString ico, GString ixsEko, bool dleUrPri)
		{
			return m_oAppLogic.ExistIco(ico, ixsEko, dleUrPri);
		}

		public bool ExistIco(GString ico, GInt16 urPri)
		{
			return m_oAppLogic.ExistIco(ico, urPri);
		}

		//Ověřuje zdali existuje v db stejné IČO na jiném ešu
		[Obsolete("použijte metodu s novým parametrem stát, pokud není znám pak se posílá 0",false)]
		public bool ExistStejneIcoNaJinemEsu(GString ico, GString ixsAktEsu, GString ixsEko, bool dleUrPri)
		{
			// The obsolete overload passes no state value and adds false as an extra final
			// argument.
			return m_oAppLogic.ExistStejneIcoNaJinemEsu(ico, ixsAktEsu, ixsEko, dleUrPri, false);
		}
		public bool ExistStejneIcoNaJinemEsu(GString ico, GString ixsAktEsu, GString ixsEko, int stat, 
			bool dleUrPri, bool dleUrPriProVyber = false)
		{
			// dleUrPriProVyber defaults to false, so existing callers keep the five-argument
			// behaviour.
			return m_oAppLogic.ExistStejneIcoNaJinemEsu(ico, ixsAktEsu, ixsEko, stat, dleUrPri, dleUrPriProVyber);
		}

		//Ověřuje zdali existuje v db stejné RČ na jiném ešu
		public bool ExistPAMStejneRcNaJinemEsu(GString rc, GString ixsAktEsu)
		{
			// Pass-through of the RC duplicate check, excluding the given subject.
			return m_oAppLogic.ExistPAMStejneRcNaJinemEsu(rc, ixsAktEsu);
		}
	}
	/// @}
}
