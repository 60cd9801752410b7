/*
 * Contract for reading, writing and listing a subject's representatives. Records are addressed by
 * subject, licence and order. The detail read returns every field through ref parameters, and the
 * writes return the stored key as IGDbType values.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Zastupující osoby (ZO) subjektu, tabulka GINDESU; klíč je subjekt, licence a pořadí.
	/// </summary>
	public interface IGDetGindesu
	{
		GString CreateZastTxt(GString titulPred, GString jmeno, GString prijmeni, GString titulZa);
		/// <summary>
		/// Takes the same name parts as CreateZastTxt, plus utvar and typZO.
		/// </summary>
		GString CreateZastTxtDS(GString utvar, GString titulPred, GString jmeno, GString prijmeni, GString titulZa, GInt16 typZO);
		bool ExistujiZastupneOsobyKExtSubjektu(GString ixsEsu, GInt16 porZast, GString licZast);
		void NastavAktivituZastupneOsoby(GString ixsEsu, GString lic, GInt32 poradi, GInt16 aktivita);
		/// <summary>
		/// The order number is a GInt32 here and in NastavAktivituZastupneOsoby, but a GInt16 in
		/// the read, write and existence methods.
		/// </summary>
		void OpravObalkovouAdresu(GString ixsEsu, GString licZast, GInt32 porZast, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7);
		/// <summary>
		/// Both the key and the data come back through ref parameters, so the caller must assign
		/// each before the call. outIxsEsu, outLic and outPoradi return the key alongside the data.
		/// </summary>
		void ReadGindesuDetail(GString ixsEsu, GString lic, GInt16 poradi, ref GString outIxsEsu, ref GString outLic, ref GInt16 outPoradi,
			ref GString poznamka, ref GString prijmeni, ref GString jmeno, ref GString funkce, ref GString telefon, ref GString eMail, ref GString fax,
			ref GString st0, ref GString st1, ref GString st2, ref GString st3, ref GString st4, ref GString st5, ref GString st6, ref GString st7,
			ref GString titulPred, ref GString titulZa, ref GInt16 aktivita, ref GString idVnitrAdr, ref GString zastTxt, ref GString utvar, ref GInt16 typZO);
		SeznamZastupnychOsobDataSet SeznamZastupnychOsob(GString ixp, bool logovatGdpr, GFilter<ColGindesu>[] filters);
		/// <summary>Zapíše ZO; vrací její klíč: subjekt, licenci a pořadí</summary>
		IGDbType[] WriteGindesuDetail(GString ixsEsu, GString lic, GInt16 poradi, GString poznamka, GString prijmeni, GString jmeno, GString funkce,
			GString telefon, GString eMail, GString fax, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7,
			GString titulPred, GString titulZa, GInt16 aktivita, GString idVnitrAdr, GString utvar, GInt16 typZo);
		/// <summary>Zapíše ZO pro organizační jednotku datové schránky; vrací její klíč</summary>
		IGDbType[] WriteGindesuDetailDleDs(GString ixsEsu, GString idVnitrAdr, GString utvar, GInt16 typZo);
	}
}
