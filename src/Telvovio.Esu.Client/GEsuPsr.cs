using System;
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
    #region Pokusy

    /// <summary>
    /// Client-side wrapper. Each method forwards its arguments to the IGEsuPsr app logic created
    /// for the user process and returns its result unchanged.
    /// </summary>
    public class GEsuPsr : GAppLogicClient
    {
        private IGEsuPsr m_oAppLogic;
        public GEsuPsr(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGEsuPsr)UserProcess.CreateObject(typeof(IGEsuPsr));
        }

        /// <summary>
        /// Zapíše znamku do detailu ESU v případě, že má schranku podle VERA. Pouze pokud je to právnická a je aktivní. Kopie z appserveru.
        /// </summary>
        /// <param name="ixsEsu"></param>
        /// <param name="idUri"></param>
        /// <returns>Výsledek</returns>
        public GString WriteDetailEsuDleIdUri(GString ixsEsu, GString idUri)
        {
            return m_oAppLogic.WriteDetailEsuDleIdUri(ixsEsu, idUri);
        }

        /// <summary>
        /// The request and response wrappers pass through as they are; nothing is checked or
        /// converted on this side.
        /// </summary>
        public GServiceListResponse<GDohledaneSkSubjektyDto> DohledaniSkSubjektuPodleKriterii(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq)
        {
            return m_oAppLogic.DohledaniSkSubjektuPodleKriterii(rq);
        }

        public List<GDohledaneSkSubjektyDto> PorovnejDohledaneSubjekty(List<GDohledaneSkSubjektyDto> dohledaneSubjekty, DetailEsuDto esu)
        {
            return m_oAppLogic.PorovnejDohledaneSubjekty(dohledaneSubjekty, esu);
        }

        public GServiceActionResponse<GOvereniZdaMaUriAktivniSchrankuNaDorucovaniDto> OvereniZdaMaUriAktivniSchrankuNaDorucovani(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq)
        {
            return m_oAppLogic.OvereniZdaMaUriAktivniSchrankuNaDorucovani(rq);
        }


        /// <summary>
        /// Provolání ověření dle služby OverEDeskSchranku API ISDS.
        /// </summary>
        /// <param name="rq">DTO obsahující mimo jiné url na overEDeskSchranku.</param>
        /// <returns>Vrací vrací výsledek volání.</returns>
        public GServiceActionResponse<OverEDeskSchrankuOutputDto> OverEDeskSchranku(GServiceActionRequest<OverEDeskSchrankuInputDto> rq)
        {
            return m_oAppLogic.OverEDeskSchranku(rq);
        }
    }
    #endregion
}
