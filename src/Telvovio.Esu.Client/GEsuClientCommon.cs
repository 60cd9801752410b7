/*
 * Records field-by-field comparisons between a value held in GINis ('hodnota_ginis') and a value
 * from an external register ('hodnota_ext'). It also works out access levels and GDPR checks from
 * database configuration parameters. Each ExtRegZapisNovyRadek overload first settles the external
 * value, taken from a DataRow, from a DTO through GetPropValue, or from a given string.
 * IGEsuCommon.ExtRegShodnostPolozek then grades the difference, and an ExtRegZapisRadek overload
 * writes the six result fields into a DataRow or a GExtRegRozdilyDto. DataTable targets need the
 * columns made by ExtRegVytvorDataTable. Access levels come from comma-separated parameter strings
 * that are merged and then parsed by ParsePrava.
 */
using Telvovio.Esu.Interface;
using System;
using Telvovio.General;
using System.Collections.Generic;
using System.Data;
using Telvovio.General.ApplicationClient;
using System.Linq;


namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Instance members read configuration, session and application info through the GUserProcess
    /// given to the constructor, while the static members read GUserProcess.Current instead.
    /// </summary>
    public class GEsuClientCommon : GAppLogicClient
    {
        /// <summary>
        /// Kept so that instance members can read configuration, SessionInfo and ApplicationInfo of
        /// the process this object was built for.
        /// </summary>
        private GUserProcess m_oUserProcess;

        /// <summary>
        /// Column names that JeSloupecGdpr and ZkontrolujGdpr treat as GDPR-relevant; matching
        /// against them ignores case.
        /// </summary>
        public string[] ColumnsGdpr = { "odesilatel", "esu_txt", "esu_txt_ext", "misto_vzniku", "jmeno", "prijmeni" };

        public GEsuClientCommon(GUserProcess userProcess) : base(userProcess)
        {
            m_oUserProcess = userProcess;
        }

        /// <summary>
        /// vytvoreni prazneho datatable pro porovnani GIN vs ISDS polozek
        /// </summary>
        /// <returns></returns>
        public static DataTable ExtRegVytvorDataTable()
        {
            // The six column names and types must match what the DataRow overload of
            // ExtRegZapisRadek writes, because it assigns by column name and an unknown name
            // throws.
            DataTable table = new DataTable("MyDataTable");
            DataColumn column;

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "polozka";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "polozka_txt";
            table.Columns.Add(column);


            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "hodnota_ginis";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "hodnota_ext";
            table.Columns.Add(column);


            // Int16 so it can hold the grade from ExtRegShodnostPolozek, or the fixed grades 0 and
            // 2 set by ExtRegZapisNovyRadekProTypISDS.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int16");
            column.ColumnName = "rozdil";
            table.Columns.Add(column);


            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "rozdil_txt";
            table.Columns.Add(column);

            return table;
        }

        /// <summary>
        /// v GEsuCommon.cs se nemuze nacitat DataRow (ext. registr) a EsuRegistry (GINis), proto je delam v GEsuClientCommon.cs
        /// </summary>
        /// <param name="myDataTable"></param>
        /// <param name="dr"></param>
        /// <param name="EsuReg"></param>
        /// <param name="GinPolozka"></param>
        /// <param name="hodnota_ginis"></param>
        /// <param name="showValue"> true - ignoruji small rozdily, false - hlaseni vsechny rozdily (rozdily i v parametru hodnota) </param>
        public static void ExtRegZapisNovyRadek(ref DataTable myDataTable, DataRow dr, EsuRegistry EsuReg, ColGinsesu GinPolozka, string hodnota_ginis, bool showValue = false, bool showText = false)
        {
            GEsuPolozkaConverter polozkaConv = new GEsuPolozkaConverter();
            Int16 rozdil;
            DataRow newRow;
            string ginPolozka = string.Empty;
            string polozkaRegistru = string.Empty;
            string columnName = string.Empty;
            string hodnota_ext = string.Empty;
            string rozdil_txt = string.Empty;

            // The converted item code is used twice, once as the 'polozka' value and once to look
            // up its display text.
            ginPolozka = polozkaConv.GIN(GinPolozka);
            polozkaRegistru = IDetGinsesu.DejNazevDBSloupceTxt(ginPolozka);
            // Name of the column in the external row that holds this item for the given register.
            columnName = polozkaConv.GetRegValue(EsuReg, GinPolozka);
            // A first name is joined with the middle name and trimmed. For example, "Jan" and
            // "Karel" give "Jan Karel", and "Jan" with an empty middle name gives "Jan " trimmed
            // to "Jan".
            if (columnName == "pnFirstName")
            {
                //3. jmeno_osoby se 3. prijmeni_osoby v ISDS  => musi se sloucit do 1. jmeno_osoby a 2.prijmeni_osoby v GIN
                if (dr.Table.Columns.IndexOf("pnMiddleName") != -1)
                {
                    hodnota_ext = (dr[columnName]).ToString() + " " + (dr["pnMiddleName"]).ToString();
                    hodnota_ext = hodnota_ext.Trim();
                }
                else
                    hodnota_ext = (dr[columnName]).ToString();
            }
            else
                hodnota_ext = (dr[columnName]).ToString();

            // NewRow only gives a row with the table's schema. The row joins the table at
            // Rows.Add, after it has been filled.
            newRow = myDataTable.NewRow();
            // Both flags are passed through unchanged and only affect how strictly the two values
            // are graded.
            IGEsuCommon.ExtRegShodnostPolozek(hodnota_ginis, hodnota_ext, out rozdil, out rozdil_txt, showValue, showText);
            ExtRegZapisRadek(ref newRow, ginPolozka, polozkaRegistru, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myDataTable.Rows.Add(newRow);
        }

        //overloading pro List<GExtRegRozdilyDto>        
        public static void ExtRegZapisNovyRadek(ref List<GExtRegRozdilyDto> myList, GISDSSubjektDto dr, EsuRegistry EsuReg, ColGinsesu GinPolozka, string hodnota_ginis, bool gocasti = false)
        {
            // Same flow as the DataRow overload, but the source is a DTO read by property name,
            // and the result is appended to a list.
            GEsuPolozkaConverter polozkaConv = new GEsuPolozkaConverter();
            Int16 rozdil;
            GExtRegRozdilyDto newRow = new GExtRegRozdilyDto() ;
            string ginPolozka = string.Empty;
            string polozkaRegistru = string.Empty;
            string columnName = string.Empty;
            string hodnota_ext = string.Empty;
            string rozdil_txt = string.Empty;

            ginPolozka = polozkaConv.GIN(GinPolozka);
            polozkaRegistru = IDetGinsesu.DejNazevDBSloupceTxt(ginPolozka);
            columnName = polozkaConv.GetRegValue(EsuReg, GinPolozka);
            if (columnName == "pnFirstName")
            {
                //3. jmeno_osoby se 3. prijmeni_osoby v ISDS  => musi se sloucit do 1. jmeno_osoby a 2.prijmeni_osoby v GIN
                hodnota_ext = (dr.GetPropValue(columnName)).ToString() + " " + (dr.GetPropValue("pnMiddleName")).ToString();
                hodnota_ext = hodnota_ext.Trim();
            }
            else
                hodnota_ext = (dr.GetPropValue(columnName)).ToString();

            // 'gocasti' is passed in the same argument position as showValue in the DataRow
            // overload.
            IGEsuCommon.ExtRegShodnostPolozek(hodnota_ginis, hodnota_ext, out rozdil, out rozdil_txt, gocasti);
            ExtRegZapisRadek(ref newRow, ginPolozka, polozkaRegistru, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myList.Add(newRow);
        }

        //overloading pro List<GExtRegRozdilyDto>       
        public static void ExtRegZapisNovyRadek(ref List<GExtRegRozdilyDto> myList, GVERAOrganizacetDto dr, EsuRegistry EsuReg, ColGinsesu GinPolozka, string hodnota_ginis, bool ignorujMaleRozdily = false)
        {
            // Same flow again, with an organisation DTO as the source and the flag passed as the
            // grading option.
            GEsuPolozkaConverter polozkaConv = new GEsuPolozkaConverter();
            Int16 rozdil;
            GExtRegRozdilyDto newRow = new GExtRegRozdilyDto();
            string ginPolozka = string.Empty;
            string polozkaRegistru = string.Empty;
            string columnName = string.Empty;
            string hodnota_ext = string.Empty;
            string rozdil_txt = string.Empty;

            ginPolozka = polozkaConv.GIN(GinPolozka);
            polozkaRegistru = IDetGinsesu.DejNazevDBSloupceTxt(ginPolozka);
            columnName = polozkaConv.GetRegValue(EsuReg, GinPolozka);
            if (columnName == "pnFirstName")
            {
                //3. jmeno_osoby se 3. prijmeni_osoby v ISDS  => musi se sloucit do 1. jmeno_osoby a 2.prijmeni_osoby v GIN
                hodnota_ext = (dr.GetPropValue(columnName)).ToString() + " " + (dr.GetPropValue("pnMiddleName")).ToString();
                hodnota_ext = hodnota_ext.Trim();
            }
            else
                hodnota_ext = (dr.GetPropValue(columnName)).ToString();

            IGEsuCommon.ExtRegShodnostPolozek(hodnota_ginis, hodnota_ext, out rozdil, out rozdil_txt, ignorujMaleRozdily);
            ExtRegZapisRadek(ref newRow, ginPolozka, polozkaRegistru, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myList.Add(newRow);
        }

        /// <summary>
        /// The caller already has both values and the item code, so only the display text is looked
        /// up. The added row is returned so the caller can work with it further.
        /// </summary>
        public static DataRow ExtRegZapisNovyRadek(ref DataTable myDataTable, string polozka, string hodnota_ginis, string hodnota_ext, bool showValue = false)
        {
            string rozdil_txt;
            Int16 rozdil;
            DataRow newRow;
            string polozka_txt = IDetGinsesu.DejNazevDBSloupceTxt(polozka);
            newRow = myDataTable.NewRow();

            IGEsuCommon.ExtRegShodnostPolozek(hodnota_ginis, hodnota_ext, out rozdil, out rozdil_txt, showValue);
            ExtRegZapisRadek(ref newRow, polozka, polozka_txt, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myDataTable.Rows.Add(newRow);
            return newRow;
        }

        //overloading pro List<GExtRegRozdilyDto>  
        public static void ExtRegZapisNovyRadek(ref List<GExtRegRozdilyDto> myList, string polozka, string hodnota_ginis, string hodnota_ext, bool showValue = false)
        {
            string rozdil_txt;
            Int16 rozdil;
            string polozka_txt = IDetGinsesu.DejNazevDBSloupceTxt(polozka);
            GExtRegRozdilyDto newRow = new GExtRegRozdilyDto();

            IGEsuCommon.ExtRegShodnostPolozek(hodnota_ginis, hodnota_ext, out rozdil, out rozdil_txt, showValue);
            ExtRegZapisRadek(ref newRow, polozka, polozka_txt, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myList.Add(newRow);

        }
        /// <summary>
        /// The caller supplies the display text itself, so no lookup by item code happens here.
        /// </summary>
        public static void ExtRegZapisNovyRadek(ref DataTable myDataTable, string polozka, string polozka_txt, string hodnota_ginis, string hodnota_ext, bool ignorujMaleRozdily = false)
        {
            string rozdil_txt;
            Int16 rozdil;
            DataRow newRow = myDataTable.NewRow();

            IGEsuCommon.ExtRegShodnostPolozek(hodnota_ginis, hodnota_ext, out rozdil, out rozdil_txt, ignorujMaleRozdily);
            ExtRegZapisRadek(ref newRow, polozka, polozka_txt, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myDataTable.Rows.Add(newRow);
        }

        /// <summary>
        /// The grade here does not come from ExtRegShodnostPolozek. It is a match (0) only when the
        /// last occurrence of the GINis value in the external value starts at index 0, and
        /// otherwise 2.
        /// </summary>
        public static void ExtRegZapisNovyRadekProTypISDS(ref DataTable myDataTable, string polozka, string hodnota_ginis, string hodnota_ext)
        {
            string rozdil_txt;
            Int16 rozdil;
            DataRow newRow = myDataTable.NewRow();

            // For a GINis value of "10": "10" and "10x" match (last index 0), while "x10" (index
            // 1) and "1010" (index 2) are graded 2.
            if (hodnota_ext.LastIndexOf(hodnota_ginis) == 0)
            {
                rozdil = 0;
                rozdil_txt = "Shoda";
            }
            else
            {
                rozdil = 2;
                rozdil_txt = "Významný rozdíl";
            }

            string polozka_txt = IDetGinsesu.DejNazevDBSloupceTxt(polozka);
            ExtRegZapisRadek(ref newRow, polozka, polozka_txt, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myDataTable.Rows.Add(newRow);
        }

        //overloading pro List<GExtRegRozdilyDto>  
        public static void ExtRegZapisNovyRadekProTypISDS(ref List<GExtRegRozdilyDto> myList, string polozka, string hodnota_ginis, string hodnota_ext)
        {
            // List counterpart of the rule above, with the same fixed grades and texts.
            string rozdil_txt;
            Int16 rozdil;
            GExtRegRozdilyDto newRow = new GExtRegRozdilyDto();

            if (hodnota_ext.LastIndexOf(hodnota_ginis) == 0)
            {
                rozdil = 0;
                rozdil_txt = "Shoda";
            }
            else
            {
                rozdil = 2;
                rozdil_txt = "Významný rozdíl";
            }

            string polozka_txt = IDetGinsesu.DejNazevDBSloupceTxt(polozka);
            ExtRegZapisRadek(ref newRow, polozka, polozka_txt, hodnota_ginis, hodnota_ext, rozdil, rozdil_txt);
            myList.Add(newRow);
        }



        /// <summary>
        /// Fills every column of a row from an ExtRegVytvorDataTable table. A row from a table
        /// without these column names throws on the first missing name.
        /// </summary>
        public static void ExtRegZapisRadek(ref DataRow myDataRow, string polozka, string polozka_txt, string hodnota_ginis, string hodnota_ext, Int16 rozdil, string rozdil_txt)
        {
            myDataRow["polozka"] = polozka;
            myDataRow["polozka_txt"] = polozka_txt;
            myDataRow["hodnota_ginis"] = hodnota_ginis;
            myDataRow["hodnota_ext"] = hodnota_ext;
            myDataRow["rozdil"] = rozdil;
            myDataRow["rozdil_txt"] = rozdil_txt;
        }

        //overloading pro List<GExtRegRozdilyDto>  
        public static void ExtRegZapisRadek(ref GExtRegRozdilyDto myDataRow, string polozka, string polozka_txt, string hodnota_ginis, string hodnota_ext, Int16 rozdil, string rozdil_txt)
        {
            // Same six fields as the DataRow overload, so list and table results carry identical
            // content.
            myDataRow.polozka =  polozka;
            myDataRow.polozka_txt = polozka_txt;
            myDataRow.hodnota_ginis = hodnota_ginis;
            myDataRow.hodnota_ext = hodnota_ext;
            myDataRow.rozdil = rozdil;
            myDataRow.rozdil_txt = rozdil_txt;
        }



        /// <summary>
        /// GetNovyUrPriDefault() vraci prvni nejnizsi uroven pristupu v ramci prav k novym esu
        /// </summary>
        /// <returns></returns>
        public static GInt16 GetNovyUrPriDefault()
        {
            // The list is never empty, because ParsePrava adds 0 when nothing parses, so Min below
            // cannot fail.
            var seznamUrPristupu = PravaEditaceEsu();
            var urPriOk = false;
            var i = 0;
            // An empty parameter means no preferred level is set, and the smallest allowed level
            // is used.
            var pozadovanaHodnota = GUserProcess.Current.Configuration.GetDatabaseParameter("gin_esu_urprnp", "");
            if (pozadovanaHodnota != "")
            {
                // A non-numeric or out-of-range parameter makes short.Parse throw here, since it
                // is not caught. The value is cast back to short so IndexOf compares like with
                // like.
                int pozadovanyUrPri = short.Parse(pozadovanaHodnota);
                i = seznamUrPristupu.IndexOf((short) pozadovanyUrPri);
                if (i > -1)
                    urPriOk = true;
            }

            // With allowed levels [3,1,5] and parameter "5", the result is 5. A parameter of "7"
            // is not in the list, so the result is the minimum, 1.
            if (urPriOk)
                return seznamUrPristupu[i];
            return seznamUrPristupu.Min();
        }
        /// <summary>
        /// Vraci v List<short> levely pristupu, co ma uzivatel k editaci ESU
        /// </summary>
        /// <returns></returns>
        public static List<short> PravaEditaceEsu()
        {
            // Edit levels come from gin_rad_esusa, extended by gin_rad_esus1 and gin_rad_esus2.
            GUserProcess up = GUserProcess.Current;

            var prava = up.Configuration.GetDatabaseParameter("gin_rad_esusa","");
            var novaPravaESU = up.Configuration.GetDatabaseParameter("gin_rad_esus1").Trim();
            var novaPravaESU2 = up.Configuration.GetDatabaseParameter("gin_rad_esus2").Trim();
            // The extra lists are appended only when the base list is non-empty. For example,
            // "1,2" with "3" and "" gives "1,2,3", but an empty base drops both extras and parses
            // to [0].
            if (prava != "" && novaPravaESU != "")
                prava = prava + "," + novaPravaESU;
            if (prava != "" && novaPravaESU2 != "")
                prava = prava + "," + novaPravaESU2;

            return ParsePrava(prava);
        }
        public static List<short> ParsePrava(string param)
        {
            // Only the initial capacity of the list. More entries than this are still added.
            const int POCET_POSLOUPCNYCH_RESENI = 8;
            string pole = param;
            List<short> prava = new List<short>(POCET_POSLOUPCNYCH_RESENI);
            // naparsuj prava...
            try
            {
                // Empty entries are skipped, so "1,,2" gives [1,2]. The first entry that fails
                // conversion ends parsing and keeps what was already added: "1,x,3" gives [1], and
                // so do a whitespace-only entry and a value beyond the Int16 range.
                var listStr = pole.Split(',');
                foreach (string stringp in listStr)
                {
                    if (stringp != "")
                        prava.Add(Convert.ToInt16(stringp.Trim()));
                }
            }
            catch { };

            // An empty result becomes [0], so callers always get at least one level.
            if (prava.Count == 0)   // kvuli zpetne kompatibilite => pokud je nic neresi IF => dat do listu hodnotu 0
                prava.Add(0);

            return prava;
        }


        /// <summary>
        /// A GDPR history entry is added only for a non-empty ESU key and when gin_esu_lsezn is
        /// nonzero. Any nonzero value enables it here, while ZkontrolujGdpr requires exactly 1.
        /// </summary>
        public void ZalogovatGdprPolickoEsu(GString ixsEsu, GInt16 typEsu, GString ixp, GString duvodUcel, GString seznamUdaju)
        {
            if (!ixsEsu.IsNullOrEmpty)
            {
                // The agenda type comes from the current session, not from a parameter.
                GInt16 typAg = m_oUserProcess.SessionInfo.TypAg;
                if (m_oUserProcess.Configuration.GetDatabaseParameter("gin_esu_lsezn", 0) != 0)
                {
                    GGinhesu logika = new GGinhesu(m_oUserProcess);
                    logika.PridejZmenuDoHistorieGdpr(ixsEsu, typEsu, EsuZmenaHistorie.GDPR_VyvolaniGdpr, typAg, 0, ixp, duvodUcel, seznamUdaju );
                }
            }
        }

        /// <summary>
        /// Same gating as ZalogovatGdprPolickoEsu, but it writes to the history of the ZO record
        /// identified by licZast and porZast.
        /// </summary>
        public void ZalogovatGdprPolickoEsuZo(GString ixsEsu, GString licZast, GInt16 porZast, GInt16 typEsu, GInt16 typZo, GString ixp)
        {
            if (!ixsEsu.IsNullOrEmpty)
            {
                GInt16 typAg = m_oUserProcess.SessionInfo.TypAg;
                if (m_oUserProcess.Configuration.GetDatabaseParameter("gin_esu_lsezn", 0) != 0)
                {
                    GGinhesu logika = new GGinhesu(m_oUserProcess);
                    logika.PridejZmenuDoHistorieZoGdpr(ixsEsu, licZast, porZast, typEsu, typZo, EsuZoZmenaHistorie.GDPR_VyvolaniZoGdpr, typAg, 0, ixp);
                }
            }
        }

        /// <summary>
        /// prevod typu organizace na prev. formu podle asociace. Vyskytla se chyba 20680. 
        ///     Chteli mit asociaci prev. forem na typ organizace. Ale z nejakeho duvodu fungovala jenom asociace na stavu na typu organizace.
        ///     Reseni: Z typu organizace se naprve cte kodPrevFormy z tabulky asoc_typorg_pror (relace obracena), kdyz nic => zkouší se asoc forma na typ organizace z int_kbcis
        /// </summary>
        /// <param name="typOrg"></param>
        /// <returns></returns>
        public string GetPrFormaDleTypuOrg(GInt16 typOrg)
        {
            // The first lookup goes by organisation type. A null or empty code, or "000", counts
            // as not found and triggers the fallback below.
            var detGin = new GDetGinsesu(UserProcess);
            GString kodPrFormy = detGin.GetKodPrFormyFormaDleTypuOrg(typOrg);
            // "000" is the result when neither source gives a usable code.
            GString prFormaStr = new GString("000", true);
            // pokud se to v tabulce nepovede, tak se kouka do asoc. n*1 typorg -> 
            if ((kodPrFormy == null || kodPrFormy.IsNullOrEmpty || kodPrFormy == "000"))
            {
                // In the fallback, a null, -1 or 0 result means no form. Any other value is
                // formatted to three digits, so 5 becomes "005" and 123 stays "123".
                GInt16 prFormaExt = new GEsuRos(UserProcess).GetKodPrFormyDleTypOrg(typOrg);

                if (!prFormaExt.IsNull && prFormaExt != -1 && prFormaExt != 0)
                {
                    kodPrFormy =  GString.Create(String.Format("{0:000}", prFormaExt));
                    if (kodPrFormy != "000")
                        prFormaStr = kodPrFormy;
                }
            }
            else
                prFormaStr = kodPrFormy;

            return prFormaStr;
        }


        #region fce k nove editaci
        /// <summary>
        /// vraci prava s kvalifikaci, ale ne se slozenym vracenim, jen adresar-e, org1 , org2 odpovida adr, org1, org2
        /// </summary>
        public string gin_rad_esusa
        {
            // Same merge rule as PravaEditaceEsu, but read through this instance's process and
            // returned unparsed: the extras are appended only to a non-empty base.
            get
            {
                var prava = m_oUserProcess.Configuration.GetDatabaseParameter("gin_rad_esusa", string.Empty);
                var novaPravaESU = m_oUserProcess.Configuration.GetDatabaseParameter("gin_rad_esus1").Trim();
                var novaPravaESU2 = m_oUserProcess.Configuration.GetDatabaseParameter("gin_rad_esus2").Trim();
                if (prava != "" && novaPravaESU != "")
                    prava = prava + "," + novaPravaESU;
                if (prava != "" && novaPravaESU2 != "")
                    prava = prava + "," + novaPravaESU2;
                return prava;

            }
        }
        /// <summary>
        /// vraci prava s kvalifikaci, ale ne se slozenym vracenim, jen adresar-v0, org1-v1 , org2-v2 odpovida adr, org1, org2
        /// </summary>
        public string gin_rad_esusv0
        {
            get
            {
                // Same merge rule applied to the v0, v1 and v2 parameters.
                var prava = m_oUserProcess.Configuration.GetDatabaseParameter("gin_rad_esusv0", string.Empty);
                var novaPravaESU = m_oUserProcess.Configuration.GetDatabaseParameter("gin_rad_esusv1").Trim();
                var novaPravaESU2 = m_oUserProcess.Configuration.GetDatabaseParameter("gin_rad_esusv2").Trim();
                if (prava != "" && novaPravaESU != "")
                    prava = prava + "," + novaPravaESU;
                if (prava != "" && novaPravaESU2 != "")
                    prava = prava + "," + novaPravaESU2;
                return prava;
            }
        }
        /// <summary>
        /// vraci gin_rad_esusv0, pokud neni zadan, tak gin_rad_esusap
        /// </summary>

        public string UrovnePristupuProVyberoveOkno
        {
            get
            {
                // Uses the trimmed v0-based list when it is non-empty, and otherwise the static
                // gin_rad_esusap. That one reads GUserProcess.Current, not this instance's
                // process.
                if (gin_rad_esusv0.Trim() != "")
                    return gin_rad_esusv0.Trim();
                else
                    return gin_rad_esusap;
            }
        }
        /// <summary>
        /// test prava skupinovy adresar (zalozka "Organizace") zda ma mit prava zapisovat
        /// </summary>
        public bool PravoSkupinyEsuEditovatZaOrganizaci
        {
            get
            {
                // True only in the four listed phases and only when adk_esu_skuorg is nonzero.
                if ((m_oUserProcess.ApplicationInfo.Faze == "GSAADK01" || m_oUserProcess.ApplicationInfo.Faze == "GWAADK05" || m_oUserProcess.ApplicationInfo.Faze == "GSAUSU01" || m_oUserProcess.ApplicationInfo.Faze == "GWAUSU05") && m_oUserProcess.Configuration.GetDatabaseParameter("adk_esu_skuorg", 0) != 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// test prava skupinovy adresar (zalozka "Organizace") zda ma mit prava zapisovat
        /// </summary>
        public bool PravoSkupinyEsuEditovatVlastnika
        {
            get
            {
                // Narrower than PravoSkupinyEsuEditovatZaOrganizaci: only the two ADK phases
                // qualify, with the same parameter.
                if ((m_oUserProcess.ApplicationInfo.Faze == "GSAADK01" || m_oUserProcess.ApplicationInfo.Faze == "GWAADK05") && m_oUserProcess.Configuration.GetDatabaseParameter("adk_esu_skuorg", 0) != 0)
                    return true;
                return false;
            }
        }

        #endregion

        #region Kvalifikace org
        /// <summary>
        /// Returns the organisation type for a legal-form code and sets typEsu as well. When no
        /// rule applies, it returns Null and typEsu keeps puvTypEsu.
        /// </summary>
        public GInt16 GetTypOrgDlePrFormy(String kodPrFormy, GInt16 puvTypEsu, GInt16 puvTypOrg, out GInt16 typEsu)
        {
            // Stays Null unless one of the branches below finds a type.
            GInt16 nasledTypOrg = GInt16.Null;
            bool voPodnik = false;
            typEsu = puvTypEsu;
            var detGin = new GDetGinsesu(UserProcess);
            short prForma;

            // Podnik 4
            if (",100,101,102,103,104,105,106,107,108,109,".IndexOf("," + kodPrFormy + ",") > -1)
            {
                // Codes 100–109 switch a non-30 ESU type to 30 and take that type's lowest
                // organisation type. For example, "101" with puvTypEsu 20 gives typEsu 30. If the
                // type is already 30, the code goes through the general lookup instead.
                if (puvTypEsu != 30)     // 30 = obchodni spolecnosti
                {
                    nasledTypOrg = detGin.GetTypOrgMinDleTypEsu(30);
                    voPodnik = true;
                    typEsu = 30;
                }
            }

            // The general lookup needs a numeric code other than "000". A non-numeric or null code
            // leaves the result Null.
            if (kodPrFormy != "000" && kodPrFormy != "" && short.TryParse(kodPrFormy, out prForma) && !voPodnik)
            {
                nasledTypOrg = new GEsuRos(this.UserProcess).GetTypOrgDleKodPrFormy(prForma);
                // The first source signals no mapping with Null or -1. The code then tries the
                // second source, first with the previous organisation type and then without it.
                if (nasledTypOrg.IsNull || nasledTypOrg == (-1))
                {
                    nasledTypOrg = detGin.GetTypOrgDleKodPrFormy(kodPrFormy, puvTypOrg);
                    if (nasledTypOrg == null || nasledTypOrg.IsNull)
                        nasledTypOrg = detGin.GetTypOrgDleKodPrFormy(kodPrFormy, GInt16.Null);   // v kumulaci nemam kod typorg, proto brat default
                    // typEsu is derived from the found organisation type only when the caller
                    // passed no ESU type. A given type is never overwritten on this path.
                    if (nasledTypOrg != null && !nasledTypOrg.IsNull)
                        if (typEsu == null || typEsu.IsNull)
                            typEsu = detGin.GetTypEsuDleTypuOrg(nasledTypOrg);
                }
            }
            return nasledTypOrg;
        }
        #endregion

        #region prava editace a prohlizeni ESU
        /// <summary>
        /// vraci prava s kvalifikaci, ale ne se slozenym vracenim, jen adr-ap, org1-a1 , org2-a2 odpovida adr, org1, org2
        /// </summary>
        public static string gin_rad_esusap
        {
            // Static, so it reads GUserProcess.Current rather than any instance's process. It
            // merges ap with a1 and a2 under the same non-empty-base rule.
            get
            {
                var up = GUserProcess.Current;
                var prava = up.Configuration.GetDatabaseParameter("gin_rad_esusap", string.Empty);
                var novaPravaESU = up.Configuration.GetDatabaseParameter("gin_rad_esusa1").Trim();
                var novaPravaESU2 = up.Configuration.GetDatabaseParameter("gin_rad_esusa2").Trim();
                if (prava != "" && novaPravaESU != "")
                    prava = prava + "," + novaPravaESU;
                if (prava != "" && novaPravaESU2 != "")
                    prava = prava + "," + novaPravaESU2;
                return prava;

            }
        }

        /// <summary>
        /// Vraci List<short> levely pristupu, co ma uzivatel k prohlizeni ESU
        /// </summary>
        /// <returns></returns>
        private static List<short> PravaProhlizeniEsu()
        {
            // Parsed with the same rules as the edit levels, so an empty parameter means the list
            // [0].
            var prava = gin_rad_esusap;

            return ParsePrava(prava);
        }

        /// <summary>
        /// kontrola na zadany uroven pristupu se seznamem prav co muze delat s ESU (=prohlizet atd.)
        /// </summary>
        public static bool PravoProhlizeniEsu(short urovenPristupu)
        {
            // A level is allowed if it is in the parsed view list. Because of the [0] default,
            // level 0 passes whenever nothing is configured.
            GUserProcess up = GUserProcess.Current;
            var prava = PravaProhlizeniEsu();
            bool exists = prava.Contains(urovenPristupu);

            // As a second chance, when gin_iszr_povole is nonzero, the level may equal the one
            // assigned to the default ISZR agenda. Any exception there is swallowed and leaves the
            // answer false.
            if (!exists && up.Configuration.GetDatabaseParameter("gin_iszr_povole", 0) != 0)
            {
                GEsuRob LogikaRob = new GEsuRob(up);
                try
                {
                    GInt16 up_prava = LogikaRob.GetUrPriDleAgendy(up.SharedLogic.IszrDefaultAgenda);
                    exists = (urovenPristupu == up_prava);
                }
                catch { };
            }
            return exists;
        }

        #endregion

        #region GDPR
        /// <summary>
        /// Returns the lower-cased name when it matches an entry of ColumnsGdpr ignoring case, and
        /// otherwise an empty string. For example, "Jmeno" gives "jmeno".
        /// </summary>
        public string JeSloupecGdpr(string sloupec)
        {
            foreach (var item in ColumnsGdpr)
            {
                if (item.ToLower() == sloupec.ToLower())
                {
                    return sloupec.ToLower();
                }
            }
            return "";
        }
        /// <summary>
        /// The check runs only when gin_esu_lsezn is exactly 1, and a null or row-less table is
        /// never flagged.
        /// </summary>
        public void ZkontrolujGdpr(GUserProcess up, DataTable datTable, string controlName = "")
        {
            bool gdprSloupcePritomne = false;
            bool gdprSloupceZalogovany = false;
            string seznamSloupcu = "";
            bool logovatGdpr = (up.Configuration.GetDatabaseParameter("gin_esu_lsezn", 0) == 1);
            string controlNameTableName = "";

            if (logovatGdpr)
            {
                if (datTable != null && datTable.Rows.Count > 0)
                {
                    controlNameTableName = controlName + " " + datTable.TableName;
                    // Collects every GDPR column of the table into a list with a trailing comma,
                    // for example "jmeno,prijmeni,".
                    foreach (DataColumn col in datTable.Columns)
                    {
                        var gdprPol = JeSloupecGdpr(col.ColumnName);
                        if (gdprPol != "")
                        {
                            gdprSloupcePritomne = true;
                            seznamSloupcu += gdprPol + ",";
                        }
                    }

                    // The presence of the "_gdpr_stav_log" column is taken to mean that the GDPR
                    // access has already been logged for this data.
                    if (datTable.Columns.IndexOf("_gdpr_stav_log") != -1)
                    {
                        gdprSloupceZalogovany = true;
                    }
                }
                //odchyceni chyby
                if (gdprSloupcePritomne && !gdprSloupceZalogovany)
                {
                    up.Log.Write("GDPR KONTROLA !! DataGridView - " + GResources.GetResourceText(31920003, controlNameTableName, seznamSloupcu));
                    up.LogError(new GException(31922002, 31920002, controlNameTableName, seznamSloupcu));
                    // Only this condition turns the finding into an exception. Because IsVyvoj
                    // returns false, in practice that happens only for the DEMO licence.
                    if (up.SessionInfo.LicAdr == "DEMO" || GEsuClientCommon.IsVyvoj())
                    {
                        throw new GException(31922003, 31920002, controlNameTableName, seznamSloupcu);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Always returns false, so every branch that depends on it is skipped.
        /// </summary>
        public static bool IsVyvoj()
        {
            return false;
        }


    }
}
