// Stand-in for Telvovio.Gin.Client.GGintcoo: keeps the ISDS session cookie of a mailbox (table GINTCOO).
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGintcoo : GAppLogicClient
	{
		public GGintcoo(GUserProcess userProcess) : base(userProcess) { }

		/// <summary>Uložená cookie, prázdná když žádná není</summary>
		public string NactiCookieIsds(int typ, GString mailbox)
		{
			string cookie;
			return Databaze.CookieIsds.TryGetValue(Klic(typ, mailbox), out cookie) ? cookie : "";
		}

		public bool UlozCookieIsds(int typ, GString mailbox, GString cookie)
		{
			Databaze.CookieIsds[Klic(typ, mailbox)] = cookie.BaseValue;
			return true;
		}

		private GGinDatabaze Databaze
		{
			get { return (GGinDatabaze)UserProcess.CreateObject(typeof(GGinDatabaze)); }
		}

		private static string Klic(int typ, GString mailbox)
		{
			return typ + "|" + ((object)mailbox == null ? "" : mailbox.BaseValueTrimmed);
		}
	}
}
