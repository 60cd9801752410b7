/*
 * Forwards history and GDPR logging calls to an IGGinhesu implementation that the user process
 * creates in the constructor. All arguments and return values pass through unchanged. The history
 * calls come in several forms: a full PridejZmenuDoHistorie that takes GInt16 codes and texts, two
 * PridejZmenuDoHistorieGdpr overloads keyed by ixsEsu and an EsuZmenaHistorie value, and
 * PridejZmenuDoHistorieZoGdpr, which also takes licZast, porZast and typZast. ZalogujGdpr hands
 * over a whole DataTable together with the names of the columns to read. Two methods return text
 * constants from the application logic, and one runs a bounded deletion or a dry run.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
    public class GGinhesu : GAppLogicClient 
    {
        /// <summary>
        /// Set only in the constructor; every method depends on it.
        /// </summary>
        private Telvovio.Esu.Interface.IGGinhesu m_oAppLogic;

        public GGinhesu(GUserProcess userProcess)
            : base(userProcess)
        {
            // Created through the user process, so this class never picks the implementation that
            // does the logging.
            m_oAppLogic = (Telvovio.Esu.Interface.IGGinhesu)this.UserProcess.CreateObject(typeof(Telvovio.Esu.Interface.IGGinhesu));
        }

        /// <summary>
        /// Thirteen values are passed by position, so their order has to match the interface method
        /// exactly. Swapping two GInt16 or two GString arguments would still compile but would
        /// store the values in the wrong fields.
        /// </summary>
        public void PridejZmenuDoHistorie(GString ixsEsu,
                                          GInt16 zmenaEsu,
                                          GInt16 updEsu,
                                          GInt16 typAg,
                                          GInt16 urPri,
                                          GInt16 zInt,
                                          GString ixsPrev,
                                          GString ixsEko,
                                          GInt16 aktivita,
                                          GString ixp,
                                          GString aktZnacka,
                                          GString duvodUcel,
                                          GString seznamUdaju)
        {
            m_oAppLogic.PridejZmenuDoHistorie(ixsEsu,
                                              zmenaEsu,
                                              updEsu,
                                              typAg,
                                              urPri,
                                              zInt,
                                              ixsPrev,
                                              ixsEko,
                                              aktivita,
                                              ixp,
                                              aktZnacka,
                                               duvodUcel,
                                              seznamUdaju);
            return;
        }

        /// <summary>
        /// This overload calls the six-argument interface method instead of the eight-argument one,
        /// so any values used for duvodUcel and seznamUdaju are decided by the application logic,
        /// not by this class.
        /// </summary>
        public void PridejZmenuDoHistorieGdpr(GString ixsEsu,
                                      GInt16 typEsu,
                                      EsuZmenaHistorie zmenaEsu,
                                      GInt16 typAg,
                                      GInt16 zInt,
                                      GString ixp)
        {
            m_oAppLogic.PridejZmenuDoHistorieGdpr(ixsEsu,
                                                  typEsu,
                                                  zmenaEsu,
                                                  typAg,
                                                  zInt,
                                                  ixp);
        }

        /// <summary>
        /// Same as the shorter overload but also passes duvodUcel and seznamUdaju through.
        /// </summary>
        public void PridejZmenuDoHistorieGdpr(GString ixsEsu,
                                              GInt16 typEsu,
                                              EsuZmenaHistorie zmenaEsu,
                                              GInt16 typAg,
                                              GInt16 zInt,
                                              GString ixp,
                                              GString duvodUcel,
                                              GString seznamUdaju)
        {
            m_oAppLogic.PridejZmenuDoHistorieGdpr(ixsEsu,
                                                  typEsu,
                                                  zmenaEsu,
                                                  typAg,
                                                  zInt,
                                                  ixp,
                                                  duvodUcel,
                                                  seznamUdaju);
        }

        /// <summary>
        /// Each call goes to the application logic; the result is not cached here, so repeated
        /// calls repeat the request.
        /// </summary>
        public string ConstEsuTxtMaskNezobrazeno()
        {
            return m_oAppLogic.ConstEsuTxtMaskNezobrazeno();
        }
        public string ConstEsuTxtMaskAnonymizovano()
        {
            return m_oAppLogic.ConstEsuTxtMaskAnonymizovano();
        }

        /// <summary>
        /// The zmenaEsu argument uses EsuZoZmenaHistorie rather than EsuZmenaHistorie, so the
        /// values from the two overload families cannot be mixed up.
        /// </summary>
        public void PridejZmenuDoHistorieZoGdpr(GString ixsEsu,
                                              GString licZast,
                                              GInt16 porZast,
                                              GInt16 typEsu,
                                              GInt16 typZast,
                                              EsuZoZmenaHistorie zmenaEsu,
                                              GInt16 typAg,
                                              GInt16 zInt,
                                              GString ixp)
        {
            m_oAppLogic.PridejZmenuDoHistorieZoGdpr(ixsEsu,
                                      licZast,
                                      porZast,
                                      typEsu,
                                      typZast,
                                      zmenaEsu,
                                      typAg,
                                      zInt,
                                      ixp);
        }

        /// <summary>
        /// Only the names of the columns to read in l_oResult are given here; the rows themselves
        /// are processed by the application logic. The column names for ixs_esu, typ_esu and ixp
        /// default to empty strings, while lic_zast, por_zast and typ_zo have fixed defaults. C#
        /// compiles optional-parameter defaults into each caller, so changing a default here
        /// affects a caller only after that caller is recompiled.
        /// </summary>
        public void ZalogujGdpr(DataTable l_oResult,
                                      EsuZmenaHistorie zmena = EsuZmenaHistorie.EsuGdpr,
                                      string sloupecIxsEsu = "",
                                      string sloupecTypEsu = "",
                                      string sloupecIxp = "",
                                      string sloupecLicZast = "lic_zast",
                                      string sloupecPorZast = "por_zast",
                                      string sloupecTypZo = "typ_zo",
                                      string duvodUcel = "",
                                      string seznamUdaju = "AEJNP")
        {
            m_oAppLogic.ZalogujGdpr(l_oResult,
                                       zmena,
                                       sloupecIxsEsu,
                                       sloupecTypEsu,
                                      sloupecIxp,
                                       sloupecLicZast,
                                       sloupecPorZast,
                                       sloupecTypZo,
                                       duvodUcel,
                                        seznamUdaju);
        }

        /// <summary>
        /// lhutaDnuS is passed as a string, not a number. poslChybaTxt is assigned by the interface
        /// call, and the int result is returned without any check.
        /// </summary>
        public int OdstraneniEsuStarychXDniTest(string lhutaDnuS, GInt32 maxPocetMazanych, bool jenTest, out string poslChybaTxt)
        {
            return m_oAppLogic.OdstraneniEsuStarychXDniTest(lhutaDnuS, maxPocetMazanych, jenTest, out poslChybaTxt);
        }
    }
}
