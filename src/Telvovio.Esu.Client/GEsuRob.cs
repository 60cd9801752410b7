using System;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr.Interface;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
	/// <summary>
	/// Zapouzdření třídy <c>GEsuRobLogic</c> pro použití v klientech.
	/// </summary>
	public class GEsuRob : GAppLogicClient
	{
		private IGEsuRob m_oAppLogic;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public GEsuRob(GUserProcess userProcess)
			:
			base(userProcess)
		{
			// The app logic is created once per wrapper instance and reused for every later call.
			m_oAppLogic = (IGEsuRob)this.UserProcess.CreateObject(typeof(IGEsuRob));
		}

		#region metody třídy GEsuRobLogic

		/// <summary>
		/// Vrátí Aifo z GIN-ESU_E pro <paramref name="ixsEsu"/> a <paramref name="agenda"/>
		/// </summary>
		/// <param name="ixsEsu">Číslo ESU na straně GINeReFormy</param>
		/// <param name="agenda">Číslo agendy</param>
		/// <returns>AIFO</returns>
		public GString GetAifo(GString ixsEsu, GString agenda)
		{
			return m_oAppLogic.GetAifo(ixsEsu, agenda);
		}

		/// <summary>
		/// Vráti AIFO z GIN-ESU_E pre <paramref name="ixsEsu"/> a <paramref name="agenda"/>
		/// </summary>
		/// <returns>AIFO</returns>
		/// <param name="ovm">Identifikátor OVM</param>
		/// <param name="ais">Číslo AIS</param>
		/// <param name="ixsEsu">Číslo ESU na straně GINeReFormy</param>
		/// <param name="agenda">Číslo agendy</param>
		/// <param name="nahradniAifo">true ak ISEO je náhradný AIFO a false ak nie je možné zistiť</param>
		public GString GetAifoIseo(GString ixsEsu, GString ovm, GInt32 ais, GString agenda, out GInt16 nahradniAifo)
		{
			return m_oAppLogic.GetAifoIseo(ixsEsu, ovm, ais, agenda, out nahradniAifo);
		}

		public GString GetAifoIsc(GString ixsEsu, GString ovm, GInt32 ais, GString agenda)
		{
			return m_oAppLogic.GetAifoIsc(ixsEsu, ovm, ais, agenda);
		}

		/// <summary>
		/// Deaktivuje vazbu na AIFO - S_AKTIVACE =  S_NEAKTIVNI
		/// </summary>
		/// <param name="ixsEsu">Identifikátor spisové služby</param>
		/// <param name="aifo">AIFO žadatele o referenční údaje</param>
		/// <param name="agenda">Číslo agendy</param>
		/// <param name="ais">Číslo AIS</param>
		public void ZneaktivniAifo(GString ixsEsu, GString aifo, GString agenda, GInt32 ais)
		{
			m_oAppLogic.ZneaktivniAifo(ixsEsu, aifo, agenda, ais);
		}

		/// <summary>
		/// Vrátí datum a čas poslední agualizace vazby v GIN-ESU_E pro  <paramref name="ixsEsu"/> a <paramref name="aifo"/>
		/// </summary>
		/// <param name="ixsEsu">Číslo ESU na straně GINeReFormy</param>
		/// <param name="aifo">Aifo</param>
		/// <returns>Datum a čas</returns>
		public GDateTime GetDatAktVazby(GString ixsEsu, GString aifo)
		{
			return m_oAppLogic.GetDatAktVazby(ixsEsu, aifo);
		}

		/// <summary>
		/// Vraci datum a cas z SQL serveru
		/// </summary>
		public GDateTime GetDatAkt()
		{

			return m_oAppLogic.GetDatAkt();
		}

		/// <summary>
		/// Url priority v ROB pro danou agendu
		/// </summary>
		/// <param name="agenda">Číslo agendy</param>
		public GInt16 GetUrPriDleAgendy(GString agenda)
		{
			return m_oAppLogic.GetUrPriDleAgendy(agenda);
		}

		/// <summary>
		/// Uloží Aifo odpovídající <paramref name="ixsEsu"/> a <paramref name="agenda"/>
		/// </summary>
		/// <param name="ixsEsu">Číslo ESU na straně GINeReFormy</param>
		/// <param name="aifo">Číslo předání v SZR ROB</param>
		/// <param name="datZmena">Datum a čas změny v SZR ROB</param>
		/// <param name="agenda">Číslo agendy</param>
		/// <param name="ais">Číslo AIS</param>
		/// <param name="agendaZadostId">Žádost na straně agendového systému</param>
		/// <param name="izsrZadostId">Žádost na straně IZSR</param>
		/// <param name="regZadostId">Žádost na straně registru</param>
		/// <param name="adresaKod">Kód adresy pro doručování</param>
		/// <param name="dorucAdresaKod">Kód adresy pro doručování jde-li o doručovací adresu nebo zpravodajovu adresu, jde-li o datovou zprávu (prázdný, pokud není potřeba ukládat)</param>
		public void UlozAifo(GString ixsEsu, GString aifo, GDateTime datZmena, GString agenda, GInt32 ais, GString agendaZadostId, GString izsrZadostId, GString regZadostId, GString adresaKod, GString dorucAdresaKod)
		{
			m_oAppLogic.UlozAifo(ixsEsu, aifo, datZmena, agenda, ais, agendaZadostId, izsrZadostId, regZadostId, adresaKod, dorucAdresaKod);
		}

		/// <summary>
		/// Uloží Aifo pro subjekt odpovídající <paramref name="ixsEsu"/> a <paramref name="agenda"/> do tabulky aifo_iseo
		/// </summary>
		/// <param name="ixsEsu">Číslo ESU na straně GINeReFormy</param>
		/// <param name="aifoIseo">Číslo předání v SZR ROB</param>
		/// <param name="ais">Číslo AIS</param>
		/// <param name="ovm">Identifikátor OVM</param>
		/// <param name="agenda">Číslo agendy</param>
		public void UlozAifoIseo(GString ixsEsu, GString aifoIseo, GString ovm, GInt32 ais, GString agenda, GString agendovaRole, GString uzivatel, GString duvodUcel, GString agendaZadostId, GString izsrZadostId, GString regZadostId)
		{
			m_oAppLogic.UlozAifoIseo(ixsEsu, aifoIseo, ovm, ais, agenda, agendovaRole, uzivatel, duvodUcel, agendaZadostId, izsrZadostId, regZadostId);
		}
		
		public void UlozAifoIsc(GString ixsEsu, GString aifoIsc, GString ovm, GInt32 ais, GString agenda, GString agendovaRole, GString uzivatel, GString duvodUcel, GString agendaZadostId, GString izsrZadostId, GString regZadostId)
		{
			m_oAppLogic.UlozAifoIsc(ixsEsu, aifoIsc, ovm, ais, agenda, agendovaRole, uzivatel, duvodUcel, agendaZadostId, izsrZadostId, regZadostId);
		}

		/// <summary>
		/// Provede odstranění žádosti na straně IZSR z fronty.
		/// </summary>
		/// <param name="ixsEsu">Číslo ESU na straně GINeReFormy</param>
		/// <param name="iszrZadostId">Číslo žádosti na straně IZSR</param>
		public void OdstranitZFronty(GString ixsEsu, GString iszrZadostId)
		{
			m_oAppLogic.OdstranitZFronty(ixsEsu, iszrZadostId);
		}
		
		/// <summary>
		/// Zjistí, zda je načten skipt
		/// </summary>
		/// <param name="scriptName">jméno skriptu</param>
		/// <returns>1 - načten, 0 - není načten, -1 - nastala chyba</returns>
		/// <remarks>RUIAN-2283 301 Test</remarks>
		public int JeNactenDBScript(GString scriptName)
		{
			return m_oAppLogic.JeNactenDBScript(scriptName);
		}

		/// <summary>
		/// Returns true only when ISZR processing is enabled, a default agenda is set, and that
		/// agenda is found among the ISZR agendas with ROB access not switched off. Every other
		/// case gives false, including the case where no row matches.
		/// </summary>
		public bool MaDefaultAgendaPristupDoRob()
		{
			bool bPovolisZpracovani = false;

			// Only gin_iszr_povole counts here. gin_iszr_povopr, which GetSzrInfo also accepts,
			// does not grant access.
			if ((this.UserProcess.Configuration.GetDatabaseParameter("gin_iszr_povole", 0) != 0) && (!this.UserProcess.SharedLogic.IszrDefaultAgenda.IsNullOrEmpty))
			{
				var agendy = this.UserProcess.SharedLogic.GetIszrAgendy(null, null, null);
				// The loop does not stop at a match, so if the same agenda appears more than once,
				// the last matching row decides.
				foreach (Telvovio.General.ApplicationInterface.GIszrDataset.IszrAgendyRow agenda in agendy.Rows)
				{
					if (this.UserProcess.SharedLogic.IszrDefaultAgenda == agenda.agenda)
					{
						// A missing or database-null s_prist_rob counts as allowed; only an
						// explicit 0 blocks. The null test comes first so IsNull is never read on
						// a null value.
						bPovolisZpracovani = ((agenda.s_prist_rob == null) || (agenda.s_prist_rob.IsNull) || (agenda.s_prist_rob != (short)0));
					}
				}
			}

			return bPovolisZpracovani;
		}

		/// <summary>
		/// Nejvissi revize modulu
		/// </summary>
		/// <param name="faze"></param>
		/// <returns></returns>
		public GString MaxRevizeModulu(GString faze)
		{
			return m_oAppLogic.MaxRevizeModulu(faze);
		}

		/// <summary>
		/// Builds a one-line status text. It stays empty unless gin_iszr_povole or gin_iszr_povopr
		/// is non-zero.
		/// </summary>
		public string GetSzrInfo()
		{
			string info = "";
			if ((this.UserProcess.Configuration.GetDatabaseParameter("gin_iszr_povole", 0) != 0) || (this.UserProcess.Configuration.GetDatabaseParameter("gin_iszr_povopr", 0) != 0))
			{
				info = "";
				// info is still empty at this point, so assigning and appending give the same
				// result.
				if (this.UserProcess.Configuration.PrizIszr)
					info += "SZR+";
				else
					info = "SZR";
				// This is reached only when gin_iszr_povopr is set, so access is shown as
				// view-only, for example "SZR[jen prohlížení]".
				if (this.UserProcess.Configuration.GetDatabaseParameter("gin_iszr_povole", 0) == 0)
				{
					info += "[jen prohlížení]";
				}

				if (this.UserProcess.Configuration.GetDatabaseParameter("gin_esu_lsezn", 0) != 0)
				{
					string lsezn = "GDPR";
					// "GDPR+" marks that the licence certificate for these two codes exists;
					// otherwise plain "GDPR" is shown.
					if (this.UserProcess.SharedLogic.LicencniCertifikatExists(new GString("1100"), new GString("319")))
						lsezn = lsezn + "+";

					info = info + " " + lsezn;
				}

				// Fixed marker text, included whenever the info is built.
				info += " egon20241127 ";

				// Agenda and role are always listed, even when blank. The reason is added only
				// when it is non-blank, and it is appended untrimmed. Example: "SZR+ GDPR
				// egon20241127 agenda: A, role: R, důvod: D".
				info = info + "agenda: " + this.UserProcess.SharedLogic.IszrDefaultAgenda.ToString().Trim() + ", ";
				info = info + "role: " + this.UserProcess.SharedLogic.IszrDefaultRole.ToString().Trim() + ", ";
				if (this.UserProcess.SharedLogic.IszrDefaultDuvodUcel.ToString().Trim() != "")
					info = info + "důvod: " + this.UserProcess.SharedLogic.IszrDefaultDuvodUcel;
				// ", AIB " is appended only when gin_aib_url is non-blank.
				if (this.UserProcess.Configuration.GetDatabaseParameter("gin_aib_url", "").Trim() != "")
					info = info + ", AIB ";

				string debugLogPath = this.UserProcess.Configuration.GetDatabaseParameter("gin_iszr_logws", "");
				// The log path is shown only in debug mode. Before it is shown, "@(faze)" is
				// replaced with ApplicationInfo.Faze and "@(ginis)" with Configuration.GinisPath.
				if (debugLogPath != "" && this.UserProcess.DebugMode)
				{
					debugLogPath = debugLogPath.Replace("@(faze)", this.UserProcess.ApplicationInfo.Faze.ToString());
					debugLogPath = debugLogPath.Replace("@(ginis)", this.UserProcess.Configuration.GinisPath);
					info = info + " log: " + debugLogPath;
				}
			}
			else
			{
				info = "";
			}
			return info;
		}

		public void AktualizaceEsuDleHromOvereni(GInt32 poradiHro, GString ixsEsu, GString aifo, GInt16 stavOver, GString iszrZadostId, GString frontaZadostId, GString status, GString ixsEsuHrom)
		{
			m_oAppLogic.AktualizaceEsuDleHromOvereni(poradiHro, ixsEsu, aifo, stavOver, iszrZadostId, frontaZadostId, status, ixsEsuHrom);
		}

		/// <summary>
		/// Vrátí seznam přihlášených subjektů k odběru zprávy o změně
		/// </summary>
		/// <param name="logovatGdpr">True pokud v ROB eviduje GDPR</param>
		/// <param name="ixp">Identifikátor uživatele pro GDPR logování</param>
		/// <param name="filters"></param>
		/// <returns></returns>
		public SeznamPrihlasenychZmenRobDataSet.SeznamPrihlasenychKeZmenamDataTable SeznamPrihlasenychKeZmenam(bool logovatGdpr, GString ixp, params GFilter<ColSzrvrob>[] filters)
		{
			return m_oAppLogic.SeznamPrihlasenychKeZmenam(logovatGdpr, ixp, filters);
		}

		/// <summary>
		/// return real count of present records in view.from abs_szrvrob
		/// </summary>
		public GInt32 PocetPrihlasenychKeZmenam(params GFilter<ColSzrvrob>[] filters)
		{
			return m_oAppLogic.PocetPrihlasenychKeZmenam(filters);
		}

		/// <summary>
		/// Pokud je založen doručovací subjekt, ve kterém je i AIFO a z ROB nepřišla výjimka "OBJ_NEEXISTUJE"
		/// </summary>
		/// <param name="aifo"></param>
		/// <returns></returns>
		public bool ExistujeDorucANeexistujeZalozeneEsuDoruc(GString aifo)
		{
			return m_oAppLogic.ExistujeDorucANeexistujeZalozeneEsuDoruc(aifo);
		}

		/// <summary>
		/// Aktualizuje ESU E dle shodné zprávy přijaté ze SZR
		/// </summary>
		/// <param name="aifo">Parametr zprávy</param>
		/// <param name="OdpovedInfo">Odpověď SZR s informací o tom, jaké změny se mají v ESU promítnout. Vrací příslušná ESU s chybami, které se nepodařilo aktualizovat, pro další zpracování.</param>
		/// <returns>ixsEsu:modulErr[;ixsEsu:modulErr]</returns>
		public GString[] AktualizujEsuDleAifo(GString aifo, OdpovedInfoType OdpovedInfo)
		{
			return m_oAppLogic.AktualizujEsuDleAifo(aifo, OdpovedInfo);
		}

		/// <param name="zneaktivnitOstatniDorucovaciPriNeexistenciVSzr">Pokud při neexistenci aifo 2. výjimka "Dodatečný identifikátor nenalezen", zneaktivnít ostatní doručovací záležitosti v ESU_E? Defaultní pouze v asynchronu tj <c>false</c></param>
		/// <param name="zalozDorucovaci">Pokud při neexistenci aifo 2. výjimka "Dodatečný identifikátor nenalezen", založit doručovací? Většinou je <c>true</c>, ale v asynchronu tak chceme pouze v případě, že žádný takový už neexistuje</param>
		public GString Aktualizuj1EsuDleAifo(GString ixsEsu, GString aifo, OdpovedInfoType odpovedInfo, bool zalozDorucovaci = false, bool zneaktivnitOstatniDorucovaciPriNeexistenciVSzr = false)
		{
			// Both flags default to false, so no delivery subject is created and other delivery
			// records stay active unless the caller asks otherwise.
			return m_oAppLogic.Aktualizuj1EsuDleAifo(ixsEsu, aifo, odpovedInfo, zalozDorucovaci, zneaktivnitOstatniDorucovaciPriNeexistenciVSzr);
		}

		/// <summary>
		/// Aktualizuje pole do zdrojové a cílové tabulky adresy
		/// </summary>
		public void AktualizujAdresuDoPolozek(SzrRuian.Interface.GSzrsadrDsDataSet.SeznamRow ds, ref GString obec, ref GString ulice, ref GString castObce, ref GString cisloOrientacni, ref GString cisloPopisne, ref GString psc)
		{
			m_oAppLogic.AktualizujAdresuDoPolozek(ds, ref obec, ref ulice, ref castObce, ref cisloOrientacni, ref cisloPopisne, ref psc);
		}

		/// <summary>
		/// Rozebere jednořádkový tvar adresy na tvar ARI adresy
		/// </summary>
		/// <param name="adresaTxt">Jednořádkový tvar adresy podle vzoru [ul.|_][ulice [č.o.]|_][č.p.][/č.or.]<br></br>[,|-|_][část obce[ č.o.]|_][č.p.][/č.or.]<br></br>[,|-|_][PSČ|_][obec[ č. o.]][[ stát]]</param>
		public bool RozeberJednoradkovyTvarAdresy(string adresaTxt, ref GString ulice, ref GString castObce, ref GString cor, ref GString cpop, ref GString obec, ref GString psc)
		{
			return m_oAppLogic.RozeberJednoradkovyTvarAdresy(adresaTxt, ref ulice, ref castObce, ref cor, ref cpop, ref obec, ref psc);
		}

		/// <summary> 
		/// Z místa světa, popis sloučený s narozením (formát z UI)
		/// </summary>
		public string GetMistoSvetCr(GString mistoSvet, GInt16 mistoNarozObec, GInt32 mistoNarozCr)
		{
			return m_oAppLogic.GetMistoSvetCr(mistoSvet, mistoNarozObec, mistoNarozCr);
		}

		/// <summary>
		/// Vrací seznam záznamů sledování změn v SZR
		/// </summary>
		/// <returns></returns>
		public GSzrsaktDataSet.SeznamDataTable SeznamSledovaniZmen(params GFilter<ColSzrsakt>[] filters)
		{
			return m_oAppLogic.SeznamSledovaniZmen(filters);
		}


		/// <summary>
		/// Vrátí počet přihlašovacích záznamů v abs_szrsakt pro agendu a AIS
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="ais"></param>
		/// <returns></returns>
		public GInt32 PocetRobPrihlasenychKeZmenam(GString agenda, GInt32 ais)
		{
			return m_oAppLogic.PocetRobPrihlasenychKeZmenam(agenda, ais);
		}

		/// <summary> 
		/// Nastaví aktivitu v SZRSAKT tak, aby záznam neodcházel přes ROB do SZR
		///  </summary>      
		/// <param name="typRegistr">kód registru, ve kterém je záležitost vedená</param>
		/// <param name="ovm">OVM záležitosti</param>
		/// <param name="ais">kód AIS záležitosti</param>
		/// <param name="agenda">číslo agendy</param>
		/// <param name="aktivita">Nová nastavovaná hodnota pro aktivitu případu</param>
		public void NastavAktivituSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, GInt16 aktivita)
		{
			m_oAppLogic.NastavAktivituSzrsakt(typRegistr, ovm, ais, agenda, aktivita);
		}

		#endregion metody třídy GEsuRobLogic


		/// <summary>
		/// Refreshes one ESU from ROB when it has an AIFO. Without an AIFO nothing is called:
		/// detEsu.IxsEsu is returned and probehlPokusOOvereni is left unchanged.
		/// </summary>
		public GString ZaktualizujEsuDleRob(
			GString duvod,
			GString role,
			GDetGinsesu detEsu,
			ref GBoolean probehlPokusOOvereni)
		{
			GString ixsEsu = detEsu.IxsEsu;

			//RUIAN-2538 11870
			try
			{
				// The null test must come before IsNullOrEmpty, which is read on the instance.
				if ((detEsu.Aifo != null) && !detEsu.Aifo.IsNullOrEmpty)
				{
					GVyberZRobLogic oVyberZeRobLogic = new GVyberZRobLogic(this.UserProcess);
					// This search must run first, because it fills OdpovedInfo, which the update
					// below reads. The update runs synchronously with both optional flags off.
					oVyberZeRobLogic.HledatDleAifo("", false, duvod, role, detEsu.IxsPrev, detEsu.Aifo);

					//když selže => error, co neproběhlo
					//RUIAN-2538 11870
					//11870 aktualizovat vždy synchronně, 526 budou pouze daný agendový subjekt aktualizovat v agendě
					ixsEsu = Aktualizuj1EsuDleAifo(
						detEsu.IxsEsu,
						detEsu.Aifo,
						oVyberZeRobLogic.OdpovedInfo, 
						false, false);

					// The flag is set only after both the search and the update succeed; on an
					// exception it keeps its incoming value. A GException from either step is
					// rethrown as a new GException that carries only the ESU number and the
					// original message. At that point ixsEsu still holds detEsu.IxsEsu. Other
					// exception types pass through unchanged.
					probehlPokusOOvereni = true;
				}
			}
			catch (GException e)
			{
				//Akce se nezdařila pro záležitost č. &amp;1:&amp;:Chyba: &amp;2
				throw new GException(23400101, 23420040, ixsEsu, e.Message);
			}
			return ixsEsu;
		}
	}

}
