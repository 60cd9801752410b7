using System;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Interface;



namespace Telvovio.Esu.Client
{
	/// <summary>
	/// Zapouzdření třídy <c>GEsuRosLogic</c> pro použití v klientech.
	/// </summary>
	public class GEsuRos : GAppLogicClient
	{
		/// <summary>
		/// Proxy to the application-logic object from the user process. Most public methods just
		/// forward to it; only the null guards and NactiSeznamUdaju add their own logic.
		/// </summary>
		private IGEsuRos m_oAppLogic;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public GEsuRos(GUserProcess userProcess)
			: base(userProcess)
		{
			// Created once per wrapper instance, so every call made through one GEsuRos goes to
			// the same proxy object.
			m_oAppLogic = (IGEsuRos)this.UserProcess.CreateObject(typeof(IGEsuRos));
		}

		#region metody třídy GEsuRosLogic
				/// <summary>
		/// Vráti id žádosti na straně agendového systému podle zadaných parametrů o ESU ROS
		/// </summary>
		/// <param name="ixsEsu">ixsEsu</param>
		public GString GetAgendaZadostId(GString ixsEsu)
		{
			return m_oAppLogic.GetAgendaZadostId(ixsEsu);
		}
		
		/// <summary>
		/// Vraci datum a cas z SQL serveru
		/// </summary>
		public GDateTime GetDatAkt()
		{
			return m_oAppLogic.GetDatAkt();
		}

		public int RadekSrzsoagDleKodOvm(GRosDataSet ds, string kodOvm)
		{
			return m_oAppLogic.RadekSrzsoagDleKodOvm(ds, kodOvm);
		}
		/// <summary>
		/// Je v SZR nějaký aktivní subjekt (SEZNAM.ICO=<paramref name="ico"/>
		/// a SEZNAM.STAV=S_AKTIVNI)
		/// </summary>
		/// <param name="ico">IČOS v SZR</param>
		/// <param name="jmeno">hledané FOSA.JMENO</param>
		/// <param name="prijmeni">hledané FOSA.PRIJMENI</param>
		/// <returns>SZR.SZRSRSA.SZROSOA, nebo -1 pokud nevyfiltrovalo dle jména a příjmení</returns>
		public GInt32 ExistujeSzrsosaASzrsrobAktivni(GInt32 ico, GString jmeno, GString prijmeni)
		{
			// A null IČO, first name or surname returns -1 without calling the logic layer. This
			// is the same value the summary gives when nothing matches by name and surname.
			if (ico.IsNull) return -1;
			if (jmeno.IsNull) return -1;
			if (prijmeni.IsNull) return -1;
			return m_oAppLogic.ExistujeSzrsosaASzrsrobAktivni(ico, jmeno, prijmeni);
		}

		/// <summary>
		/// Vrací ePrFor, pokud v SZRSOSO existuje subjekt s daným IČOS s aktuálním záznamem, jehož typ organizace (1. znak kódu formy) odpovídá <paramref name="typOrg"/>
		/// </summary>
		/// <param name="ico">IČOS</param>
		/// <param name="typOrg">typ organizace</param>
		public GInt32 ExistujeSzrsosoSTypemOrganizace(GInt32 ico, GInt16 typOrg)
		{
			// A null typOrg or ico returns -1 without a remote call, so callers cannot tell "not
			// found" from "not asked".
			if (typOrg.IsNull) return -1;
			if (ico.IsNull) return -1;
			return m_oAppLogic.ExistujeSzrsosoSTypemOrganizace(ico, typOrg);
		}

		/// <summary>
		/// Vratí 1. znak kódu formy z typu organizace
		/// </summary>
		public GInt16 GetKodPrFormyDleTypOrg(GInt16 typOrg)
		{
			// A null input gives -1 rather than a null GInt16.
			if (typOrg.IsNull) return -1;
			return m_oAppLogic.GetKodPrFormyDleTypOrg(typOrg);
		}

