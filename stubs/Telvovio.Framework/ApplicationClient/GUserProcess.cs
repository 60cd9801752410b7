// Stand-in for the vendor framework (Telvovio.General.ApplicationClient): the user process of the desktop client and what hangs from it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.General.ApplicationClient
{
	/// <summary>
	/// Proces uživatele: aplikační logiku serveru dává server, kterého mu předá volající.
	/// </summary>
	public class GUserProcess
	{
		private readonly IServiceProvider m_oServer;

		public GUserProcess(IServiceProvider server)
		{
			m_oServer = server;
			Configuration = (GConfiguration)server.GetService(typeof(GConfiguration)) ?? new GConfiguration();
			SessionInfo = new GSessionInfo();
			SharedLogic = new GSharedLogic();
			UserSettings = new GUserSettings();
			ServerVault = new GServerVault();
			ApplicationInfo = new GApplicationInfo();
			Log = new GProcessLog();
			Current = this;
		}

		public static GUserProcess Current { get; private set; }

		public GConfiguration Configuration { get; private set; }
		public GSessionInfo SessionInfo { get; private set; }
		public GSharedLogic SharedLogic { get; private set; }
		public GUserSettings UserSettings { get; private set; }
		public GServerVault ServerVault { get; private set; }
		public GApplicationInfo ApplicationInfo { get; private set; }
		public GProcessLog Log { get; private set; }
		public bool DebugMode { get; set; }

		/// <summary>Aplikační logika serveru pro požadované rozhraní</summary>
		public object CreateObject(Type type)
		{
			object logika = m_oServer.GetService(type);
			if (logika == null)
				throw new GException("Server nezná " + type.FullName);
			return logika;
		}

		public void LogError(Exception e)
		{
			Log.Write(e.ToString());
		}
	}

	/// <summary>Parametry databáze a konfigurace instalace; hodnoty drží server.</summary>
	public class GConfiguration
	{
		public GConfiguration()
		{
			Parametry = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		public Dictionary<string, string> Parametry { get; private set; }
		public bool PrizIszr { get; set; }
		public int DbCulture { get; set; }
		public string GinisPath { get; set; }

		public string GetDatabaseParameter(string name)
		{
			return GetDatabaseParameter(name, "");
		}

		public string GetDatabaseParameter(string name, string defaultValue)
		{
			string hodnota;
			return Parametry.TryGetValue(name, out hodnota) && hodnota != null ? hodnota : defaultValue;
		}

		public int GetDatabaseParameter(string name, int defaultValue)
		{
			int hodnota;
			return int.TryParse(GetDatabaseParameter(name, "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out hodnota) ? hodnota : defaultValue;
		}

		public short GetDatabaseParameter(string name, short defaultValue)
		{
			return (short)GetDatabaseParameter(name, (int)defaultValue);
		}
	}

	public class GSessionInfo
	{
		public GSessionInfo()
		{
			LicAdr = "";
			IxsLpc = GString.Null;
			IxsRef = GString.Null;
			IxsSu = GString.Null;
			LogPorCislo = new GInt32(0);
			TypAg = new GInt16(0);
		}

		/// <summary>Licenční adresa instalace</summary>
		public string LicAdr { get; set; }
		public GString IxsLpc { get; set; }
		public GString IxsRef { get; set; }
		public GString IxsSu { get; set; }
		public GInt32 LogPorCislo { get; set; }
		public GInt16 TypAg { get; set; }
	}

	public class GSharedLogic
	{
		public GSharedLogic()
		{
			IszrDefaultAgenda = GString.Null;
			IszrDefaultRole = GString.Null;
			IszrDefaultDuvodUcel = GString.Null;
			IszrOvm = GString.Null;
			Agendy = new GIszrDataset.IszrAgendyDataTable();
		}

		public GString IszrDefaultAgenda { get; set; }
		public GString IszrDefaultRole { get; set; }
		public GString IszrDefaultDuvodUcel { get; set; }
		public GString IszrOvm { get; set; }
		public int IszrAis { get; set; }

		/// <summary>Agendy ISZR instalace</summary>
		public GIszrDataset.IszrAgendyDataTable Agendy { get; private set; }

		public GIszrDataset.IszrAgendyDataTable GetIszrAgendy(object agenda, object role, object ovm)
		{
			return Agendy;
		}

		/// <summary>Licenční server: tato instalace certifikát nemá.</summary>
		public bool LicencniCertifikatExists(GString modul, GString certifikat)
		{
			return false;
		}
	}

	public class GUserSettings
	{
		public GUserSettings()
		{
			Nastaveni = new Dictionary<string, string>();
		}

		/// <summary>Nastavení uživatele, klíč "sekce/klíč"</summary>
		public Dictionary<string, string> Nastaveni { get; private set; }

		public string GetUserSetting(string section, string key)
		{
			string hodnota;
			return Nastaveni.TryGetValue(section + "/" + key, out hodnota) ? hodnota : "";
		}
	}

	public class GServerVault
	{
		private class GPasswordSecret : IPasswordSecret
		{
			public bool Exists { get; set; }
			public string Secret { get; set; }
		}

		public GServerVault()
		{
			Hesla = new Dictionary<string, string>();
		}

		public Dictionary<string, string> Hesla { get; private set; }

		public IPasswordSecret GetPasswordSecret(string name, string scope)
		{
			string heslo;
			bool existuje = Hesla.TryGetValue(name, out heslo);
			return new GPasswordSecret { Exists = existuje, Secret = heslo ?? "" };
		}
	}

	public class GApplicationInfo
	{
		public GApplicationInfo() { Faze = ""; }

		public string Faze { get; set; }
	}

	public class GProcessLog
	{
		public void Write(string text)
		{
			Trace.WriteLine(text);
		}
	}
}
