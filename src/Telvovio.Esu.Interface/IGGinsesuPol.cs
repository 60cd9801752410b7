using System.Collections.Generic;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Seznam subjektů ESU s jejich zastupujícími osobami (pro výběrová okna)
	/// </summary>
	public interface IGGinsesuPol
	{
		IList<GGinsesuPolDto> GetData(GFilter<FilterGinsesuPol>[] filters);

		/// <summary>Zapíše do logu GDPR, které subjekty uživatel viděl</summary>
		void ZalogujEsu(GServiceActionRequest<GGinsesuPolZalogujGDPRDto> request);
	}
}
