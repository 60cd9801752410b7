using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
	/// <summary>
	/// Data o upadcích
	/// </summary>
	public class GGinsrup : GAppLogicClient
	{
		private IGGinsrup m_oAppLogic;

		public GGinsrup(GUserProcess userProcess) : base(userProcess)
		{
			// The proxy is created once per instance, and the method below forwards all its
			// arguments unchanged.
			m_oAppLogic = (IGGinsrup)this.UserProcess.CreateObject(typeof(IGGinsrup));
		}
				/// <summary>
		/// Aktualizuje v gin_esu_e spisovou záležitost vzniklou na základě opravy upadce.
		/// </summary>
		/// <param name="idUpadku">id upadku, na jehož základě vznikla nebo byla otevřena tato spisová záležitost</param>
		/// <param name="ico">IČO</param>
		/// <param name="rc">rodné číslo</param>
		/// <param name="typUpadce">typ upadce</param>
		/// <param name="typUpadku">typ upadku</param>
		/// <param name="akceUpadku">akce upadku</param>
		/// <param name="datPodnetu">datum podnětu</param>
		/// <param name="urlUpadku">URL k detailu upadce</param>
		public void ZalozeniOpravaUpadce(GInt32 idUpadku, GString ico, GString rc, GInt16 typUpadce, GInt16 typUpadku, GInt16 akceUpadku, GDateTime datPodnetu, GString urlUpadku)
		{
			// No argument checks are made here; any validation happens in the logic layer.
			m_oAppLogic.ZalozeniOpravaUpadce(idUpadku, ico, rc, typUpadce, typUpadku, akceUpadku, datPodnetu, urlUpadku);
		}
	}
}
