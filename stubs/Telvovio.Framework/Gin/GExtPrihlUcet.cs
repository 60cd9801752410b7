// Stand-in for Telvovio.Gin.Client.GExtPrihlUcet: external login accounts of subjects, read from the GIN tables (Telvovio.Gin.GGinRegistr).
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Gin.Client
{
	public class GExtPrihlUcet
	{
		private readonly GUserProcess m_oUserProcess;

		public GExtPrihlUcet(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
		}

		/// <summary>Identifikátor osoby v eIdentitě z přihlašovacího účtu subjektu (prázdný typ: účet kteréhokoli typu)</summary>
		public GString GetIdEuDleEsu(GString typUctu, GString ixsEsu)
		{
			GGinRegistr registr = (GGinRegistr)m_oUserProcess.CreateObject(typeof(GGinRegistr));
			GExtPrihlUcetZaznam ucet = registr.ExtPrihlUcty.FirstOrDefault(u => u.IxsEsu == ixsEsu.BaseValueTrimmed
				&& (typUctu.IsBlank(true) || u.TypUctu == typUctu.BaseValueTrimmed));
			return ucet == null ? GString.Null : new GString(ucet.IdEu);
		}
	}
}
