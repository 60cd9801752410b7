/*
 * Passes each call unchanged to an IGEsuSzrHrom implementation and adds no logic of its own. The
 * implementation is obtained once, in the constructor, from the user process's CreateObject. The
 * calls after ZalozHromOvereni are keyed by a GInt32 poradiHro, and UlozStavHromOvereni also takes
 * a single ixsEsu within that key. Two calls return typed DataTables from HromVyberRobDataSet.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
    public class GEsuSzrHrom : GAppLogicClient
    {
        /// <summary>
        /// Assigned only in the constructor and used by every method; this reference is the only
        /// state the wrapper holds.
        /// </summary>
        private Telvovio.Esu.Interface.IGEsuSzrHrom m_oAppLogic;

        public GEsuSzrHrom(GUserProcess userProcess)
            : base(userProcess)
        {
            // The concrete object comes from the user process, so which implementation answers
            // these calls is decided there, not in this class.
            m_oAppLogic = (Telvovio.Esu.Interface.IGEsuSzrHrom)this.UserProcess.CreateObject(typeof(Telvovio.Esu.Interface.IGEsuSzrHrom));
        }

        /// <summary>
        /// All ixsEsu keys go to the application logic as one array, and its GInt32 result is
        /// returned as is.
        /// </summary>
        public GInt32 ZalozHromOvereni(GInt32 ais,
                                       GString agenda,
                                       GString agendovaRole,
                                       GString duvodUcel,
                                       GString[] ixsEsu)
        {
            return m_oAppLogic.ZalozHromOvereni(ais,
                                                agenda,
                                                agendovaRole,
                                                duvodUcel,
                                                ixsEsu);
        }

        /// <summary>
        /// Changes the agenda, role, duvodUcel and aktivita values for the header identified by
        /// poradiHro; nothing is returned.
        /// </summary>
        public void AktualizujHlavickuHromOvereni(GInt32 poradiHro,
                                                  GString agenda,
                                                  GString agendovaRole,
                                                  GString duvodUcel,
                                                  GInt16 aktivita)
        {
            m_oAppLogic.AktualizujHlavickuHromOvereni(poradiHro,
                                                      agenda,
                                                      agendovaRole,
                                                      duvodUcel,
                                                      aktivita);
        }

        /// <summary>
        /// Stores stavOver, the two request identifiers and the status text for one ixsEsu under
        /// the given poradiHro.
        /// </summary>
        public void UlozStavHromOvereni(GInt32 poradiHro,
                                        GString ixsEsu,
                                        GInt16 stavOver,
                                        GString iszrZadostId,
                                        GString frontaZadostId,
                                        GString status)
        {
            m_oAppLogic.UlozStavHromOvereni(poradiHro,
                                            ixsEsu,
                                            stavOver,
                                            iszrZadostId,
                                            frontaZadostId,
                                            status);
        }

        /// <summary>
        /// Because of params, a call with no filters sends an empty array rather than null.
        /// </summary>
        public Interface.HromVyberRobDataSet.HromVyberRobDataTable SeznamHromOvereni(GString agenda,
                                                                                     params GFilter<ColSzrshro>[] filters)
        {
            return m_oAppLogic.SeznamHromOvereni(agenda,
                                                 filters);
        }

        /// <summary>
        /// Takes no arguments, so its result depends only on the state held by the application
        /// logic.
        /// </summary>
        public GInt32 DalsiPoradiHromOvereni()
        {
            return m_oAppLogic.DalsiPoradiHromOvereni();
        }

        /// <summary>
        /// Returns header rows as a szrshroDataTable, selected by ixsFun together with poradiHro.
        /// </summary>
        public Interface.HromVyberRobDataSet.szrshroDataTable HlavickyHromOvereni(GString ixsFun,
                                                                                  GInt32 poradiHro)
        {
            return m_oAppLogic.HlavickyHromOvereni(ixsFun,
                                                   poradiHro);
        }

    }
}
