/*
 * Keeps a subject record's values in GValue fields behind properties, and checks that record
 * against an external register entry. ExtRegGinsteoVyhodnotOvereniTore looks up the subject list
 * by key and reads the external item values. It passes them to ExtRegGinsteoVyhodnotOvereni, then
 * writes each compared item back with ExtRegZapisVysledekOvereni. Two helpers turn a
 * comma-separated list of codes, taken from a database parameter or an argument, into joined
 * column names. Most properties read through Clone and write through CopyGValue, while the St2–St7
 * getters can rebuild envelope lines when m_bGenerateSt is set, with the gin_esu_obaladr parameter
 * choosing between two line layouts.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Xml.Serialization;
using Telvovio.Esu.Interface;
using Telvovio.Gin.Client;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.IOSupport;
using Telvovio.Ids2.Interface;
using Telvovio.Ids2.Interface.DataSetEx;
using Telvovio.Support.DataMessage;
using Newtonsoft.Json;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRuian.Interface;
using Telvovio.Ids2.Interface.Reader;

namespace Telvovio.Esu.Client
{
	public partial class GDetGinsesu : GAppLogicClient
	{
         /// <summary>
         /// Returns false, doing no comparison and writing nothing, when the subject list for klic
         /// is empty; otherwise it compares and returns true. urlEsuVAres is set at the start and
         /// is not changed again in this method.
         /// </summary>
         public bool ExtRegGinsteoVyhodnotOvereniTore(GInt32 logPorCislo, GInt16 idReg, GString klic, out GString urlEsuVAres)
         {
            Log.Debug("zacatek");
            urlEsuVAres = new GString("", true);
            // A second GDetGinsesu on the same UserProcess does the subject lookup, so the lookup
            // does not go through this instance's property fields.
            GDetGinsesu gDetGinste = new GDetGinsesu(UserProcess);

            GString nazev, obec, castObce, ulice, psc, cisloOrientacni, cisloPopisne, adresaKod;
            GString titulPred, titulZa, jmeno, prijmeni;
            bool InsertTore;

            // The list is fetched before the item values are read, and only its row count decides
            // whether any comparison happens.
            SeznamSubjektuGinsteoDataSet oSeznamSubjektuGinsteoRok = gDetGinste.SeznamSubjektuGinsteo(klic.ToString());

            Log.Debug("cteni polozek zacatek");
            InsertTore = true;
            // Each value is read by item code for the same logPorCislo and idReg. These codes must
            // match the strings in the comparison table's polozka column for a result to be
            // written below.
            nazev = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "nazev"), true);
            jmeno = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "jmeno"), true);
            prijmeni = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "prijmeni"), true);
            titulPred = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "tit_pred"), true);
            titulZa = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "tit_za"), true);
            obec = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "obec"), true);
            castObce = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "cast_obce"), true);
            ulice = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "ulice"), true);
            psc = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "psc"), true);
            cisloOrientacni = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "cor"), true);
            cisloPopisne = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "cpop"), true);
            // adresa_kod is passed into the comparison, but no branch below handles polozka
            // "adresa_kod", so such a row, if returned, is not written.
            adresaKod = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "adresa_kod"), true);

            Log.Debug("cteni polozek konec");
            // A count of zero (or less) turns off the comparison and becomes the method's false
            // result.
            if (oSeznamSubjektuGinsteoRok.SeznamSubjektuGinsteo.Count <= 0)
            {
               InsertTore = false;
            }

            if (InsertTore)
            {
               DataTable dtNaVypis;
               // The returned table is read through its columns polozka (item code), hodnota_ext
               // (external value) and rozdil (difference, as text).
               dtNaVypis = ExtRegGinsteoVyhodnotOvereni(klic, nazev, prijmeni, jmeno, titulPred, titulZa, obec, castObce, ulice, psc, cisloOrientacni, cisloPopisne, adresaKod, oSeznamSubjektuGinsteoRok);
               // Each row is tested against every item code in turn. A row whose polozka matches
               // none of them is skipped, and rozdil is turned into a GInt16 with GInt16.Parse
               // from its string form.
               foreach (DataRow row in dtNaVypis.Rows)
               {
                  if (row["polozka"].ToString() == "nazev")
                  {
                     // The fourth argument is the Czech display label stored with the result; the
                     // item code and label pairs below must stay in step with the codes read
                     // above.
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "nazev", "Název - obchodní jméno", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "jmeno")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "jmeno", "Jméno", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "prijmeni")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "prijmeni", "Příjmení", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "tit_pred")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "tit_pred", "Titul před jménem", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "tit_za")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "tit_za", "Titul za jménem", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "obec")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "obec", "Obec", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "ulice")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "ulice", "Ulice", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "cast_obce")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "cast_obce", "Část obce", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "psc")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "psc", "PSČ", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "cor")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "cor", "Číslo orientační", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }
                  if (row["polozka"].ToString() == "cpop")
                  {
                     ExtRegZapisVysledekOvereni(logPorCislo, idReg, "cpop", "Číslo popisné", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
                  }               
               }
            }
            Log.Debug("konec");
            // true here means the subject list was non-empty and every matching comparison row was
            // written.
            return InsertTore;           
         }
         /// <summary>
         /// Passes the filters through unchanged to the application logic and returns its data set.
         /// </summary>
         public ExtRegOverSeznamDataSet ExtRegOverSeznam(params GFilter<ColGintore>[] filters)
         {
            return m_oAppLogic.ExtRegOverSeznam(filters);            
         }
         /// <summary>
         /// Maps typEsu to a letter: 10 gives "P", 20 or 30 give "F", and any other value leaves
         /// "", which GetParamStringOverDS2 sends to its last branch. For example, typEsu 30 gives
         /// "F" and so reads gin_esu_isdsof.
         /// </summary>
         public String DejNazvyKriteriiHledaniVIsds(int typEsu)
		{
			string DejParamVolbyISDS = "";
			// Podnikatel
			if (typEsu == 10)
			{
				DejParamVolbyISDS = "P";
			}
			// Firma (2-Fo, 3-So) (Org)
			if (typEsu == 20 || typEsu == 30)
			{
				DejParamVolbyISDS = "F";
			}
			
			return GetParamStringOverDS2(DejParamVolbyISDS);
		}
		
		/// <summary>
		/// Picks one of three database parameters by EsuType, then turns its comma-separated codes
		/// into column names joined by ", ". A null EsuType throws on Equals inside the try, so it
		/// comes out wrapped as GNonFatalException.
		/// </summary>
		public string GetParamStringOverDS2(string EsuType)
		{

			string sParametry = string.Empty;
			string sParametryDB = string.Empty;

			try
			{
				if (EsuType.Equals("F"))
				{
					// "F" reads gin_esu_isdsof, "P" reads gin_esu_isdsop, and anything else reads
					// gin_esu_isdson, each with "" as the fallback value.
					sParametryDB = UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsof", "");
				}
				else if (EsuType.Equals("P"))
				{
					sParametryDB = UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdsop", "");
				}
				else
				{
					sParametryDB = UserProcess.Configuration.GetDatabaseParameter("gin_esu_isdson", "");
				}

				// Spaces are removed before splitting, so "ab, cd" splits into "ab" and "cd" with
				// no leading blank on the second code.
				sParametryDB = sParametryDB.Replace(" ", string.Empty);

				string[] aTemp = sParametryDB.Split(',');
				// The first name gets no separator and each later one is prefixed with ", ". For
				// example, "ab,cd" gives name(ab) + ", " + name(cd). An empty parameter still
				// gives one empty element, so DejNazevDBSloupceTxt is called once with "".
				foreach (string oItem in aTemp)
				{
					if (sParametry.Equals(string.Empty))
					{
						sParametry = sParametry + IDetGinsesu.DejNazevDBSloupceTxt(oItem);
					}
					else
					{   
						sParametry = sParametry + ", " + IDetGinsesu.DejNazevDBSloupceTxt(oItem);
					}
				}
			}
			catch (Exception e)
			{
				// Every failure in reading, splitting or naming is rethrown as one
				// GNonFatalException with these two codes, with the original exception kept as its
				// inner exception.
				throw new GNonFatalException(23400059, 23420012, e);
			}

			return sParametry;
		}
		
		/// <summary>
		/// Does the same splitting and joining as GetParamStringOverDS2, but on the string passed
		/// in. A null argument fails at Replace and is wrapped with its own pair of codes.
		/// </summary>
		public string GetParamStringOverEsu(string parametry)
		{

			string sParametry = string.Empty;
			string sParametryDB = parametry;

			try
			{
				sParametryDB = sParametryDB.Replace(" ", string.Empty);

				string[] aTemp = sParametryDB.Split(',');
				foreach (string oItem in aTemp)
				{
					if (sParametry.Equals(string.Empty))
					{
						sParametry = sParametry + IDetGinsesu.DejNazevDBSloupceTxt(oItem);
					}
					else
					{   
						sParametry = sParametry + ", " + IDetGinsesu.DejNazevDBSloupceTxt(oItem);
					}
				}
			}
			catch (Exception e)
			{
				throw new GNonFatalException(23400062, 23420016, e);
			}

			return sParametry;
		}

        /// <summary>
        /// These forwarders hand their argument, if any, straight to the application logic and
        /// return its result unchanged.
        /// </summary>
        public GInt16 GetTypEsuDleTypuOrg(GInt16 typOrg)
        {
            return this.m_oAppLogic.GetTypEsuDleTypuOrg(typOrg);
        }

        public GString GetTypEsuTxt(GInt16 typEsu)
        {
            return this.m_oAppLogic.GetTypEsuTxt(typEsu);
        }

        public string UrovenPristupuUzivateleProCteniSubjektu()
        {
            return m_oAppLogic.UrovenPristupuUzivateleProCteniSubjektu();
        }

        public string UrovenPristupuUzivatele2()
        {
            return m_oAppLogic.UrovenPristupuUzivatele2();
        }

        /// <summary>
        /// Both owner arrays and the vsechny flag go to ISDSGetTable2, which builds the owners
        /// table.
        /// </summary>
        public GIsdsOwnersDataSet.OwnersTableDataTable ISDSGetTable(tDbOwnersArray owners, Telvovio.Ids2.Interface.v3xsd.tDbOwnersArray2 ownersV3, bool vsechny)
        {
            return m_oAppLogic.ISDSGetTable2(owners, ownersV3, vsechny);
        }

        public GString IxsEsu
		{
			get
			{
				// The getter returns a fresh empty GString both when the field is null or empty
				// and when it holds the literal 0000SE00000M. Callers therefore see "" in either
				// case and cannot tell the two apart.
				if (m_sIdEsu.IsNullOrEmpty)
				{
					return new GString("");
				}
				if(m_sIdEsu.Value == "0000SE00000M")
					return new GString("");
				return Clone(m_sIdEsu); 
			}
			set 
			{ 
				if (IxsEsu == null || IxsEsu.IsNull)
				{
					CopyGValue(m_sIdEsu, new GString("0000SE00000M"));
				}

				CopyGValue( m_sIdEsu, value );
			}
		}
		
		/// <summary>
		/// Like the plain properties below, the getter returns Clone of the backing field. The
		/// setter passes the existing field object to CopyGValue, so the field reference itself is
		/// never replaced.
		/// </summary>
		public GInt16 TypEsu
		{
			get { return Clone(m_nTypEsu);}
			set { CopyGValue(m_nTypEsu, value); }
		}

		public GString TypEsuString
		{
			get { return Clone(m_sTypEsuString);}
			set { CopyGValue(m_sTypEsuString, value); }
		}

		public GString Nazev
		{
			get { return Clone(m_sNazev);}
			set { CopyGValue(m_sNazev, value); }
		}

		public GString Zkratka
		{
			get { return Clone(m_sZkratka);}
			set { CopyGValue(m_sZkratka, value); }
		}

		public GString Poznamka
		{
			get { return Clone(m_sPoznamka);}
			set { CopyGValue(m_sPoznamka, value); }
		}

		public GInt16 StupenVerifikace
		{
			get { return Clone(m_nStupenVerifikace);}
			set { CopyGValue(m_nStupenVerifikace, value); }
		}

		public GInt16 Stat
		{
			get { return Clone(m_nStat);}
			set { CopyGValue(m_nStat, value); }
		}

		public GString Stat_String
		{
			get { return Clone(m_sStatString);}
			set { CopyGValue(m_sStatString, value); }
		}

		public GInt16 StatSp
		{
			get { return Clone(m_nStatSp);}
			set { CopyGValue(m_nStatSp, value); }
		}

		public GString Psc
		{
			get { return Clone(m_sPsc);}
			set { CopyGValue(m_sPsc, value); }
		}

		public GString Obec
		{
			get { return Clone(m_sObec);}
			set { CopyGValue(m_sObec, value); }
		}

		public GString CastObce
		{
			get { return Clone(m_sCastObce);}
			set { CopyGValue(m_sCastObce, value); }
		}

		public GString Ulice
		{
			get { return Clone(m_sUlice);}
			set { CopyGValue(m_sUlice, value); }
		}

		public GString CisloOrientacni
		{
			get { return Clone(m_sCisloOrientacni);}
			set { CopyGValue(m_sCisloOrientacni, value); }
		}

		public GString CisloPopisne
		{
			get { return Clone(m_sCisloPopisne);}
			set { CopyGValue(m_sCisloPopisne, value); }
		}

		public GString KodUirAdr
		{
			get { return Clone(m_sKodUirAdr);}
			set { CopyGValue(m_sKodUirAdr, value); }
		}

		public GString KodUirAdrDoruc
		{
			get { return Clone(m_sKodUirAdrDoruc);}
			set { CopyGValue(m_sKodUirAdrDoruc, value); }
		}

		public GString PoBox
		{
			get { return Clone(m_sPoBox);}
			set { CopyGValue(m_sPoBox, value); }
		}

		public GString Telefon
		{
			get { return Clone(m_sTelefon);}
			set { CopyGValue(m_sTelefon, value); }
		}

		public GString EMail
		{
			get { return Clone(m_sEMail);}
			set { CopyGValue(m_sEMail, value); }
		}

		public GString Fax
		{
			get { return Clone(m_sFax);}
			set { CopyGValue(m_sFax, value); }
		}

		public GString ObchodniJmeno
		{
			get { return Clone(m_sObchodniJmeno);}
			set { CopyGValue(m_sObchodniJmeno, value); }
		}

		public GInt16 TypOrganizace
		{
			get { return Clone(m_nTypOrganizace);}
			set { CopyGValue(m_nTypOrganizace, value); }
		}

		public GString Ico
		{
			get { return Clone(m_sIco);}
			set { CopyGValue(m_sIco, value); }
		}

		public GString Dic
		{
			get { return Clone(m_sDic);}
			set { CopyGValue(m_sDic, value); }
		}

		public GString RodneCislo
		{
			get { return Clone(m_sRodneCislo);}
			set { CopyGValue(m_sRodneCislo, value); }
		}

		public GString Jmeno
		{
			get { return Clone(m_sJmeno);}
			set { CopyGValue(m_sJmeno, value); }
		}

		public GString Prijmeni
		{
			get { return Clone(m_sPrijmeni);}
			set { CopyGValue(m_sPrijmeni, value); }
		}

		public GString TitulPred
		{
			get { return Clone(m_sTitulPred);}
			set { CopyGValue(m_sTitulPred, value); }
		}

		public GString TitulZa
		{
			get { return Clone(m_sTitulZa);}
			set { CopyGValue(m_sTitulZa, value); }
		}

		/// <summary>
		/// Došlo k oříznutí obálkové adresy, protože nebyla do zadané délky rozumně zapomatovatelná
		/// </summary>
		public bool GenerovaniObalkoveAdresyDosloKOriznuti
		{
			get 
			{ 
				// Returned as is, without Clone, since it is a bool. This part of the class only
				// reads it.
				return m_bDosloKOriznutiObalkoveAdresy;
			}
		}
		#region ObalkaAdresa

		/// <summary>
		/// St0 and St1 are never generated; only the St2–St7 getters check m_bGenerateSt.
		/// </summary>
		public GString St0
		{
			get { return Clone(m_sSt0);}
			set { CopyGValue(m_sSt0, value); }
		}

		public GString St1
		{
			get { return Clone(m_sSt1);}
			set { CopyGValue(m_sSt1, value); }
		}

		public GString St2
		{
			get 
			{
				if (m_bGenerateSt && 
					UserProcess.Configuration.GetDatabaseParameter("gin_esu_obaladr", 0) != 0)
				{
					// Writes into the backing field's Value, so the generated text stays in m_sSt2
					// after the get and is what later gets return while m_bGenerateSt is false.
					m_sSt2.Value = ObalkaJmeno;
				}
				return Clone(m_sSt2);
			}
			set { CopyGValue(m_sSt2, value); }
		}

		public GString St3
		{
			get 
			{
				if (m_bGenerateSt)
				{
					if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_obaladr", 0) == 0)
					{
						m_sSt3.Value = ObalkaJmeno;
					}
					else
					{
						m_sSt3.Value = ObalkaUliceCislo;
					}
				}
				return Clone(m_sSt3);
			}
			set { CopyGValue(m_sSt3, value); }
		}

		public GString St4
		{
			get 
			{ 
				if (m_bGenerateSt)
				{
					if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_obaladr", 0) == 0)
					{
						m_sSt4.Value = ObalkaUliceCisloObec;
					}
					else
					{
						m_sSt4.Value = ObalkaObec;
					}
				}
				return Clone(m_sSt4);
			}
			set { CopyGValue(m_sSt4, value); }
		}

		public GString St5
		{
			get 
			{
				if (m_bGenerateSt)
				{
					if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_obaladr", 0) == 0)
					{
						m_sSt5.Value = ObalkaPosta;
					}
					else
					{
						m_sSt5.Value = ObalkaPouzePosta;
					}
				}
				return Clone(m_sSt5); 
			}
			set { CopyGValue(m_sSt5, value); }
		}

		public GString St6
		{
			get 
			{
				if(m_bGenerateSt)
				{
					m_sSt6.Value = ObalkaPsc; 
				}
				return Clone(m_sSt6); 
			}
			set { CopyGValue(m_sSt6, value); }
		}

		public GString St7
		{
			get 
			{ 
				if (m_bGenerateSt)
				{
					m_sSt7.Value = ObalkaStat;
				}
				return Clone(m_sSt7); 
			}
			set { CopyGValue(m_sSt7, value); }
		}
		#endregion

		/// <summary>
		/// From here on, each property again returns Clone of its own backing field and stores
		/// through CopyGValue, with no extra checks.
		/// </summary>
		public GInt16 UrPri
		{
			get { return Clone(m_nUrPri);}
			set { CopyGValue(m_nUrPri, value); }
		}

		public GString EsuTxt
		{
			get { return Clone(m_sEsuTxt);}
			set { CopyGValue(m_sEsuTxt, value); }
		}

		public GInt16 PrizDph
		{
			get { return Clone(m_nPrizDph);}
			set { CopyGValue(m_nPrizDph, value); }
		}

		public GInt16 NeaktObaInt
		{
			get { return Clone(m_nNeaktObaInt);}
			set { CopyGValue(m_nNeaktObaInt, value); }
		}

		public GString Url
		{
			get { return Clone(m_sUrl);}
			set { CopyGValue(m_sUrl, value); }
		}

		public GDate DatNar
		{
			get { return Clone(m_dDatNar);}
			set { CopyGValue(m_dDatNar, value); }
		}

		public GDecimal Bio
		{
			get { return Clone(m_nBio);}
			set { CopyGValue(m_nBio, value); }
		}

		/// <summary>
		/// KodO and Pco are GInt32 fields, unlike the GInt16 codes such as TypEsu and Stat above.
		/// </summary>
		public GInt32 KodO
		{
			get { return Clone(m_nKodO);}
			set { CopyGValue(m_nKodO, value); }
		}

		public GInt32 Pco
		{
			get { return Clone(m_nPco);}
			set { CopyGValue(m_nPco, value); }
		}

		public GString ixsOso
		{
			get { return Clone(m_sIxsOso);}
			set { CopyGValue(m_sIxsOso, value); }
		}

		public GString ZmenuProv
		{
			get { return Clone(m_sZmenuProv);}
			set { CopyGValue(m_sZmenuProv, value); }
		}

		public GString IxsNad
		{
			get { return Clone(m_sIxsNad);}
			set { CopyGValue(m_sIxsNad, value); }
		}

		public GString IxsEko
		{
			get { return Clone(m_sIxsEko);}
			set { CopyGValue(m_sIxsEko, value); }
		}

		public GString IxsPrev
		{
			get { return Clone(m_sIxsPrev);}
			set { CopyGValue(m_sIxsPrev, value); }
		}

		/// <summary>
		/// The three Aifo properties each have a separate backing field, so setting one leaves the
		/// other two unchanged.
		/// </summary>
		public GString Aifo
		{
			get { return Clone(m_sAifo);}
			set { CopyGValue(m_sAifo, value); }
		}

		public GString AifoIseo
		{
			get { return Clone(m_sAifoIseo);}
			set { CopyGValue(m_sAifoIseo, value); }
		}

		public GString AifoIsc
		{
			get { return Clone(m_sAifoIsc);}
			set { CopyGValue(m_sAifoIsc, value); }
		}


	}
}
