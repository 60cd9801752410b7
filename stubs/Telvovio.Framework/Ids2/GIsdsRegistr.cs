// Stand-in for ISDS and its PDS directory (outside servers): the data boxes a caller fills, searched by ProxyWs, IsdsDataBoxSearchWs, PdsGAdresarDatovychSchranek and the server's FindDataBox2.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Telvovio.Ids2.Client.Proxy;
using Telvovio.Ids2.Client.ws;
using Telvovio.Ids2.Interface;
using Telvovio.Ids2.Interface.v3xsd;
using Telvovio.Support.DataMessage;

namespace Telvovio.Ids2.Client
{
	public class GIsdsRegistr
	{
		private int m_nRelace;

		public GIsdsRegistr()
		{
			Schranky = new List<GIsdsSchranka>();
		}

		public List<GIsdsSchranka> Schranky { get; private set; }

		/// <summary>Schránky podle kritérií FindDataBox: ID schránky přesně, jinak typ (i podtypy), obchodní jméno obsahem a ostatní zadané položky shodou.</summary>
		public List<GIsdsSchranka> Vyhledej(tDbOwnerInfo dotaz)
		{
			if (!string.IsNullOrWhiteSpace(dotaz.dbID))
				return Schranky.Where(s => Stejne(s.dbID, dotaz.dbID)).ToList();
			IEnumerable<GIsdsSchranka> vysledek = Schranky;
			if (dotaz.dbType != null)
				vysledek = vysledek.Where(s => s.dbType != null && s.dbType.ToString().StartsWith(dotaz.dbType.ToString()));
			if (!string.IsNullOrWhiteSpace(dotaz.firmName))
				vysledek = vysledek.Where(s => (s.firmName ?? "").IndexOf(dotaz.firmName.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0);
			if (dotaz.biDate != null)
				vysledek = vysledek.Where(s => s.biDate != null && s.biDate.Value.Date == dotaz.biDate.Value.Date);
			foreach (PropertyInfo p in typeof(tDbOwnerInfo).GetProperties().Where(p => p.PropertyType == typeof(string) && p.Name != "firmName"))
			{
				string hodnota = (string)p.GetValue(dotaz);
				if (!string.IsNullOrWhiteSpace(hodnota))
					vysledek = vysledek.Where(s => Stejne((string)p.GetValue(s), hodnota)).ToList();
			}
			return vysledek.ToList();
		}

		/// <summary>Schránky podle kritérií FindDataBox2 (ISDS v3)</summary>
		public List<GIsdsSchranka> Vyhledej(tDbOwnerInfoExt2 dotaz)
		{
			tDbOwnerInfo kriteria = new tDbOwnerInfo { pnFirstName = dotaz.pnGivenNames };
			foreach (PropertyInfo p in typeof(tDbOwnerInfoExt2).GetProperties())
			{
				PropertyInfo cil = typeof(tDbOwnerInfo).GetProperty(p.Name);
				if (cil != null && p.Name != "dbType")
					cil.SetValue(kriteria, p.GetValue(dotaz));
			}
			if (dotaz.dbType != null)
				kriteria.dbType = (Telvovio.Support.DataMessage.tDbType)Enum.Parse(typeof(Telvovio.Support.DataMessage.tDbType), dotaz.dbType.ToString());
			return Vyhledej(kriteria);
		}

		public tDbReqStatus FindDataBox(tDbOwnerInfo dotaz, ref tDbOwnersArray vysledek, IdsCookieDelegate cookie)
		{
			Prihlas(cookie);
			List<GIsdsSchranka> nalezene = Vyhledej(dotaz);
			// bez nalezené schránky ISDS seznam majitelů nevydá
			vysledek = new tDbOwnersArray { dbOwnerInfo = nalezene.Count == 0 ? null : nalezene.Select(Majitel).ToArray() };
			if (!string.IsNullOrWhiteSpace(dotaz.dbID) && nalezene.Any(s => Neplatna(s)))
				return new tDbReqStatus("0009", "Datová schránka " + dotaz.dbID + " je neplatná.");
			if (nalezene.Count == 0)
				return new tDbReqStatus("0002", "Nenalezena žádná datová schránka.");
			return Hotovo();
		}

		public tDbReqStatus CheckDataBox(string dbId, ref int dbState, IdsCookieDelegate cookie)
		{
			Prihlas(cookie);
			GIsdsSchranka schranka = Schranky.FirstOrDefault(s => Stejne(s.dbID, dbId));
			if (schranka == null)
				return new tDbReqStatus("5001", "Datová schránka " + dbId + " neexistuje.");
			dbState = schranka.dbState ?? 1;
			return Hotovo();
		}

		/// <summary>Období aktivity schránky, která zasahují do zadaného rozsahu, oříznutá na něj</summary>
		public tDbReqStatus GetDataBoxActivityStatus(string dbId, DateTime od, DateTime @do, ref tdbPeriodsArray obdobi, IdsCookieDelegate cookie)
		{
			Prihlas(cookie);
			GIsdsSchranka schranka = Schranky.FirstOrDefault(s => Stejne(s.dbID, dbId));
			if (schranka == null)
				return new tDbReqStatus("5001", "Datová schránka " + dbId + " neexistuje.");
			if (Neplatna(schranka))
				return new tDbReqStatus("0009", "Datová schránka " + dbId + " je neplatná.");
			obdobi = new tdbPeriodsArray
			{
				dbPeriod = schranka.Obdobi.Where(o => o.PeriodFrom <= @do && o.PeriodTo >= od)
					.Select(o => new tdbPeriod { PeriodFrom = o.PeriodFrom < od ? od : o.PeriodFrom, PeriodTo = o.PeriodTo > @do ? @do : o.PeriodTo, DbState = o.DbState }).ToArray()
			};
			return Hotovo();
		}

		/// <summary>Adresář PDS: podschránky schránky (nebo všech schránek) podle části jména jednotky a typu jednotky</summary>
		public DataTable HledejSsl(string filtr, string idDs, string typJednotky, int maxPocet)
		{
			DataTable vysledek = new DataTable("Podschranky");
			foreach (string sloupec in new[] { "IDDS", "SubIDDS", "JmenoJednotky", "TypJednotky" })
				vysledek.Columns.Add(sloupec);
			var jednotky = Schranky.Where(s => string.IsNullOrWhiteSpace(idDs) || Stejne(s.dbID, idDs))
				.SelectMany(s => s.Podschranky.Select(p => new { s.dbID, p }))
				.Where(j => string.IsNullOrWhiteSpace(filtr) || (j.p.JmenoJednotky ?? "").IndexOf(filtr.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0)
				.Where(j => string.IsNullOrWhiteSpace(typJednotky) || Stejne(j.p.TypJednotky, typJednotky));
			foreach (var j in jednotky.Take(maxPocet))
				vysledek.Rows.Add(j.dbID, j.p.SubIDDS, j.p.JmenoJednotky, j.p.TypJednotky);
			return vysledek;
		}

		/// <summary>Relace webové služby: bez cookie klienta se přihlásí a cookie mu předá k uložení</summary>
		private void Prihlas(IdsCookieDelegate cookie)
		{
			// In this stub a caller with no cookie gets one at once, numbered by m_nRelace, and no
			// name, password or certificate is ever checked, whereas ISDS gives out its session
			// cookie only after an authenticated login.
			if (cookie != null && string.IsNullOrEmpty(cookie(null)))
				cookie("IPCZ-X-COOKIE=" + (++m_nRelace));
		}

		/// <summary>Trvale znepřístupněná nebo zrušená schránka</summary>
		private static bool Neplatna(tDbOwnerInfo schranka)
		{
			return schranka.dbState >= 4;
		}

		/// <summary>Majitel schránky, jak ho ISDS vydá (kopie bez údajů registru)</summary>
		public static tDbOwnerInfo Majitel(GIsdsSchranka schranka)
		{
			tDbOwnerInfo majitel = new tDbOwnerInfo();
			foreach (PropertyInfo p in typeof(tDbOwnerInfo).GetProperties())
				p.SetValue(majitel, p.GetValue(schranka));
			return majitel;
		}

		private static tDbReqStatus Hotovo()
		{
			return new tDbReqStatus("0000", "Provedeno úspěšně.");
		}

		private static bool Stejne(string a, string b)
		{
			return string.Equals((a ?? "").Replace(" ", ""), (b ?? "").Replace(" ", ""), StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
