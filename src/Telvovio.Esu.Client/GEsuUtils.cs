/*
 * Client-side wrapper that forwards every call unchanged to an IGEsuUtils implementation obtained
 * from the user process. It covers reading XML or ZIP uploads, applying change files, loading from
 * a URL, looking up a certificate subject by hash, and batch loading of ESU records.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Esu.Interface;
using Telvovio.ControlsLogic.Client;
using Telvovio.General.ApplicationInterface;
using System.IO;

namespace Telvovio.Esu.Client {
    public class GEsuUtils : GAppLogicClient {

        /// <summary>
        /// This field is set once in the constructor. Every public method of this class depends on
        /// it.
        /// </summary>
        private IGEsuUtils m_oAppLogic;

        public GEsuUtils(GUserProcess userProcess) : base(userProcess) {
            // The constructor asks the user process for the IGEsuUtils implementation. The cast
            // throws if the returned object does not implement that interface.
            m_oAppLogic = (IGEsuUtils)this.UserProcess.CreateObject(typeof(IGEsuUtils));
        }

        public GString NactiXMLRUIAN(Stream data, GFileInfoDto fileDto, GBoolean AktChecked) {
            // The stream, file info and flag are passed on as received. Reading, validation and
            // any errors come from the implementation.
            return m_oAppLogic.NactiXMLRUIAN(data, fileDto,AktChecked);
        }

        public GNacistSouborZmenRUIANRetDto AktualizujZmeny(GString soubor, GNacistSouborZmenRUIANInputDto dto)
        {
            return m_oAppLogic.AktualizujZmeny(soubor, dto);
        }

        public GNacistSouborZmenRUIANRetDto NactiUrl(Stream data, GFileInfoDto fileDto, GNacistSouborZmenRUIANInputDto dto)
        {
            return m_oAppLogic.NactiUrl(data, fileDto, dto);
        }

        public GString NactiXMLZeZIP(Stream data, GFileInfoDto fileDto, GBoolean AktChecked)
        {
            return m_oAppLogic.NactiXMLZeZIP(data, fileDto, AktChecked);
        }

        public GString GetIszrCertSubject(GString hash) {
            return m_oAppLogic.GetIszrCertSubject(hash);
        }

        public DavkoveZalozeniEsuDto NactiSouborsDavkou(Stream data, GFileInfoDto fileDto)
        {
            return m_oAppLogic.NactiSouborsDavkou(data, fileDto);
        }
    }
}