		/// <summary>
		/// Vratí typ organizace dle 1. znaku kódu právní formy
		/// </summary>
		public GInt16 GetTypOrgDleKodPrFormy(GInt16 prForma)
		{
			if (prForma.IsNull) return -1;
			return m_oAppLogic.GetTypOrgDleKodPrFormy(prForma);
		}

		/// <summary>
		/// Uloží informaci o navazanych žádostech na strane agendy
		/// </summary>
		/// <param name="ixsEsu"></param>
		/// <param name="ico"></param>
		/// <param name="agenda"></param>
		/// <param name="ais"></param>
		/// <param name="agendaZadostId"></param>
		/// <param name="izsrZadostId"></param>
		/// <param name="regZadostId"></param>
		public void UlozAgendaZadostId(GString ixsEsu, GString ico, GString agenda, GInt32 ais, GString agendaZadostId, GString izsrZadostId, GString regZadostId)
		{
			m_oAppLogic.UlozAgendaZadostId(ixsEsu, ico, agenda, ais, agendaZadostId, izsrZadostId, regZadostId);
		}
		

		/// <summary>
		/// Aktualizuje esu_e o vsech zaznamech odp. ico
		/// </summary>
		/// <param name="ico">ICO</param>
		/// <param name="odpovedInfo">Odpoved</param>
		/// <returns>ixsEsu:modulErr[;ixsEsu:modulErr]</returns>
		public GString[] AktualizujEsuDleIco(GString ico, OdpovedInfoType odpovedInfo)
		{
			return m_oAppLogic.AktualizujEsuDleIco(ico, odpovedInfo);
		}

		/// <summary>
		/// Vrátí text odpovídající typu <c>GIE_DATSCHR.TYP_DAT_SCHR</c>
		/// </summary>
		public GString GetTypDatSchrTxt(GInt16 typDatSchr)
		{
			return m_oAppLogic.GetTypDatSchrTxt(typDatSchr);
		}

		/// <summary>
		/// Aktualizuje záležitost dle ověření v HRO
		/// </summary>
		/// <param name="poradiHro">číslo v pořadí HRO</param>
		/// <param name="ixsEsu">Číslo GIN-ESU záležitosti</param>
		/// <param name="ico">IČO subjektu</param>
		/// <param name="stavOver">stav ověření HRO</param>
		/// <param name="odpovedInfo"></param>
		/// <param name="status">Status ověření HRO</param>
		/// <param name="agendaNoveho">Agenda evidence kterou převezme záležitost</param>
		/// <param name="ixsEsuHrom">ixsEsuHromovaci</param>
		public void AktualizaceEsuDleHromOvereni(GInt32 poradiHro, GString ixsEsu, GString ico, GInt16 stavOver, OdpovedInfoType odpovedInfo, GString status, GString agendaNoveho, GString ixsEsuHrom)
		{
			m_oAppLogic.AktualizaceEsuDleHromOvereni(poradiHro, ixsEsu, ico, stavOver, odpovedInfo, status, agendaNoveho, ixsEsuHrom);
		}


		/// <summary>
		/// agendaNoveho defaults to null and is passed through unchanged.
		/// </summary>
		public GString Aktualizuj1EsuDleIco(GString ixsEsu, GString ico, OdpovedInfoType odpovedInfo, GString agendaNoveho = null)
		{
			return m_oAppLogic.Aktualizuj1EsuDleIco(ixsEsu, ico, odpovedInfo, agendaNoveho);
		}

