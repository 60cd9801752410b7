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
    /// Aplikacni logika nad tabulkou GINLHES 
    /// </summary>
    public class GGinlhes : GAppLogicClient
    {
        //------------------------------------------------------------------------------- 
        // inicializace instance 

        private IGGinlhes m_oAppLogic;


        /// <summary>
        /// konstruktor 
        /// </summary>
        /// <param name="userProcess"></param>
        public GGinlhes(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGGinlhes)UserProcess.CreateObject(typeof(IGGinlhes));
        }



        //-----------------------------------------------------------------------------------
        // nove pomocne metody 

        /// <summary>
        /// Zapise ucel hledani do logu 
        /// </summary>
        /// <param name="dotaz_1">dotaz SQL dle filtru, 1. cast</param>
        /// <param name="dotaz_2">dotaz SQL dle filtru, 2. cast</param>
        /// <param name="dotaz_3">dotaz SQL dle filtru, 3. cast</param>
        /// <param name="duvod_hes">ID duvodu hledani</param>
        /// <param name="duvod_txt"> text duvodu hledani</param>
        /// <param name="ixp">ixp, kteremu lze pripisat zapsany hes</param>
        /// <param name="akt_znacka">spisova znacka k hledani</param>
        /// <param name="duvod_uziv">text zadany uzivatelem pro rozliseni duvodu u ID 0 - JINÉ</param>
        public void Zapis(string dotaz_1, string dotaz_2, string dotaz_3, int duvod_hes, string duvod_txt, string ixp, string akt_znacka, string duvod_uziv)
        {
            // Writes only when the database parameter gin_esu_loghled is non-zero. With the
            // default of 0 both Zapis overloads log nothing.
            if (UserProcess.Configuration.GetDatabaseParameter("gin_esu_loghled", 0) != 0)
                m_oAppLogic.Zapis(dotaz_1, dotaz_2, dotaz_3, duvod_hes, duvod_txt, ixp, akt_znacka, duvod_uziv);


        }

        public GGinlhesDataSet.SeznamDataTable Seznam(params GFilter<FilterGinlhes>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }


        /// <summary>
        /// Zapise ucel hledani do logu nad ESU
        /// </summary>
        /// <param name="dotaz"> dotaz SQL posloupnost ID filtru a jejich hodnot</param>
        /// <param name="filters"> filtry k hledani ESU</param>
        /// <param name="duvodHE">ID duvodu hledani</param>
        /// <param name="duvod_txt"> text duvodu hledaní</param>
        /// <param name="ixp">ixp, kteremu lze pripisat zapsany hes</param>
        /// <param name="akt_znacka">spisova znacka k hledání</param>
        /// <param name="duvod_uziv">text zadany uzivatelem pro rozliseni duvodu u ID 0 - JINÉ</param>
        public void Zapis(string dotaz, GFilter<ColGinsesu>[] filters, DuvodHledaniEsu duvodHE, string duvod_txt, string ixp, string akt_znacka, string duvod_uziv)
        {
            string dotaz_1 = "";
            string dotaz_2 = "";
            string dotaz_3 = "";
            string dotaz_slozeny = "";
            int duvod_id = 0;
            dotaz_slozeny = dotaz;
            // Unknown reasons map to 0, the same ID as Default.
            duvod_id = GetDuvodHledaniInt(duvodHE);

            //převezmeme hodnoty filtrů z datové struktury
            foreach (GFilter<ColGinsesu> filter in filters)
            {
                // Filters without values add nothing to the logged text.
                if (filter.OperatorValueList != null)
                {
                    if (filter.OperatorValueList.Length > 0)
                    {
                        foreach (GOperatorValue<IGDbType> podminka in filter.OperatorValueList)
                        {
                            // Each value is appended as " FilterId:value:Operator; ". A value
                            // longer than 50 characters is cut to 50 and followed by "... ".
                            dotaz_slozeny = dotaz_slozeny + " " + filter.FilterId.ToString();
                            if (podminka.Value.ToString().Length > 50)
                            {
                                dotaz_slozeny = dotaz_slozeny + ":" + podminka.Value.ToString().Substring(0, 50) + "... ";
                            }
                            else
                            {
                                dotaz_slozeny = dotaz_slozeny + ":" + podminka.Value.ToString();
                            }
                            dotaz_slozeny = dotaz_slozeny + ":" + Convert.ToString(podminka.Operator) + "; ";
                        }
                    }
                }
            }

            //rozdelmie před zápisem na části, jak jsou zděleny v DB
            dotaz_1 = GString.Left(dotaz_slozeny, 254);
            // Splits the text into 254-character parts to match the three DB columns. For example,
            // 600 characters give dotaz_1 = 0–253, dotaz_2 = 254–507 and dotaz_3 = 508–599.
            if (dotaz_slozeny.Length >= 254)
            {
                dotaz_1 = GString.Left(dotaz_1, 254);
                dotaz_2 = dotaz_slozeny.Substring(254, Math.Min(254, dotaz_slozeny.Length - 254));
            }
            // dotaz_3 takes everything from character 508 on, with no upper cut here.
            if (dotaz_slozeny.Length >= (2 * 254))
            {
                dotaz_3 = dotaz_slozeny.Substring(2 * 254, dotaz_slozeny.Length - (2 * 254));
            }

            Zapis(dotaz_1, dotaz_2, dotaz_3, duvod_id, duvod_txt, ixp, akt_znacka, duvod_uziv);
        }

        /// <summary>
        /// na zaklade zadaného pojmenovaného duvodu hledani vrati integer
        /// </summary>
        /// <param name="dh"></param>
        /// <returns></returns>
        public int GetDuvodHledaniInt(DuvodHledaniEsu dh)
        {
            // Maps each reason to the stored numeric ID. Both Default and any unlisted value
            // return 0.
            switch (dh)
            {
                case DuvodHledaniEsu.Default:
                    return 0;
                case DuvodHledaniEsu.SoudniTrestniIn:
                    return 10;
                case DuvodHledaniEsu.UrceniIdentity:
                    return 20;
                case DuvodHledaniEsu.UrceniIdentityVBeneficial:
                    return 30;
                case DuvodHledaniEsu.ZpomaleniTypovaniPolicii:
                    return 40;
                default:
                    return 0;
            }
        }
    }
}
