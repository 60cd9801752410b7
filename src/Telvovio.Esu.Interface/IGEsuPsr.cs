/*
 * Declares the contract for Slovak subjects. Search criteria and eDesk checks travel in typed
 * request and response wrappers. PorovnejDohledaneSubjekty takes the found list plus an existing
 * ESU detail and returns a list.
 */
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Slovenské subjekty a jejich schránky eDesk (ÚPVS)
	/// </summary>
	public interface IGEsuPsr
	{
		GString WriteDetailEsuDleIdUri(GString ixsEsu, GString idUri);
		GServiceListResponse<GDohledaneSkSubjektyDto> DohledaniSkSubjektuPodleKriterii(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq);
		List<GDohledaneSkSubjektyDto> PorovnejDohledaneSubjekty(List<GDohledaneSkSubjektyDto> dohledaneSubjekty, DetailEsuDto esu);
		GServiceActionResponse<GOvereniZdaMaUriAktivniSchrankuNaDorucovaniDto> OvereniZdaMaUriAktivniSchrankuNaDorucovani(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq);
		GServiceActionResponse<OverEDeskSchrankuOutputDto> OverEDeskSchranku(GServiceActionRequest<OverEDeskSchrankuInputDto> rq);
	}
}
