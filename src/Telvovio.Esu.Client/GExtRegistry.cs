/*
 * Copies values from name/value rows returned by an external register into an ESU detail that is
 * passed by reference. In each row, the polozka key selects the target property. Its hodnota_ext
 * value is written only when it is not null, so a missing or null value leaves the existing data
 * in place. Rows are applied in table order, so a later row for the same property overwrites an
 * earlier one. After the loop, a detail with TypEsu 30 may have its Nazev rebuilt from the surname
 * and first name.
 */
using System;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Support.DataMessage;
using Telvovio.ControlsLogic.Client;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client {
    /// <summary>
    /// Pristup k rozhrani pro spolupraci s CEIDG, Agendovy identifikator, ares a isdz
    /// </summary>
    public class GExtRegistry {

        /// <summary>
        /// This field is used only to build the GDetGinsesu and GReaderGinctyo helpers when the
        /// organisation type is mapped.
        /// </summary>
        private GUserProcess m_oUserProcess;

        public GExtRegistry(GUserProcess userProcess) {
            m_oUserProcess = userProcess;
        }

        private GUserProcess UserProcess { get { return m_oUserProcess; } }

        /// <summary>
        /// Overload that passes jeGex as false, so an id_ds row fills IdDs rather than IdGex.
        /// </summary>
        public void UpdateEsuDetail(ExtRegOverSeznamDataSet.ExtRegOverSeznamDataTable extRegOverSeznamDataTable, ref GDetGinsesu ginsesu) {
            UpdateEsuDetail(extRegOverSeznamDataTable, false, ref ginsesu);
        }


        /// <summary>
        /// Metoda aktualizuje det Esu podle dat z CEIDG DTO. 
        /// </summary>
        /// <param name="extRegOverSeznamDataTable">Vstupni CEIDG data</param>
        /// <param name="ginsesu">detail ESU</param>
        public void UpdateEsuDetail(ExtRegOverSeznamDataSet.ExtRegOverSeznamDataTable extRegOverSeznamDataTable, bool jeGex, ref GDetGinsesu ginsesu) {
            // Both inputs are required. If either is null, the method throws before any property
            // changes.
            if (extRegOverSeznamDataTable == null || ginsesu == null) {
                throw new GArgumentNullException(23300087);
            }

            // These locals hold the surname, first name and ob_jmeno name beyond the loop for the
            // final name match. Unless the matching rows supply them, the match after the loop
            // does not run.
            string prijmeni = "";
            string jmeno = "";
            string ob_nazev = "";

            foreach (ExtRegOverSeznamDataSet.ExtRegOverSeznamRow row in extRegOverSeznamDataTable.Rows) {
                //ID DS FO, PO a OVM
                if (jeGex == true) {
                    // jeGex decides which identifier property receives the id_ds value.
                    if (row.polozka.BaseValueTrimmed == "id_ds" && !row.hodnota_ext.IsNull) {
                        ginsesu.IdGex = row.hodnota_ext.BaseValueTrimmed;
                    }
                } else {
                    if (row.polozka.BaseValueTrimmed == "id_ds" && !row.hodnota_ext.IsNull) {
                        ginsesu.IdDs = row.hodnota_ext.BaseValueTrimmed;
                    }
                }
                //typ org dle isds
                if (row.polozka.BaseValueTrimmed == "typ" && !row.hodnota_ext.IsNull) {
                    var sTypIsds = (GString)row.hodnota_ext.BaseValueTrimmed;
                    GInt16 iTypIsds = new GDetGinsesu(UserProcess).ISDSGetTypOrgDleIsds(sTypIsds);
                    // The reader lookup runs only when no type is stored or the mapped type
                    // differs from the stored one. An unchanged type therefore keeps its existing
                    // TypEsu.
                    if (ginsesu.TypOrganizace.IsNull || ginsesu.TypOrganizace != iTypIsds) {
                        ginsesu.TypOrganizace = iTypIsds;
                        var ginctyo = new GReaderGinctyo(UserProcess);
                        ginctyo.SetValidData(iTypIsds);
                        ginsesu.TypEsu = ginctyo.TypEsu;
                    }
                }
                //firma
                if (row.polozka.BaseValueTrimmed == "nazev" && !row.hodnota_ext.IsNull) {
                    // A nazev row sets both names without shortening. An ob_jmeno row below limits
                    // Nazev through GString.Left with 100. If both rows appear, whichever comes
                    // later decides Nazev.
                    ginsesu.ObchodniJmeno = row.hodnota_ext.BaseValueTrimmed;
                    ginsesu.Nazev = row.hodnota_ext.BaseValueTrimmed;
                }
                //jmeno firmy Agendovy identifikator
                if (row.polozka.BaseValueTrimmed == "ob_jmeno" && !row.hodnota_ext.IsNull) {
                    // The value is also kept in ob_nazev for the surname/first-name match after
                    // the loop.
                    ob_nazev = row.hodnota_ext.BaseValueTrimmed;
                    ginsesu.ObchodniJmeno = row.hodnota_ext.BaseValueTrimmed;
                    ginsesu.Nazev = GString.Left(row.hodnota_ext.BaseValueTrimmed, 100);
                }
                //prijmeni
                if (row.polozka.BaseValueTrimmed == "prijmeni" && !row.hodnota_ext.IsNull) {
                    ginsesu.Prijmeni = row.hodnota_ext.BaseValueTrimmed;
                }
                //jmeno
                if (row.polozka.BaseValueTrimmed == "jmeno" && !row.hodnota_ext.IsNull) {
                    ginsesu.Jmeno = row.hodnota_ext.BaseValueTrimmed;
                }
                // These checks repeat the prijmeni and jmeno keys so that plain string copies are
                // available for the name match after the loop.
                if (row.polozka.BaseValueTrimmed == "prijmeni" && !row.hodnota_ext.IsNull) {
                    prijmeni = row.hodnota_ext.BaseValueTrimmed;
                }
                if (row.polozka.BaseValueTrimmed == "jmeno" && !row.hodnota_ext.IsNull) {
                    jmeno = row.hodnota_ext.BaseValueTrimmed;
                }
                //titul_pred
                if (row.polozka.BaseValueTrimmed == "tit_pred" && !row.hodnota_ext.IsNull) {
                    ginsesu.TitulPred = row.hodnota_ext.BaseValueTrimmed;
                }
                //titul_za
                if (row.polozka.BaseValueTrimmed == "tit_za" && !row.hodnota_ext.IsNull) {
                    ginsesu.TitulZa = row.hodnota_ext.BaseValueTrimmed;
                }
                //mesto_obce
                if (row.polozka.BaseValueTrimmed == "obec" && !row.hodnota_ext.IsNull) {
                    ginsesu.Obec = row.hodnota_ext.BaseValueTrimmed;
                }
                if (row.polozka.BaseValueTrimmed == "cast_obce" && !row.hodnota_ext.IsNull) {
                    ginsesu.CastObce = row.hodnota_ext.BaseValueTrimmed;
                }
                if (row.polozka.BaseValueTrimmed == "ulice" && !row.hodnota_ext.IsNull) {
                    ginsesu.Ulice = row.hodnota_ext.BaseValueTrimmed;
                }
                if (row.polozka.BaseValueTrimmed == "psc" && !row.hodnota_ext.IsNull) {
                    // A psc row also sets Stat to a fixed value, replacing any state set earlier.
                    ginsesu.Stat = new GInt16(42);  //CZ
                    ginsesu.Psc = row.hodnota_ext.BaseValueTrimmed;
                }
                //Cislo ulice cor
                if (row.polozka.BaseValueTrimmed == "cor" && !row.hodnota_ext.IsNull) {
                    ginsesu.CisloOrientacni = row.hodnota_ext.BaseValueTrimmed;
                }
                if (row.polozka.BaseValueTrimmed == "cpop" && !row.hodnota_ext.IsNull) {
                    ginsesu.CisloPopisne = row.hodnota_ext.BaseValueTrimmed;
                }
                //Ico 
                if (row.polozka.BaseValueTrimmed == "ico" && !row.hodnota_ext.IsNull) {
                    ginsesu.Ico = row.hodnota_ext.BaseValueTrimmed;
                }
                //datum_narozeni
                if (row.polozka.BaseValueTrimmed == "dat_nar" && !row.hodnota_ext.IsNull) {
                    try {
                        // The format expects a two-digit day, a two-digit month and a four-digit
                        // year separated by dots. Any other text throws inside the try, and DatNar
                        // keeps its previous value.
                        ginsesu.DatNar = DateTime.ParseExact(row.hodnota_ext.BaseValueTrimmed, "dd.MM.yyyy", null);
                    } catch { }
                }
            }
            // This runs only when TypEsu is 30 and both surname and first-name rows supplied
            // non-empty values.
            if (ginsesu.TypEsu == 30 && prijmeni != "" && jmeno != "") {
                string prijmeniJmeno = prijmeni + " " + jmeno;
                string jmenoPrijmeni = jmeno + " " + prijmeni;
                // Example: with prijmeni Novak, jmeno Jan and ob_nazev "Jan Novak stavby",
                // jmenoPrijmeni matches, so Nazev becomes "Novak Jan". Whichever order is found,
                // Nazev gets the surname first. If neither order appears, Nazev keeps the value
                // set during the loop.
                if (ob_nazev.IndexOf(prijmeniJmeno) != -1 || ob_nazev.IndexOf(jmenoPrijmeni) != -1) {
                    ginsesu.Nazev = new GString(prijmeni + " " + jmeno, 100);
                }
            }
        }

    }
}
