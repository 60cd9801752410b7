/*
 * Declares the logic that links ESU subjects to ROB through AIFO values, scoped by agenda and, in
 * most calls, by OVM and AIS. It covers reading and storing AIFO, including the ISEO and ISC
 * variants, and deactivating links. It also updates subjects from an SZR reply, stores bulk
 * verification results, manages subscriptions to ROB changes and parses addresses.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRuian.Interface;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Vazby subjektů ESU na ROB (aplikační logika GEsuRobLogic)
	/// </summary>
	public interface IGEsuRob
	{
		GString GetAifo(GString ixsEsu, GString agenda);
		/// <summary>
		/// The out nahradniAifo value is filled alongside the returned AIFO. The ovm and ais
		/// arguments narrow the lookup beyond ixsEsu and agenda.
		/// </summary>
		GString GetAifoIseo(GString ixsEsu, GString ovm, GInt32 ais, GString agenda, out GInt16 nahradniAifo);
		GString GetAifoIsc(GString ixsEsu, GString ovm, GInt32 ais, GString agenda);
		void ZneaktivniAifo(GString ixsEsu, GString aifo, GString agenda, GInt32 ais);
		GDateTime GetDatAktVazby(GString ixsEsu, GString aifo);
		GDateTime GetDatAkt();
		GInt16 GetUrPriDleAgendy(GString agenda);
		void UlozAifo(GString ixsEsu, GString aifo, GDateTime datZmena, GString agenda, GInt32 ais, GString agendaZadostId, GString izsrZadostId, GString regZadostId, GString adresaKod, GString dorucAdresaKod);
		void UlozAifoIseo(GString ixsEsu, GString aifoIseo, GString ovm, GInt32 ais, GString agenda, GString agendovaRole, GString uzivatel, GString duvodUcel, GString agendaZadostId, GString izsrZadostId, GString regZadostId);
		void UlozAifoIsc(GString ixsEsu, GString aifoIsc, GString ovm, GInt32 ais, GString agenda, GString agendovaRole, GString uzivatel, GString duvodUcel, GString agendaZadostId, GString izsrZadostId, GString regZadostId);
		void OdstranitZFronty(GString ixsEsu, GString iszrZadostId);
		int JeNactenDBScript(GString scriptName);
		GString MaxRevizeModulu(GString faze);
		void AktualizaceEsuDleHromOvereni(GInt32 poradiHro, GString ixsEsu, GString aifo, GInt16 stavOver, GString iszrZadostId, GString frontaZadostId, GString status, GString ixsEsuHrom);
		SeznamPrihlasenychZmenRobDataSet.SeznamPrihlasenychKeZmenamDataTable SeznamPrihlasenychKeZmenam(bool logovatGdpr, GString ixp, GFilter<ColSzrvrob>[] filters);
		GInt32 PocetPrihlasenychKeZmenam(GFilter<ColSzrvrob>[] filters);
		bool ExistujeDorucANeexistujeZalozeneEsuDoruc(GString aifo);
		/// <summary>
		/// Unlike Aktualizuj1EsuDleAifo, which takes one given ixsEsu and returns one value, this
		/// takes only the AIFO and returns an array.
		/// </summary>
		GString[] AktualizujEsuDleAifo(GString aifo, OdpovedInfoType odpovedInfo);
		/// <summary>
		/// Two bool switches control the update: whether a delivery subject is created, and whether
		/// other delivery subjects are deactivated when the reply has none.
		/// </summary>
		GString Aktualizuj1EsuDleAifo(GString ixsEsu, GString aifo, OdpovedInfoType odpovedInfo, bool zalozDorucovaci, bool zneaktivnitOstatniDorucovaciPriNeexistenciVSzr);
		/// <summary>
		/// The address parts are ref parameters, so the values already in them reach the
		/// implementation, which may overwrite them from the row.
		/// </summary>
		void AktualizujAdresuDoPolozek(GSzrsadrDsDataSet.SeznamRow ds, ref GString obec, ref GString ulice, ref GString castObce, ref GString cisloOrientacni, ref GString cisloPopisne, ref GString psc);
		/// <summary>
		/// The bool result comes with the parts returned through ref parameters. Their order here
		/// is ulice, castObce, cor, cpop, obec, psc, which differs from AktualizujAdresuDoPolozek,
		/// so pass arguments by position with care.
		/// </summary>
		bool RozeberJednoradkovyTvarAdresy(string adresaTxt, ref GString ulice, ref GString castObce, ref GString cor, ref GString cpop, ref GString obec, ref GString psc);
		string GetMistoSvetCr(GString mistoSvet, GInt16 mistoNarozObec, GInt32 mistoNarozCr);
		GSzrsaktDataSet.SeznamDataTable SeznamSledovaniZmen(GFilter<ColSzrsakt>[] filters);
		GInt32 PocetRobPrihlasenychKeZmenam(GString agenda, GInt32 ais);
		void NastavAktivituSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, GInt16 aktivita);
	}
}
