/*
 * Declares file loading into ESU: RÚIAN XML from a stream or a ZIP, change files, data from a URL,
 * and a batch file for creating subjects. Every stream comes with a GFileInfoDto, and one call
 * reads the ISZR certificate subject by hash.
 */
using System.IO;
using Telvovio.ControlsLogic.Client;
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Načítání souborů do ESU (RÚIAN, dávkové založení) a certifikát ISZR
	/// </summary>
	public interface IGEsuUtils
	{
		GString NactiXMLRUIAN(Stream data, GFileInfoDto fileDto, GBoolean aktChecked);
		GNacistSouborZmenRUIANRetDto AktualizujZmeny(GString soubor, GNacistSouborZmenRUIANInputDto dto);
		GNacistSouborZmenRUIANRetDto NactiUrl(Stream data, GFileInfoDto fileDto, GNacistSouborZmenRUIANInputDto dto);
		GString NactiXMLZeZIP(Stream data, GFileInfoDto fileDto, GBoolean aktChecked);
		GString GetIszrCertSubject(GString hash);
		DavkoveZalozeniEsuDto NactiSouborsDavkou(Stream data, GFileInfoDto fileDto);
	}
}
