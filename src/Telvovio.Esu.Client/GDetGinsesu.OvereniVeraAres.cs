/*
 * Compares a subject's locally stored data with records from external registers and produces rows
 * of differences, one per compared item. ExtRegVyhodnotOvereniVeraTore2 reads the stored typ_esu,
 * runs an organization search for type "10" and a resident search otherwise, and compares the
 * result immediately only when exactly one record comes back. Both
 * ExtRegVyhodnotOvereniVeraPorovnej overloads load the stored values into a fresh GDetGinsesu,
 * build difference rows through GEsuClientCommon.ExtRegZapisNovyRadek, and then write each row
 * with ExtRegZapisVysledekOvereni. The ARES and Ginsteo methods only build and return a DataTable
 * of difference rows. They also overwrite street and house-number fields in the dataset they are
 * given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.SzrRob.Interface;
using Telvovio.Tools.eSAT;

namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Logsum EsuKlient
    /// </summary>
    public partial class GDetGinsesu : GAppLogicClient
    {
        #region Methods


        /// <summary>
        /// Returns true when the search finds at least one record, and false when it finds none or
        /// returns null. With exactly one record, row 0 is compared and written at once. With two
        /// or more, nothing is compared here, so the caller must pick a row and call
        /// ExtRegVyhodnotOvereniVeraPorovnej itself. Example: 3 rows found gives PocetNalezenych 3,
        /// the table in dtNalezeneVera, and true.
        /// </summary>
        public bool ExtRegVyhodnotOvereniVeraTore2(GInt32 logPorCislo, GInt16 idReg, out GString urlEsuVVera, out DataTable dtNalezeneVera, out int PocetNalezenych, out GString TypEsu)
        {
            // urlEsuVVera is not assigned anywhere else in this method, so callers always receive
            // this empty value.
            urlEsuVVera = new GString("", true);
            var returnOK = false;
            // TypEsu is set from this stored value before the search, so every path returns it to
            // the caller.
            var typEsuTemp = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "typ_esu"), true);
            TypEsu = typEsuTemp;
            var esuData = new GEsuExtData(UserProcess);

            // Type "10" takes the organization search; any other value, including an empty one,
            // takes the resident search.
            if (typEsuTemp == "10")
            {
                GEsuVeraOrganizace paramsHledejEsuOrganizace = new GEsuVeraOrganizace();
                // The search parameters are filled by ref from the values stored under logPorCislo
                // and idReg.
                NastavVeraOrganizaceHledejParams(logPorCislo, idReg, ref paramsHledejEsuOrganizace);
                DataTable nalezenoOrganizace = esuData.VeraHledejOrganizaci(paramsHledejEsuOrganizace);

                // A null search result is reported the same way as an empty result: a count of 0
                // and a null table.
                if (nalezenoOrganizace == null)
                {
                    PocetNalezenych = 0;
                    dtNalezeneVera = null;
                }
                else
                {
                    PocetNalezenych = nalezenoOrganizace.Rows.Count;
                    dtNalezeneVera = nalezenoOrganizace;
                }
            }
            else
            {
                GEsuVeraObyvatel paramsHledejEsuObyvatele = new GEsuVeraObyvatel();
                NastavVeraObyvatelHledejParams(logPorCislo, idReg, ref paramsHledejEsuObyvatele);
                DataTable nalezenoObyvatele = esuData.VeraHledejObyvatele(paramsHledejEsuObyvatele);

                if (nalezenoObyvatele == null)
                {
                    PocetNalezenych = 0;
                    dtNalezeneVera = null;
                }
                else
                {
                    PocetNalezenych = nalezenoObyvatele.Rows.Count;
                    dtNalezeneVera = nalezenoObyvatele;
                }
            }
            // From here the return value depends only on the count; the comparison's own result
            // does not change it.
            returnOK = true;
            if (PocetNalezenych <= 0)
            {
                returnOK = false;
            }
            else
            {
                if (PocetNalezenych == 1)
                {
                    // The bool returned by the comparison is discarded, so this method still
                    // returns true when the comparison fails.
                    ExtRegVyhodnotOvereniVeraPorovnej(TypEsu, logPorCislo, idReg, dtNalezeneVera, 0);
                }
            }



            return returnOK;
        }
        /// <summary>
        /// Porovna aktualne vybraneho subjektu s aktualnimi daty v ESU a vysledky zapise do logsumu
        /// </summary>
        /// <param name="TypEsu"></param>
        /// <param name="logPorCislo"></param>
        /// <param name="idReg"></param>
        /// <param name="dsNalezeneDS"></param>
        /// <param name="porCisloRadkuKPorovnani"></param>
        /// <returns></returns>

        public bool ExtRegVyhodnotOvereniVeraPorovnej(GString TypEsu, GInt32 logPorCislo, GInt16 idReg, DataTable dsNalezeneDS, GInt16 porCisloRadkuKPorovnani)
        {
            // Every row built below is tagged with the same registry type, eVera_Tore.
            var typLogsum = EsuRegistry.eVera_Tore;
            var returnOK = true;
            {
                try
                {
                    // An index outside the table, or a null table, throws here; the catch below
                    // turns that into a false result.
                    var rowKDiskuzi = dsNalezeneDS.Rows[porCisloRadkuKPorovnani];

                    // A separate instance is loaded from storage for this record, so the
                    // comparison uses stored values and not this object's current fields.
                    GDetGinsesu esuData = new GDetGinsesu(UserProcess);
                    esuData.NactiEsuValues(this, logPorCislo, idReg);
                    var converter = new GEsuPolozkaConverter();
                    var dtLogsum = GEsuClientCommon.ExtRegVytvorDataTable();
                    // The database parameter gin_esu_overozd defaults to 0. Only a nonzero value
                    // passes true as the last argument, and only for the name fields.
                    var overovatOzdroj = UserProcess.Configuration.GetDatabaseParameter("gin_esu_overozd", (short)0) != 0;
                    if (TypEsu.BaseValue.Equals("10"))
                    {
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.Nazev, esuData.Nazev, overovatOzdroj);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.ObchodniJmeno, esuData.ObchodniJmeno, overovatOzdroj);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.Ico, esuData.Ico, false);
                    }
                    else
                    {
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.Jmeno, esuData.Jmeno, overovatOzdroj);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.Prijmeni, esuData.Prijmeni, overovatOzdroj);
                        // The birth date row is added only when the external value parses as a
                        // date in the current culture. The stored date becomes an empty string
                        // when it is null. Both sides are formatted with ToShortDateString, so
                        // they are compared in the same format.
                        if (DateTime.TryParse(Convert.ToString(rowKDiskuzi[converter.Vera(ColGinsesu.DatumNarozeni)]), out DateTime datumNarozeniDt))
                        {
                            if (esuData.DatNar.IsNull)
                            {
                                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, converter.GIN(ColGinsesu.DatumNarozeni), string.Empty, datumNarozeniDt.ToShortDateString(), false);
                            }
                            else
                            {
                                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, converter.GIN(ColGinsesu.DatumNarozeni), esuData.DatNar.Value.ToShortDateString(), datumNarozeniDt.ToShortDateString(), false);
                            }
                        }

                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.RodneCislo, esuData.RodneCislo, false);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.TitulPred, esuData.TitulPred, false);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.TitulZa, esuData.TitulZa, false);
                    }
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.Obec, esuData.Obec, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.CastObce, esuData.CastObce, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.Ulice, esuData.Ulice, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.CisloPopisne, esuData.CisloPopisne, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.CisloOrientacni, esuData.CisloOrientacni, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, rowKDiskuzi, typLogsum, ColGinsesu.Psc, esuData.Psc, false);
                    // The typ_esu row compares the stored type string with the TypEsu value passed
                    // in, not with a value from the external row.
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "typ_esu", esuData.TypEsuString, TypEsu, false);

                    // Rows are written only after the whole table is built. An exception before
                    // this point writes nothing, while one inside the loop leaves the earlier rows
                    // already written.
                    foreach (DataRow itemDataRow in dtLogsum.Rows)
                    {
                        ExtRegZapisVysledekOvereni(logPorCislo, idReg, itemDataRow["polozka"].ToString(), itemDataRow["polozka_txt"].ToString(), itemDataRow["hodnota_ext"].ToString(), GInt16.Parse(itemDataRow["rozdil"].ToString()));
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is discarded, so the caller only sees a false return.
                    _ = ex.Message;
                    returnOK = false;
                }
            }
            return (returnOK);
        }

        /// <summary>
        /// Does the same comparison against a GVERAOrganizacetDto instead of a DataRow, and returns
        /// the difference list it also writes. It has no try/catch, so exceptions reach the caller.
        /// The subject's fields are read through GetPropValue using the names from the converter's
        /// Vera mapping.
        /// </summary>
        public List<GExtRegRozdilyDto> ExtRegVyhodnotOvereniVeraPorovnej(GString TypEsu, GInt32 logPorCislo, GInt16 idReg,GVERAOrganizacetDto Subjekt)
        {
            var typLogsum = EsuRegistry.eVera_Tore;
            var rozdily = new List<GExtRegRozdilyDto>();
            {

                    GDetGinsesu esuData = new GDetGinsesu(UserProcess);
                    esuData.NactiEsuValues(this, logPorCislo, idReg);
                    var converter = new GEsuPolozkaConverter();

                    var overovatOzdroj = UserProcess.Configuration.GetDatabaseParameter("gin_esu_overozd", (short)0) != 0;
                    if (TypEsu.BaseValue.Equals("10"))
                    {
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.Nazev, esuData.Nazev, overovatOzdroj);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.ObchodniJmeno, esuData.ObchodniJmeno, overovatOzdroj);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.Ico, esuData.Ico, false);
                    }
                    else
                    {
                       GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.Jmeno, esuData.Jmeno, overovatOzdroj);
                       GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.Prijmeni, esuData.Prijmeni, overovatOzdroj);
                        // The birth date is read through the property name that converter.Vera
                        // gives for DatumNarozeni. A value that does not parse as a date adds no
                        // row.
                        if (DateTime.TryParse(Convert.ToString(Subjekt.GetPropValue(converter.Vera(ColGinsesu.DatumNarozeni))), out DateTime datumNarozeniDt))
                        {
                            if (esuData.DatNar.IsNull)
                            {
                                GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, converter.GIN(ColGinsesu.DatumNarozeni), string.Empty, datumNarozeniDt.ToShortDateString(), false);
                            }
                            else
                            {
                                GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, converter.GIN(ColGinsesu.DatumNarozeni), esuData.DatNar.Value.ToShortDateString(), datumNarozeniDt.ToShortDateString(), false);
                            }
                        }

                        GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.RodneCislo, esuData.RodneCislo, false);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.TitulPred, esuData.TitulPred, false);
                        GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.TitulZa, esuData.TitulZa, false);
                    }
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.Obec, esuData.Obec, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.CastObce, esuData.CastObce, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.Ulice, esuData.Ulice, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.CisloPopisne, esuData.CisloPopisne, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.CisloOrientacni, esuData.CisloOrientacni, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, Subjekt, typLogsum, ColGinsesu.Psc, esuData.Psc, false);
                    GEsuClientCommon.ExtRegZapisNovyRadek(ref rozdily, "typ_esu", esuData.TypEsuString, TypEsu, false);

                    // Each difference is written in the order it was added, and the same list is
                    // then returned to the caller.
                    foreach (var itemDataRow in rozdily)
                    {
                        ExtRegZapisVysledekOvereni(logPorCislo, idReg, itemDataRow.polozka, itemDataRow.polozka_txt, itemDataRow.hodnota_ext, itemDataRow.rozdil);
                    }

            }
            return (rozdily);
        }

        /// <summary>
        /// Delegates with empty values for the address code, the VAT flag and DIC, and with the
        /// given termination date. Empty GString values are passed, not GString.Null.
        /// </summary>
        public DataTable ExtRegVyhodnotOvereniAres(GString Ico, GString ObJmeno, GString Obec, GString CastObce, GString Ulice, GString Psc, GString Cor, GString Cpop, GDate DatZaniku, GString KodPrFormy, EsuEkonomickySubjektDataSet AresSubjekt )
        {
            GString adresaKod = new GString("", true);
            return ExtRegVyhodnotOvereniAres(Ico, ObJmeno, Obec, CastObce, Ulice, Psc, Cor, Cpop, adresaKod, new GString("", true), new GString("", true), DatZaniku, KodPrFormy, AresSubjekt);
        }
        /// <summary>
        /// Delegates with an empty address code and GDate.Null as the termination date. The
        /// termination-date row then has a null stored side.
        /// </summary>
        public DataTable ExtRegVyhodnotOvereniAres(GString Ico, GString ObJmeno, GString Obec, GString CastObce, GString Ulice, GString Psc, GString Cor, GString Cpop, GString prizDph, GString dic, GString KodPrFormy, EsuEkonomickySubjektDataSet AresSubjekt )
        {
            GString adresaKod = new GString("", true);
           return ExtRegVyhodnotOvereniAres(Ico, ObJmeno, Obec, CastObce, Ulice, Psc, Cor, Cpop, adresaKod, prizDph, dic, GDate.Null, KodPrFormy, AresSubjekt);
        }

        /// <summary>
        /// Adds only an empty address code before delegating to the full overload.
        /// </summary>
        public DataTable ExtRegVyhodnotOvereniAres(GString Ico, GString ObJmeno, GString Obec, GString CastObce, GString Ulice, GString Psc, GString Cor, GString Cpop, GString prizDph, GString dic, GDate datZaniku, GString KodPrFormy, EsuEkonomickySubjektDataSet AresSubjekt)
        {
            GString adresaKod = new GString("", true);
            return ExtRegVyhodnotOvereniAres(Ico, ObJmeno, Obec, CastObce, Ulice, Psc, Cor, Cpop, adresaKod, prizDph, dic, datZaniku, KodPrFormy, AresSubjekt);
        }
        /// <summary>
        /// Compares the given values only with EkonomickySubjekt[0]; an empty dataset throws. The
        /// result is returned and not written to storage. This method changes NazevUlice,
        /// CisloOrientacni and CisloDomu in AresSubjekt, and the caller sees those changes.
        /// </summary>
        public DataTable ExtRegVyhodnotOvereniAres(GString Ico, GString ObJmeno, GString Obec, GString CastObce, GString Ulice, GString Psc, GString Cor, GString Cpop, GString AdresaKod, GString PrizDph, GString Dic, GDate DatZaniku, GString KodPrFormy, EsuEkonomickySubjektDataSet AresSubjekt)
        {
            DataRow logRoz;
            string shoda;

            short shodaKod;
            var dtLogsum = GEsuClientCommon.ExtRegVytvorDataTable();

            // Double quotes are removed from the ARES name before it is compared.
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "nazev", ObJmeno, AresSubjekt.EkonomickySubjekt[0].Nazev.ToString().Replace("\"", ""), false);  
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "obec", Obec, AresSubjekt.EkonomickySubjekt[0].NazevObce.ToString(), false);

            //Daňové identifikační číslo pro DPH
            if (AresSubjekt.EkonomickySubjekt[0].DicSkDph != (GString)"" && AresSubjekt.EkonomickySubjekt[0].DicSkDph != (GString)"NA")
            {
                // The dic_sk_dph row always has a null stored side. When DIC and DicSkDph are
                // equal ignoring case, the row's difference code is reset to 0 and its text is
                // cleared. Empty and "NA" values add no row.
                DataRow itemDataRow = GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "dic_sk_dph", GString.Null, AresSubjekt.EkonomickySubjekt[0].DicSkDph.ToString(), false);
                string dic = AresSubjekt.EkonomickySubjekt[0].Dic.ToString().ToLower();
                string dicSkDph = AresSubjekt.EkonomickySubjekt[0].DicSkDph.ToString().ToLower();
                // když je dic a dic_sk_dph stejný kód 0 bez popisu
                if (dic == dicSkDph)
                {
                    itemDataRow["rozdil"] = (short)0;
                    itemDataRow["rozdil_txt"] = "";
                }
            }


            //Daňové identifikační číslo
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "dic", Dic, AresSubjekt.EkonomickySubjekt[0].Dic.ToString(), false);
            //Plátce DPH
            string platceDPH = "";
            // Only the character at index 5 of the flags string is used; A becomes "Ano", N
            // becomes "Ne", and any other character is compared as it is. An empty flags string
            // adds no prizdph row.
            if (AresSubjekt.EkonomickySubjekt[0].Priznaky_subjektu.ToString() != "")
            {
                // 5 per A či N
                platceDPH = AresSubjekt.EkonomickySubjekt[0].Priznaky_subjektu.ToString().Substring(5, 1);
                if (platceDPH == "A")
                {
                    platceDPH = "Ano";
                }
                if (platceDPH == "N")
                {
                    platceDPH = "Ne";
                }
            }
            if (platceDPH != "")
            {
                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "prizdph", PrizDph, platceDPH, false);
            }
            // separace orientačního čísla v ares odpovědi
            var text = (string)AresSubjekt.EkonomickySubjekt[0].NazevUlice;
            // When the street text contains a number, the street and the orientation number in the
            // ARES record are replaced by the split parts.
            if (ExtRegSeparujCisloOrientacniZUlice(text, out string separovanaUlice, out string separovaneCislo))
            {
                AresSubjekt.EkonomickySubjekt[0].CisloOrientacni = separovaneCislo;
                AresSubjekt.EkonomickySubjekt[0].NazevUlice = separovanaUlice;
            }

            // separovaneCislo is the out value from the split above, even when the split failed.
            // When the ARES house number is empty and the number has a "/" after its first
            // character, it is split again into orientation and descriptive numbers.
            if (AresSubjekt.EkonomickySubjekt[0].CisloDomu == "" && separovaneCislo.LastIndexOf("/") > 0)
            {
                var cpop = "";
                var cisla = separovaneCislo;
                if (ExtRegSeparujCisloOrientacniADomovni(cisla, out separovaneCislo, out cpop))
                {
                    AresSubjekt.EkonomickySubjekt[0].CisloOrientacni = separovaneCislo;
                    AresSubjekt.EkonomickySubjekt[0].CisloDomu = cpop;
                }
            }
            //Ulice
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "ulice", Ulice, AresSubjekt.EkonomickySubjekt[0].NazevUlice.ToString(), false);
            //Psč            
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "psc", Psc, AresSubjekt.EkonomickySubjekt[0].PSC.ToString(), false);
            //Část obce
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "cast_obce", CastObce, AresSubjekt.EkonomickySubjekt[0].NazevCastiObce.ToString(), false);
            //datum zániku
            GString datumZanikuZESat = GString.Null;
            GString datumZanikuZAres = GString.Null;
            // Both termination dates are formatted as yyyy-MM-dd, so they are compared as text. A
            // missing date on either side stays GString.Null.
            if (!DatZaniku.IsNull)
            {
                datumZanikuZESat = DatZaniku.ToString("yyyy-MM-dd");
            }
            if (AresSubjekt.EkonomickySubjekt[0].DatumZaniku != null && !AresSubjekt.EkonomickySubjekt[0].DatumZaniku.IsNull)
            {
                datumZanikuZAres = AresSubjekt.EkonomickySubjekt[0].DatumZaniku.ToString("yyyy-MM-dd");
            }
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "dat_zaniku", datumZanikuZESat , datumZanikuZAres, false);



            //Orientační číslo
            if (AresSubjekt.EkonomickySubjekt[0].CisloOrientacni != "")
            {
                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "cor", Cor, AresSubjekt.EkonomickySubjekt[0].CisloOrientacni.ToString(), false);
            }
            //Popisné číslo
            if (AresSubjekt.EkonomickySubjekt[0].CisloDomu != "")
            {
                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "cpop", Cpop, AresSubjekt.EkonomickySubjekt[0].CisloDomu.ToString(), false);
              
            }

            //Kód Právní forma
            if (AresSubjekt.EkonomickySubjekt[0].KodPravniFormy != null && AresSubjekt.EkonomickySubjekt[0].KodPravniFormy != (GString)"")
            {
                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "pr_forma", KodPrFormy, AresSubjekt.EkonomickySubjekt[0].KodPravniFormy.ToString(), false);
              
            }

           //adresa kod 
            if (AresSubjekt.EkonomickySubjekt[0].AdresaKod != (GString)""&& AresSubjekt.EkonomickySubjekt[0].AdresaKod != (GString)"0")
            {
                ExtRegShodnostPolozek(AdresaKod, AresSubjekt.EkonomickySubjekt[0].AdresaKod.ToString(), out shodaKod, out shoda);
                logRoz = dtLogsum.NewRow();
                GEsuClientCommon.ExtRegZapisRadek(ref logRoz, "adresa_kod", "Kód adresy UIR", AdresaKod, AresSubjekt.EkonomickySubjekt[0].AdresaKod.ToString(), shodaKod, shoda);
                dtLogsum.Rows.Add(logRoz);
            }

            return dtLogsum;
        }

        /// <summary>
        /// Compares the given values with SeznamSubjektuGinsteo[0] and returns the difference table
        /// without writing it; an empty dataset throws. Like the ARES method, it changes nvkp, cor
        /// and cdom in the dataset it receives.
        /// </summary>
        public DataTable ExtRegGinsteoVyhodnotOvereni(GString Ico, GString ObJmeno, GString Prijmeni, GString Jmeno, GString TitPred, GString TitZa, GString Obec, GString CastObce, GString Ulice, GString Psc, GString Cor, GString Cpop, GString AdresaKod, SeznamSubjektuGinsteoDataSet GinsteoSubjekt)
        {
            Log.Debug("zacatek");
            DataRow logRoz;
            string shoda;
            short shodaKod;

            var dtLogsum = GEsuClientCommon.ExtRegVytvorDataTable();

            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "nazev", ObJmeno, GinsteoSubjekt.SeznamSubjektuGinsteo[0].nazev.ToString(), false);
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "prijmeni", Prijmeni, GinsteoSubjekt.SeznamSubjektuGinsteo[0].prijmeni.ToString(), false);
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "jmeno", Jmeno, GinsteoSubjekt.SeznamSubjektuGinsteo[0].jmeno.ToString(), false);
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "tit_pred", TitPred, GinsteoSubjekt.SeznamSubjektuGinsteo[0].titulp.ToString(), false);
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "tit_za", TitZa, GinsteoSubjekt.SeznamSubjektuGinsteo[0].titulz.ToString(), false);
            // separace orientačního čísla v ginsteo odpovědi
            var text = GinsteoSubjekt.SeznamSubjektuGinsteo[0].nvkp.ToString();
            // When the street text in nvkp contains a number, the street part replaces nvkp. The
            // number is split into CO and CP, which fill cor and cdom only where those are "" or
            // "0". Values already present take precedence.
            if (ExtRegSeparujCisloOrientacniZUlice(text, out string separovanaUlice, out string separovaneCislo))
            {
                ExtRegSeparujCisla(separovaneCislo, out string CO, out string CP);
                GinsteoSubjekt.SeznamSubjektuGinsteo[0].nvkp = new GString(separovanaUlice, true);
                if (GinsteoSubjekt.SeznamSubjektuGinsteo[0].cor.ToString() == "" || GinsteoSubjekt.SeznamSubjektuGinsteo[0].cor.ToString() == "0")
                {
                    if (CO != "")
                    {
                        GinsteoSubjekt.SeznamSubjektuGinsteo[0].cor = Convert.ToInt16(CO);
                    }
                }
                if (GinsteoSubjekt.SeznamSubjektuGinsteo[0].cdom.ToString() == "" || GinsteoSubjekt.SeznamSubjektuGinsteo[0].cdom.ToString() == "0")
                {
                    if (CP != "")
                    {
                        GinsteoSubjekt.SeznamSubjektuGinsteo[0].cdom = Convert.ToInt16(CP);
                    }
                }
            }


            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "ulice", Ulice, GinsteoSubjekt.SeznamSubjektuGinsteo[0].nvkp.ToString(), false);

            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "cast_obce", CastObce, GinsteoSubjekt.SeznamSubjektuGinsteo[0].ncasto.ToString(), false);

            // A cor or cdom value of "0" counts as absent, the same as an empty one, so no row is
            // added for it.
            if (GinsteoSubjekt.SeznamSubjektuGinsteo[0].cor.ToString() != "" && GinsteoSubjekt.SeznamSubjektuGinsteo[0].cor.ToString() != "0")
            {
                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "cor", Cor, GinsteoSubjekt.SeznamSubjektuGinsteo[0].cor.ToString(), false);
            }

            if (GinsteoSubjekt.SeznamSubjektuGinsteo[0].cdom.ToString() != "" && GinsteoSubjekt.SeznamSubjektuGinsteo[0].cdom.ToString() != "0")
            {
                GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "cpop", Cpop, GinsteoSubjekt.SeznamSubjektuGinsteo[0].cdom.ToString(), false);
            }

            // Obec and psc rows are always added, even when the Ginsteo value is empty.
            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "obec", Obec, GinsteoSubjekt.SeznamSubjektuGinsteo[0].nobec.ToString(), false);          

            GEsuClientCommon.ExtRegZapisNovyRadek(ref dtLogsum, "psc", Psc, GinsteoSubjekt.SeznamSubjektuGinsteo[0].psc.ToString(), false);        


            // The address-code row is skipped for cadr values "", "0" and "-2"; any other value is
            // compared with AdresaKod.
            if (GinsteoSubjekt.SeznamSubjektuGinsteo[0].cadr.ToString() != "" && GinsteoSubjekt.SeznamSubjektuGinsteo[0].cadr.ToString() != "0" && GinsteoSubjekt.SeznamSubjektuGinsteo[0].cadr.ToString() != "-2")
            {
                ExtRegShodnostPolozek(AdresaKod, GinsteoSubjekt.SeznamSubjektuGinsteo[0].cadr.ToString(), out shodaKod, out shoda);
                logRoz = dtLogsum.NewRow();
                GEsuClientCommon.ExtRegZapisRadek(ref logRoz, "adresa_kod", "Kód adresy UIR", AdresaKod, GinsteoSubjekt.SeznamSubjektuGinsteo[0].cadr.ToString(), shodaKod, shoda);
                dtLogsum.Rows.Add(logRoz);
            }
            Log.Debug("konec");
            return (dtLogsum);
        }

        public bool ExtRegGinsteoVyhodnotOvereniTore(GInt32 logPorCislo, GInt16 idReg,GString overovaneIco)
        {
            GString respText;
           // Calls the overload with an extra out parameter and discards the response text it
           // returns.
           return ExtRegGinsteoVyhodnotOvereniTore(logPorCislo, idReg, overovaneIco, out respText);
        }
        #endregion
        /********************************************************************************/

    }


}