		/// <summary>
		/// Looks up the subject in ROS by IČO and updates this one matter from the answer. Returns
		/// the matter number from the update, or detEsu.IxsEsu unchanged when there is no IČO.
		/// probehlPokusOOvereni is only ever set to true here, never back to false.
		/// </summary>
		public GString ZaktualizujEsuDleRos(
			GString duvod,
			GString role,
			GDetGinsesu detEsu,
			ref GBoolean probehlPokusOOvereni)
		{
			// Read before the try so the wrapped error can name the matter even when the search
			// itself throws.
			GString ixsEsu = detEsu.IxsEsu;

			// Only GException is caught and rethrown with the matter number; other exception types
			// pass through unchanged.
			try
			{ //11870 RUIAN-525.2.0 <<
				// Without an IČO nothing is searched or updated, and probehlPokusOOvereni keeps
				// the caller's value.
				if ((detEsu.Ico != null) && !detEsu.Ico.IsNullOrEmpty)
				{
					GVyberZRosLogic oVyberZeRosLogic = new GVyberZRosLogic(this.UserProcess);
					// The search must finish first, because its OdpovedInfo is the input to the
					// update below.
					oVyberZeRosLogic.Hledat("", false, duvod, role, detEsu.Ico, detEsu.IxsPrev, detEsu.Nazev);

					//když selže => error, co neproběhlo
					//RUIAN-2538 11870
					ixsEsu = Aktualizuj1EsuDleIco(detEsu.IxsEsu, detEsu.Ico, oVyberZeRosLogic.OdpovedInfo);
					// Set only after the update returns, so a failed search or update leaves the
					// flag as the caller passed it.
					probehlPokusOOvereni = true;
				}
			}
			catch (GException e)
			{
				//Akce se nezdařila pro záležitost č. &amp;1:&amp;:Chyba: &amp;2
				throw new GException(23400102, 23420040, ixsEsu, e.Message);
			} //<<
			return ixsEsu;
		}

		/// <summary>
		/// Vytvoření ESU ROS podle zadaného IČO
		/// </summary>
		/// <param name="ico"></param>
		/// <param name="odpovedInfo">Odpoved</param>
		/// <param name="agenda">Číslo agendy</param>
		/// <param name="typEsu">Typ ESU</param>
		public void ZalozitEsuDleIco(
			GString ico,
			OdpovedInfoType odpovedInfo,
			GString agenda,
			GInt16 typEsu)
		{
			m_oAppLogic.ZalozitEsuDleIco(ico, odpovedInfo, agenda, typEsu);
		}

		/// <summary>
		/// Vrátí řetězec se seznamem udajů pro aktualizaci dle role
		/// </summary>
		/// <param name="role"></param>
		/// <returns></returns>
		public GString GetSeznamUdajuDleRole(GString role)
		{
			return m_oAppLogic.GetSeznamUdajuDleRole(role);
		}

		/// <summary>
		/// Vrátí řetězec se seznamem udajů pro aktualizaci dle agendy
		/// </summary>
		/// <param name="agenda"></param>
		/// <returns></returns>
		public GString GetSeznamUdajuDleAgendy(GString agenda)
		{
			return m_oAppLogic.GetSeznamUdajuDleAgendy(agenda);
		}
		/// <summary>
		/// Určí, jaký seznam údajů bude možné aktualizovat. Rozhodnutí se provádí na základě role a agendy.
		/// </summary>
		public void NactiSeznamUdaju(string agenda, string role, out string seznamUdaju)
		{
			string sMinSeznamUdaju = "";

			string sSeznamUdaju = "";

			// Fallback order for the minimum list: role, then agenda, then the database parameter
			// gin_iszr_rosud. An empty or whitespace-only result moves on to the next source.
			if (role != null && role != "")
			{
				sMinSeznamUdaju = GetSeznamUdajuDleRole(role);
			}

			if (sMinSeznamUdaju.Trim() == "")
			{
				sMinSeznamUdaju = GetSeznamUdajuDleAgendy(agenda);
			}

			if (sMinSeznamUdaju.Trim() == "")
			{
				sMinSeznamUdaju = this.UserProcess.Configuration.GetDatabaseParameter("gin_iszr_rosud", "").ToString().Trim();
				//KV gin_iszr_rosud V6.8
			}

			// The agenda list is read again whichever source supplied the minimum;
			// UpravSeznamUdaju combines the two.
			sSeznamUdaju = GetSeznamUdajuDleAgendy(agenda);

			seznamUdaju = IGRosCommonFce.UpravSeznamUdaju(sSeznamUdaju, sMinSeznamUdaju);

		}

		#endregion metody třídy GEsuRosLogic
	}

}
