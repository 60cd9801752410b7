using System.Data;
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Data vnějších registrů: ARES, registr plátců DPH, VERA
	/// </summary>
	public interface IGEsuExtData
	{
		GString WriteDetailEsuDleIdUri(GString ixsEsu, GString idUri);
		DataTable VeraHledejOrganizaci(GEsuVeraOrganizace parametry);
		DataTable VeraHledejObyvatele(GEsuVeraObyvatel parametry);
		EsuEkonomickySubjektDataSet DetailEkoSubjektu(GString ico, int typSluzby);
		EsuEkonomickySubjektDphDataSet DetailEkoSubjektuDph(GString dic);
	}
}
