/*
 * Server contract for subject records, grouped into regions for details, single values, existence
 * checks, searches, lists, permissions, edits, code lists and external registers. Many methods
 * take the subject key ixsEsu as a GString. Detail reads hand back dozens of values through ref or
 * out parameters. List methods take GFilter arrays over ColGinsesu or ColGintore and return typed
 * DataSets, and searches return a GString with further results in out or ref parameters.
 */
using System;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Interface.v3xsd;
using Telvovio.Support.DataMessage;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Aplikační logika serveru pro subjekt ESU (GINSESU): detail, hledání, seznamy, kontroly, protokol ověření.
	/// </summary>
	public interface IGDetGinsesu
	{
		#region detail
		/// <summary>
		/// Every value comes back through ref, so the caller must initialise each argument before
		/// the call, and an implementation may leave any of them unchanged.
		/// </summary>
		void ReadGinsesuDetail(GString ixsEsu, ref GString idEsu, ref GInt16 typEsu, ref GString nazev, ref GString zkratka, ref GString poznamka,
			ref GInt16 stupenVerifikace, ref GInt16 stat, ref GString psc, ref GString obec, ref GString castObce, ref GString ulice,
			ref GString cisloOrientacni, ref GString cisloPopisne, ref GString kodUirAdr, ref GString poBox, ref GString telefon, ref GString eMail,
			ref GString fax, ref GString obchodniJmeno, ref GInt16 typOrganizace, ref GString ico, ref GString dic, ref GString rodneCislo,
			ref GString jmeno, ref GString prijmeni, ref GString titulPred, ref GString titulZa, ref GString st0, ref GString st1, ref GString st2,
			ref GString st3, ref GString st4, ref GString st5, ref GString st6, ref GString st7, ref GInt16 urPri, ref GString esuTxt,
			ref GInt16 prizDph, ref GInt16 neaktObaInt, ref GString url, ref GDate datNar, ref GDecimal bio, ref GInt32 kodO, ref GInt32 pco,
			ref GString ixsOso, ref GInt16 aktivita, ref GDateTime datZmena, ref GString zmenuProv, ref GString typUpadkuTxt, ref GString urlUpadku,
			ref GString ixsNad, ref GInt16 statSp, ref GString gpsSirka, ref GString gpsDelka, ref GInt16 prizUmrti, ref GDate datUmrti, ref GString oc,
			ref GInt16 pohlavi, ref GInt16 rodStav, ref GInt16 typAdr, ref GString rodPrijmeni, ref GString mistoNar, ref GString prezdivka,
			ref GString ixsEsuZam, ref GString idDs, ref GString idGex, ref GDateTime datAktDs, ref GString ixsEko, ref GInt16 prizInt,
			ref GString euId, ref GString lei, ref GString eori, ref GString seedId, ref GString idEu, ref GString skEdeskId, ref GString rodneJmeno);

		/// <summary>
		/// Unlike WriteGinsesuDetail61, it has no ixsEsu or licAdr parameter. It takes aifo, iszr
		/// and mi values, and ends with ixp and duvodUcel as plain strings.
		/// </summary>
		GString WriteGinsesuDetail61AifoNew(GString idEsu, GInt16 typEsu, GString nazev, GString zkratka, GString poznamka, GInt16 stupenVerifikace,
			GInt16 stat, GString psc, GString obec, GString castObce, GString ulice, GString cisloOrientacni, GString cisloPopisne, GString kodUirAdr,
			GString poBox, GString telefon, GString eMail, GString fax, GString obchodniJmeno, GInt16 typOrganizace, GString ico, GString dic,
			GString rodneCislo, GString jmeno, GString prijmeni, GString titulPred, GString titulZa, GString st0, GString st1, GString st2, GString st3,
			GString st4, GString st5, GString st6, GString st7, GInt16 urPri, GString esuTxt, GInt16 prizDph, GInt16 neaktObaInt, GString url,
			GDate datNar, GDecimal bio, GInt32 kodO, GInt32 pco, GString ixsOso, GInt16 statSp, GString gpsSirka, GString gpsDelka, GInt16 prizUmrti,
			GDate datUmrti, GString oc, GInt16 pohlavi, GInt16 rodStav, GInt16 typAdr, GString rodPrijmeni, GString mistoNar, GString prezdivka,
			GString ixsEsuZam, GString idDs, GDateTime datAktDs, GString idGex, GString partnerUct, GString aifo, GString iszrAgenda, GInt32 ais,
			GString agendaZadostId, GString iszrZadostId, GString regOdpovedId, GString kodUirAdrDoruc, GString miJmeno, GString miPrijmeni,
			GString euId, GString lei, GString eori, GString seedId, GString idEu, GString skEdeskId, GString rodneJmeno, GString aifoIseo,
			GString aifoIsc, string ixp, string duvodUcel);

		/// <summary>
		/// Among the write methods here, only this one has ref parameters. datRozhraniNaZhlazeno
		/// and idEsazko go in and may come back changed, so callers must read them after the call.
		/// </summary>
		GString WriteGinsesuDetail61(GString idEsu, string licAdr, GString poznamka, GString zkratka, GString nazev, GString obchodniJmeno,
			GInt16 typEsu, GInt16 stupenVerifikace, GString ixsNad, GInt16 stat, GString psc, GString obec, GString castObce, GString ulice,
			GString cisloOrientacni, GString cisloPopisne, GString ico, GString dic, GString telefon, GString eMail, GString fax, GString ixsSu,
			GInt16 oko, GInt16 eca, GInt16 automatVo, GInt16 typAdrZapisu, GInt16 typOrganizace, GString ixsRef, GString rodneCislo, GString ixsPrev,
			GString jmeno, GString prijmeni, GString titulPred, GString titulZa, GString poBox, GString st0, GString st1, GString st2, GString st3,
			GString st4, GString st5, GString st6, GString st7, GString ixsEsu, GInt16 urPri, GDateTime datZmena, GString kodUirAdr, GString ixsOso,
			GInt16 prizDph, GInt16 prizVp, GInt16 prizInt, GInt16 neaktObaInt, GInt16 aktualizovat, GString url, GDate datNar, GDecimal bio,
			GInt32 kodO, GInt32 pco, GInt16 statSp, GString gpsSirka, GString gpsDelka, GInt16 prizUmrti, GDate datUmrti, GString oc,
			GInt16 pohlavi, GInt16 rodStav, GInt16 typAdr, GString rodPrijmeni, GString mistoNar, GString prezdivka, GString ixsEsuZam, GString idDs,
			GDateTime datAktDs, GString idGex, GString partnerUct, ref GDateTime datRozhraniNaZhlazeno, ref GString idEsazko, string ixp,
			string duvodUcel, string idEu, string urlAutority);

		/// <summary>
		/// Uses out instead of ref, so callers need not initialise the eleven values, and the
		/// implementation must assign every one.
		/// </summary>
		void ReadEsuRcIcoEsuTxt(GString ixsEsu, out GString nazev, out GInt16 urPri, out GString rc, out GString ico, out GString oc, out GString dic,
			out GString esuTxt, out GInt16 aktivita, out GString ixsEko, out GString ixsPrev, out GInt16 stat);
		void ReadMatricniIdentita(GString ixsEsu, out GString miJmeno, out GString miPrijmeni);
		/// <summary>
		/// Reads through ref the same four values that WriteEkovbicDetail takes by value, so the
		/// outputs of one call can be fed to the other.
		/// </summary>
		void ReadEkovbicDetail(GString ixsEsu, ref GString bic, ref GString bicPoznamka, ref GInt16 bicAktivita, ref GInt16 bicTypBan);
		void WriteEkovbicDetail(GString ixsEsu, GString bic, GString bicPoznamka, GInt16 bicAktivita, GInt16 bicTypBan);
		/// <summary>
		/// Two overloads: this one takes an existing ixsEsu, and the next takes no subject key but
		/// identifying and contact values. Both report a message through out chyba.
		/// </summary>
		GString WriteGinsesuDleAres(GString ixsEsu, GString overovaneIco, out string chyba);
		GString WriteGinsesuDleAres(GString overovaneIco, GString ixp, GString duvodUcel, GString jmeno, GString prijmeni, GString idDs, GString mail,
			GString telefon, GString zkratka, GString poznamka, out string chyba);
		#endregion

		#region jednotlivé údaje
		GString GetEsuTxt(GString ixsEsu);
		GString GetIco(GString ixsEsu);
		GString GetRc(GString ixsEsu);
		GInt16 GetStat(GString ixsEsu);
		GInt16 GetAktivita(GString ixsEsu);
		GString GetIxsEko(GString ixsEsu);
		GString GetIxsPrev(GString ixsEsu);
		GString IxsPrevSubjektu(GString ixsEsu);
		GString GetPartnerUct(GString ixsEsu);
		GString GetIdExt(GString ixsEsu);
		GString GetIdDs(GString ixsEsu);
		GString GetIdGex(GString ixsEsu);
		GDate GetDatNar(GString ixsEsu);
		GInt16 GetTypEsu(GString ixsEsu);
		GDateTime GetSzrDatAktIco(GString ico);
		GDateTime GetSzrDatAktIco(GString ico, GString ixsEsu);
		/// <summary>
		/// Returns a bool and hands back four values through out, which the implementation must
		/// assign even when it returns false.
		/// </summary>
		bool GetPidTypDokAgenda(GString ixp, out GString ixsTyp, out GString typDokumentu, out GInt16 typAg, out GString aktZnacka);
		#endregion

		#region kontroly existence
		bool ExistEsu(GString ixsEsu);
		bool ExistZo(GString ixsEsu, GString licZast, GInt16 porZast);
		/// <summary>
		/// Three overloads: ico alone, ico with urPri, or ico with ixsEko and a dleUrPri flag.
		/// </summary>
		bool ExistIco(GString ico);
		bool ExistIco(GString ico, GInt16 urPri);
		bool ExistIco(GString ico, GString ixsEko, bool dleUrPri);
		/// <summary>
		/// The next overload adds a stat as a plain int, unlike the GInt16 stat used elsewhere in
		/// this interface.
		/// </summary>
		bool ExistStejneIcoNaJinemEsu(GString ico, GString ixsAktEsu, GString ixsEko, bool dleUrPri, bool dleUrPriProVyber);
		bool ExistStejneIcoNaJinemEsu(GString ico, GString ixsAktEsu, GString ixsEko, int stat, bool dleUrPri, bool dleUrPriProVyber);
		bool ExistPAMStejneRcNaJinemEsu(GString rc, GString ixsAktEsu);
		bool ExistPAMStejneOcNaJinemEsu(GString oc, GString ixsAktEsu);
		/// <summary>
		/// Returns a GString rather than a bool, and takes a typAkce value alongside oc and rc.
		/// </summary>
		GString ExistPAMStejneOcRcNaJinemEsu(GString typAkce, GString oc, GString rc, GString ixsAktEsu);
		bool ExistDicSJinymIco(GString ico, GString dic);
		bool IsEsuGroupMember(GString ixsEsu, GString ixsRzd);
		#endregion

		#region hledání
		/// <summary>
		/// Each NajdiEsu method returns a GString and passes esuTxt back through out, with two
		/// exceptions. NajdiEsuDleTelefonu has a ref esuTxt that the caller must initialise.
		/// NajdiEsuDleIcoDicBU reports out pocetSubjektu instead of esuTxt.
		/// </summary>
		GString NajdiEsuDleMailu(GString mail, out GString esuTxt, bool urPriProPod);
		GString NajdiEsuDleRC(GString rc, GString ixsSkup, out GString esuTxt);
		GString NajdiEsuDleICO(GString ico, GString ixsSkup, out GString esuTxt);
		GString NajdiEsuDleIcoDic(GString ico, GString dic, GString nazev, GString buCi, GString skCi, bool overeneSzr, out int kodNalezen, out GString esuTxt);
		GString NajdiEsuDleIcoDicBU(GString ico, GString dic, GString buCi, GString skCi, bool aktivita, out GInt16 pocetSubjektu);
		/// <summary>
		/// Generic form: the caller chooses the column name and a GDbType value, plus ixsSkup as in
		/// the RC and ICO searches.
		/// </summary>
		GString NajdiEsuDle(GString column, GDbType value, GString ixsSkup, out GString esuTxt);
		GString NajdiEsuDleIdDs(GString idDs, out GString esuTxt);
		/// <summary>
		/// Overload that adds idVnitrAdr and jeGex, with a second out flag, nalezenaIZO.
		/// </summary>
		GString NajdiEsuDleIdDs(GString idDs, GString idVnitrAdr, bool jeGex, out GString esuTxt, out bool nalezenaIZO);
		GString NajdiEsuDleIdGex(GString idGex, out GString esuTxt);
		GString NajdiEsuDleTelefonu(GString tel, ref GString esuTxt);
		GString NajdiDorucAdresuEsu(GString ixsEsu);
		GString NajdiDorucAdresuEsu(GString ixsEsu, out GInt32 pocet);
		/// <summary>
		/// Takes tDbOwnerInfo from the Ids2 v3xsd types and returns an array of GString, so several
		/// matches can come back.
		/// </summary>
		GString[] GetEsuDleDSInfo(tDbOwnerInfo dsInfo);
		/// <summary>
		/// lic, porZast and zastTxt are ref: the caller's values go in, and the implementation may
		/// overwrite them.
		/// </summary>
		GString NajdiZoDleMailu(GString mail, ref GString lic, ref GInt16 porZast, ref GString zastTxt, bool urPriProPod);
		GString NajdiZoDleTelefonu(GString tel, ref GString lic, ref GInt16 porZast, ref GString zastTxt);
		/// <summary>
		/// Unlike the other Zo searches, it returns a bool and gives porZast and licZast through
		/// out.
		/// </summary>
		bool NajdiZoDlePrijmeni(GString ixsEsu, GString prijmeni, GString jmeno, out GInt16 porZast, out GString licZast);
		GString NajdiZoDleIdVnitrAdr(GString ixsEsu, GString idVnitrAdr, ref GString lic, ref GInt16 porZast, ref GString zastTxt);
		#endregion

		#region seznamy a počty
		/// <summary>
		/// This overload takes only filters. The second adds GDPR logging with ixp and duvodUcel,
		/// and a favourites mode with FavouriteCriteria.
		/// </summary>
		SeznamExternichSubjektuDataSet SeznamExternichSubjektu(GFilter<ColGinsesu>[] filters);
		SeznamExternichSubjektuDataSet SeznamExternichSubjektu(bool logovatGdpr, GString ixp, string duvodUcel, bool favourites, FavouriteCriteria criteria, GFilter<ColGinsesu>[] filters);
		/// <summary>
		/// Count counterparts of the list methods, taking the same filter arrays.
		/// </summary>
		int PocetExternichSubjektuVSeznamu(GFilter<ColGinsesu>[] filters);
		int PocetOblibenychExternichSubjektuVSeznamu(FavouriteCriteria criteria, GFilter<ColGinsesu>[] filters);
		bool SetAsFavourite(FavouriteCriteria criteria, GString ixsEsu);
		void ClearFavourite(FavouriteCriteria criteria, GString ixsEsu);
		SeznamAdresExternichSubjektuDataSet SeznamAdresExternichSubjektu(GString ixsEsu, GString ixp);
		SeznamMozAdrExtSubjektuDataSet SeznamMozAdrExtSubjektu(GString ixsEsu, GString nazev, GString ico, GString idDs);
		SeznamNapojExtSubjektuDataSet SeznamNapojExtSubjektu(GString ixsEsu);
		SeznamHistorieExtSubjektuDataSet SeznamHistorieExtSubjektu(GString ixsEsu);
		SeznamSubjektuGinsteoDataSet SeznamSubjektuGinsteo(string klic);
		/// <summary>
		/// These three counts return GInt32 rather than the plain int of
		/// PocetExternichSubjektuVSeznamu.
		/// </summary>
		GInt32 PocetAdres(GString ixsEsu);
		GInt32 PocetIntddav(GString ixsEsu);
		GInt32 PocetGinsexu(GString ixsEsu);
		#endregion

		#region oprávnění
		bool LzeOpravitSubjekt(GString ixsEsu);
		bool LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(GString ixsEsu);
		bool LzePridatAdresu(GString ixsEsu);
		/// <summary>
		/// Returns an int and five out values, two ints and three strings, all of which an
		/// implementation must assign.
		/// </summary>
		int PristupKDetailuEsu(GString ixsEsu, GString ixp, out int esuEdit, out int zoEdit, out string seznamUdajuCte, out string seznamUdajuEdi, out string duvodNezobrazeni);
		string UrovenPristupuUzivateleProCteniSubjektu();
		string UrovenPristupuUzivatele2();
		GInt16 GetUrovenPristupuUzivateleNejmensi();
		#endregion

		#region úpravy uloženého subjektu
		/// <summary>
		/// Like the method of the same name in IGDetGindesu, it takes eight address lines, st0 to
		/// st7. Here they come with ixp and duvodUcel instead of licZast and porZast.
		/// </summary>
		void OpravObalkovouAdresu(GString ixsEsu, GString ixp, GString duvodUcel, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7);
		/// <summary>
		/// EditaceAktivity, EditaceVazbyAdresy, Napojeni and Odpojeni each take a GDateTime
		/// datZmena and return a GDateTime.
		/// </summary>
		GDateTime EditaceAktivity(GString ixsEsu, GInt16 aktivita, GDateTime datZmena, GString ixp, GString duvodUcel);
		GDateTime EditaceVazbyAdresy(GString ixsEsu, GString ixsNad, bool vytvorit, GDateTime datZmena);
		/// <summary>
		/// akce, kopirovatZo and kontrolaStupenVer are GInt16 values rather than booleans.
		/// </summary>
		GDateTime Napojeni(GString ixsEsu, GString ixsEsuCil, GString ixsEkoCil, GInt16 akce, GInt16 kopirovatZo, GInt16 kontrolaStupenVer, GDateTime datZmena);
		GString GetEsuProNapojeni(GString ixsEsu, GString paramString, GInt16 mod);
		GDateTime Odpojeni(GString ixsEsu, GInt16 akce, GString ixp, GString duvodUcel, GDateTime datZmena);
		void OpravMail(GString ixsEsu, GString mail);
		#endregion

		#region číselníky
		/// <summary>
		/// GetTypEsuDleTypuOrg and GetTypOrgMinDleTypEsu convert between typEsu and typOrg.
		/// GetKodPrFormyFormaDleTypuOrg and GetTypOrgDleKodPrFormy convert between typOrg and a
		/// GString; the latter also takes the previous typOrg.
		/// </summary>
		GInt16 GetTypEsuDleTypuOrg(GInt16 typOrg);
		GString GetTypEsuTxt(GInt16 typEsu);
		GString GetKodPrFormyFormaDleTypuOrg(GInt16 typOrg);
		GInt16 GetTypOrgDleKodPrFormy(GString prForma, GInt16 puvTypOrg);
		GInt16 GetTypOrgMinDleTypEsu(GInt16 typEsu);
		GString ISDSGetTypEsuVIsds(GInt16 typOrg);
		GInt16 ISDSGetTypOrgDleIsds(GString typIsds);
		GInt16 GetStatDleSisAA(GString statSisAA);
		GString GetUrPriTxt(GInt16 urPri);
		/// <summary>
		/// Returns a bool and passes prForma back as a plain out string.
		/// </summary>
		bool GetAresPrForma(GString overovaneIco, out string prForma);
		#endregion

		#region insolvence, BIC, RÚIAN, tooltipy
		/// <summary>
		/// Three lookups returning a GString: by ico, by rc, or by name and address values together
		/// with ico, rc and datNar.
		/// </summary>
		GString GetStavInsolvenceDleIco(GString ico);
		GString GetStavInsolvenceDleRc(GString rc);
		GString GetStavInsolvenceDleNazvuAAdresy(GString ico, GString rc, GString nazev, GString mesto, GString ulice, GString cpop, GDate datNar);
		/// <summary>
		/// Overloaded with an extra GInt16 stat. The message comes back through out errTxt, and the
		/// result is a plain Int32.
		/// </summary>
		Int32 BucTestBic(GString ixsEsu, GInt16 typBan, GString bic, out string errTxt);
		Int32 BucTestBic(GString ixsEsu, GInt16 typBan, GString bic, GInt16 stat, out string errTxt);
		/// <summary>
		/// OverEsuVRuian works on one ixsEsu with a mode, while OverVsechnyEsuVRuian takes only
		/// urPri. Both return GInt32.
		/// </summary>
		GInt32 OverEsuVRuian(GString ixsEsu, GInt16 mod);
		GInt32 OverVsechnyEsuVRuian(GInt16 urPri);
		string GetTooltipZmenenyEsu(GString ixsEsu);
		string TooltipZmenenyEsu(GString ixsEsu);
		#endregion

		#region ověření v externích registrech
		/// <summary>
		/// These five ExtReg methods address their data by the pair logPorCislo and idReg. Four
		/// also take polozka, while ExtRegSmazTmpTab takes just the pair.
		/// </summary>
		Boolean ExtRegZapisVysledekOvereni(GInt32 logPorCislo, GInt16 idReg, GString polozka, GString polozkaTxt, GString hodnota, GInt16 typHodnoty, GInt16 rozdil);
		Boolean ExtRegSmazTmpTab(GInt32 logPorCislo, GInt16 idReg);
		GString ExtRegNactiHodnotuPolozky(GInt32 logPorCislo, GInt16 idReg, GString polozka);
		GString ExtRegNactiHodnotuPolozkyReg(GInt32 logPorCislo, GInt16 idReg, GString polozka);
		/// <summary>
		/// Returns a bool and gives the value through out hodnota, which must be assigned even when
		/// the result is false.
		/// </summary>
		Boolean ExtRegNactiPriznakPrevzit(GInt32 logPorCislo, GInt16 idReg, GString polozka, out GString hodnota);
		ExtRegOverSeznamDataSet ExtRegOverSeznam(GFilter<ColGintore>[] filters);
		/// <summary>
		/// Hands back two DataTables, two counts, ixsEsu and a status message through out. Its only
		/// inputs are ownerInfo and userIsdsTypeSelection.
		/// </summary>
		bool ExtRegOvereniFindDatabox2(tDbOwnerInfoExt2 ownerInfo, out DataTable dsNalezeneDS, out int pocetNalezenych, out int pocetVcetneNeakt,
			out string ixsEsu, out DataTable dsPolozekKPorovnani, out string reqStatusMsg, string userIsdsTypeSelection);
		GIsdsOwnersDataSet.OwnersTableDataTable IsdsGetOwnerFindDatabox2(GString idDs);
		/// <summary>
		/// Takes both owner array forms, tDbOwnersArray and tDbOwnersArray2, plus a vsechny flag.
		/// It returns the same table type as IsdsGetOwnerFindDatabox2.
		/// </summary>
		GIsdsOwnersDataSet.OwnersTableDataTable ISDSGetTable2(tDbOwnersArray owners, tDbOwnersArray2 ownersV3, bool vsechny);
		#endregion
	}
}
