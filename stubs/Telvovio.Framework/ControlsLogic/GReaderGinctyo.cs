// Stand-in for Telvovio.ControlsLogic.Client.GReaderGinctyo: reader of one row of the code list of types of organisation.
using Telvovio.ControlsLogic.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Client
{
	public class GReaderGinctyo : GAppLogicClient
	{
		private GGinctyoDataSet.SeznamRow m_oRadek;

		public GReaderGinctyo(GUserProcess userProcess) : base(userProcess) { }

		/// <summary>Načte řádek typu organizace</summary>
		public void SetValidData(GInt16 typOrg)
		{
			GGinctyoDataSet.SeznamDataTable tabulka = ((IGGinctyo)UserProcess.CreateObject(typeof(IGGinctyo))).ReadData(typOrg);
			m_oRadek = tabulka.Count > 0 ? tabulka[0] : null;
		}

		/// <summary>Typ subjektu načteného typu organizace; Null, když typ není v číselníku</summary>
		public GInt16 TypEsu
		{
			get { return m_oRadek == null ? GInt16.Null : m_oRadek.typ_esu; }
		}
	}
}
