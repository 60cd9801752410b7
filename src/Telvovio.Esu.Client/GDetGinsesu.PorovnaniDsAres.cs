/*
 * Checks one subject of the local subject register against external registers and records the
 * outcome of each check. Two overloads compare the subject with a data box record, one taken from
 * a table row and one from a subject object. Both build difference rows through GEsuClientCommon
 * and then store each row with ExtRegZapisVysledekOvereni under the same logPorCislo and idReg.
 * ExtRegVyhodnotOvereniISDS2PrevezmiData reads the values flagged for taking over and writes them
 * into a new or existing subject. ExtRegVyhodnotOvereniAresTore fetches two ARES service variants,
 * saves them through UlozGinsare, merges them, compares the chosen result with the stored item
 * values and records the differences.
 */
using Telvovio.Esu.Interface;
using Telvovio.Esu.Client;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Client;
using Telvovio.Gin.Interface;
using Telvovio.Ids2.Client;
using Telvovio.Ids2.Interface;
using Telvovio.Iszr.Client;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRuian.Client;
using Telvovio.SzrRuian.Interface;
using System;
using System.Collections.Generic;
using System.Data;

namespace Telvovio.Esu.Client
{
	public partial class GDetGinsesu : GAppLogicClient
	{
	/// <summary>
	/// Compares the subject with row porCisloRadkuKPorovnani of dsNalezeneDS, which must be a valid
	/// row index. It builds one difference row per checked item, in a fixed order, and stores every
	/// row as a verification result before returning the table. Each row holds the items polozka,
	/// polozka_txt, hodnota_ext and rozdil.
	/// </summary>
	public DataTable ExtRegVyhodnotOvereniDS2Porovnej(GInt32 logPorCislo, GInt16 idReg, GString Ico, DataTable dsNalezeneDS, GInt16 porCisloRadkuKPorovnani)
    {
		GString gis;
		// For the const_over_zdetailuesu_ds_lk check, the expected data box type comes from this
		// subject's TypOrganizace. For every other check, it comes from the stored "typ" item of
		// this verification.
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			gis = ISDSGetTypEsuVIsds(TypOrganizace).ToString();
		}
		else
		{
			string typ = ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "typ");
			gis = new GString(typ, createObject: true);
		}
		// A second detail object is filled from this one for the given check, and the data box
		// columns are compared against its values.
		GDetGinsesu gDetGinsesu = new GDetGinsesu(base.UserProcess);
		gDetGinsesu.NactiEsuValues(this, logPorCislo, idReg);
		EsuRegistry editacniRegistr = EsuRegistry.ISDS;
		DataTable data = new DataTable();
		data = GEsuClientCommon.ExtRegVytvorDataTable();
		DataRow row = dsNalezeneDS.Rows[(int)porCisloRadkuKPorovnani];
		// The database parameter gin_esu_overozd switches on lenient comparison of names and the
		// municipality whenever it is nonzero. For example, a value of 1 gives lenient comparison,
		// and 0 gives strict comparison.
		bool ignorujMaleRozdily = UserProcess.Configuration.GetDatabaseParameter("gin_esu_overozd", 0) != 0;
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "ID", IxsEsu, null, showValue: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.IdDs, gDetGinsesu.IdDs, showValue: false, showText: false);
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.IdGex, gDetGinsesu.IdGex, showValue: false, showText: false);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "nazev", Nazev, null, ignorujMaleRozdily);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.ObchodniJmeno, gDetGinsesu.ObchodniJmeno, ignorujMaleRozdily, showText: false);
		// Both branches write the same IČO comparison row, so the row is added for an "ic" value
		// of any length.
		if (row["ic"].ToString().Length >= 8 || row["ic"].ToString().Length == 0)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Ico, gDetGinsesu.Ico, showValue: false, showText: false);
		}
		else if (row["ic"].ToString().Length < 8)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Ico, gDetGinsesu.Ico, showValue: false, showText: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Jmeno, gDetGinsesu.Jmeno, ignorujMaleRozdily, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Prijmeni, gDetGinsesu.Prijmeni, ignorujMaleRozdily, showText: false);
		// The birth date is compared only for these three checks. Both sides are reduced to
		// dd.MM.yyyy, so a time part never counts as a difference. A biDate that DateTime.TryParse
		// rejects becomes an empty string.
		if (idReg == const_over_zdetailuesu_ds_tezkynet || idReg == const_over_zdetailuesu_ds || idReg == const_over_zdetailuesu_ds_lk)
		{
			string datNarTxt = "";
			if (!gDetGinsesu.DatNar.IsNull)
			{
				DateTime datNar = gDetGinsesu.DatNar.Value;
				datNarTxt = $"{datNar:dd.MM.yyyy}";
			}
			string datNarDsTxt = "";
			if (DateTime.TryParse(row["biDate"].ToString(), out var datNarDs))
			{
				datNarDsTxt = $"{datNarDs:dd.MM.yyyy}";
			}
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "dat_nar", datNarTxt, datNarDsTxt, showValue: false);
		}
		// The type uses its own helper, which compares the expected type gis with the data box's
		// dbType text.
		GEsuClientCommon.ExtRegZapisNovyRadekProTypISDS(ref data, "typ", gis, row["dbType"].ToString());
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "tit_pred", TitulPred, null, showValue: false);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "tit_za", TitulZa, null, showValue: false);
		}
		// Full text is shown only when gin_esu_overozd is exactly 2, and only for the municipality
		// row. For example, a value of 1 makes names lenient but keeps short text, while 2 gives
		// both.
		bool showTxtFull = UserProcess.Configuration.GetDatabaseParameter("gin_esu_overozd", 0) == 2;
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Obec, gDetGinsesu.Obec, ignorujMaleRozdily, showTxtFull);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Ulice, gDetGinsesu.Ulice, showValue: false, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.CastObce, gDetGinsesu.CastObce, showValue: false, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.CisloOrientacni, gDetGinsesu.CisloOrientacni, showValue: false, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.CisloPopisne, gDetGinsesu.CisloPopisne, showValue: false, showText: false);
		// Spaces are removed from the data box postal code before comparison, so "110 00" is
		// compared as "11000".
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, ColGinsesu.Psc.ToString(), gDetGinsesu.Psc, row["adZipCode"].ToString().Replace(" ", ""), showValue: false);
		// An activity row is added only when the text is exactly "neaktivní"; an active box gives
		// no row.
		if (row["aktivita"].ToString() == "neaktivní")
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "aktivita ds", "", row["aktivita"].ToString(), showValue: false);
		}
		// Each rozdil cell is stored as text and parsed back with GInt16.Parse, so it must hold a
		// whole number in Int16 range.
		foreach (DataRow radek in data.Rows)
		{
			ExtRegZapisVysledekOvereni(logPorCislo, idReg, radek["polozka"].ToString(), radek["polozka_txt"].ToString(), radek["hodnota_ext"].ToString(), GInt16.Parse(radek["rozdil"].ToString()));
		}
		return data;
	}

	/// <summary>
	/// Runs the same comparison against a GISDSSubjektDto, reading its values with GetPropValue,
	/// and returns the rows as a list after storing each one. This overload differs from the table
	/// overload in several ways. There is no part-of-municipality row. Address items always use
	/// gocasti false, and only the two checks below get a birth date row.
	/// </summary>
	public List<GExtRegRozdilyDto> ExtRegVyhodnotOvereniDS2Porovnej(GInt32 logPorCislo, GInt16 idReg, GISDSSubjektDto Subjekt)
	{
		List<GExtRegRozdilyDto> list = new List<GExtRegRozdilyDto>();
		GString gis;
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			// A missing or null TypOrganizace is replaced by 0 on this object itself before the
			// type is mapped, so the change outlives the call.
			if (this.TypOrganizace == null || this.TypOrganizace.IsNull)
			{
				this.TypOrganizace = 0;
			}
			gis = ISDSGetTypEsuVIsds(this.TypOrganizace).ToString();
		}
		else
		{
			string typ = ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "typ");
			gis = new GString(typ, createObject: true);
		}
		GDetGinsesu gDetGinsesu = new GDetGinsesu(this.UserProcess);
		gDetGinsesu.NactiEsuValues(this, logPorCislo, idReg);
		EsuRegistry editacniRegistr = EsuRegistry.ISDS;
		bool gocasti = UserProcess.Configuration.GetDatabaseParameter("gin_esu_overozd", 0) != 0;
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "ID", this.IxsEsu, null, showValue: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.IdDs, gDetGinsesu.IdDs, false);
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.IdGex, gDetGinsesu.IdGex, false);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "nazev", this.Nazev, null, gocasti);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.ObchodniJmeno, gDetGinsesu.ObchodniJmeno, gocasti);
		if (Subjekt.GetPropValue("ic").ToString().Length >= 8 || Subjekt.GetPropValue("ic").ToString().Length == 0)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.Ico, gDetGinsesu.Ico, false);
		}
		else if (Subjekt.GetPropValue("ic").ToString().Length < 8)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.Ico, gDetGinsesu.Ico, false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.Jmeno, gDetGinsesu.Jmeno, gocasti);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.Prijmeni, gDetGinsesu.Prijmeni, gocasti);
		// For const_over_zdetailuesu_ds_lk, only the local birth date is listed, with time
		// included and no external value. For example, it reads "05.03.1980 0:00:00".
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			string datNarTxt = "";
			if (!gDetGinsesu.DatNar.IsNull)
			{
				DateTime datNar = gDetGinsesu.DatNar.Value;
				datNarTxt = $"{datNar:dd.MM.yyyy H:mm:ss}";
			}
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "dat_nar", datNarTxt, null, showValue: false);
		}
		// For const_over_zdetailuesu_ds, both dates are compared in date-only form, as in the
		// table overload. The const_over_zdetailuesu_ds_tezkynet check gets no birth date row
		// here.
		if (idReg == const_over_zdetailuesu_ds)
		{
			string datNarTxt = "";
			if (!gDetGinsesu.DatNar.IsNull)
			{
				DateTime datNar = gDetGinsesu.DatNar.Value;
				datNarTxt = $"{datNar:dd.MM.yyyy}";
			}
			string datNarDsTxt = "";
			if (DateTime.TryParse(Subjekt.GetPropValue("biDate").ToString(), out var datNarDs))
			{
				datNarDsTxt = $"{datNarDs:dd.MM.yyyy}";
			}
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "dat_nar", datNarTxt, datNarDsTxt, showValue: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadekProTypISDS(ref list, "typ", gis, Subjekt.GetPropValue("dbType").ToString());
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "tit_pred", this.TitulPred, null, showValue: false);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "tit_za", this.TitulZa, null, showValue: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.Obec, gDetGinsesu.Obec, gocasti: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.Ulice, gDetGinsesu.Ulice, gocasti: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.CisloOrientacni, gDetGinsesu.CisloOrientacni, gocasti: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, Subjekt, editacniRegistr, ColGinsesu.CisloPopisne, gDetGinsesu.CisloPopisne, gocasti: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref list, ColGinsesu.Psc.ToString(), gDetGinsesu.Psc, Subjekt.GetPropValue("adZipCode").ToString().Replace(" ", ""), showValue: false);
		if (Subjekt.GetPropValue("aktivita").ToString() == "neaktivní")
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "aktivita ds", "", Subjekt.GetPropValue("aktivita").ToString(), showValue: false);
		}
		// The rozdil value is taken directly from the item here, with no string parsing step.
		foreach (GExtRegRozdilyDto item in list)
		{
			ExtRegZapisVysledekOvereni(logPorCislo, idReg, item.polozka, item.polozka_txt, item.hodnota_ext, item.rozdil);
		}
		return list;
	}

	/// <summary>
	/// Writes a subject from the items flagged for taking over. When ixsEsu is empty, a new subject
	/// is written. Otherwise the stored subject is read first, so the flagged values override it
	/// instead of being overwritten by it. It returns false, with nothing written or recorded, when
	/// the existing subject may be neither corrected nor completed.
	/// </summary>
	public bool ExtRegVyhodnotOvereniISDS2PrevezmiData(GInt32 logPorCislo, GInt16 idReg, GString overovaneIco, string ixsEsu, DataTable dsNalezeneDS)
	{
		bool result = true;
		GDetGinsesu gDetGinsesu = new GDetGinsesu(base.UserProcess);
		Log.Debug((GLogString)("ixs_esu " + ixsEsu));
		if (ixsEsu != "")
		{
			Log.Debug((GLogString)("ReadGinsesuDetail" + ixsEsu));
			gDetGinsesu.ReadGinsesuDetail(ixsEsu);
			Log.Debug((GLogString)"Načtený nazev: {0}", gDetGinsesu.Nazev);
		}
		GString hodnota = default(GString);
		// ExtRegNactiPriznakPrevzit returns true only for items marked to be taken over, and it
		// supplies their value in hodnota. Unmarked items keep what was read or the defaults of a
		// new object.
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "obec", out hodnota))
		{
			gDetGinsesu.Obec = hodnota;
		}
		// The taken business name replaces both the name and the business name.
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "ob_jmeno", out hodnota))
		{
			Log.Debug((GLogString)"Přebírám ob_jmeno: {0}", hodnota);
			gDetGinsesu.Nazev = hodnota;
			gDetGinsesu.ObchodniJmeno = hodnota;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "psc", out hodnota))
		{
			gDetGinsesu.Psc = hodnota;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "id_ds", out hodnota))
		{
			gDetGinsesu.IdDs = hodnota;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "cast_obce", out hodnota))
		{
			gDetGinsesu.CastObce = hodnota;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "cor", out hodnota))
		{
			gDetGinsesu.CisloOrientacni = hodnota;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "cpop", out hodnota))
		{
			gDetGinsesu.CisloPopisne = hodnota;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "ico", out hodnota))
		{
			gDetGinsesu.Ico = hodnota;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "ulice", out hodnota))
		{
			gDetGinsesu.Ulice = hodnota;
		}
		Log.Debug((GLogString)("obec " + gDetGinsesu.Obec.ToString()));
		Log.Debug((GLogString)("nazev " + gDetGinsesu.Nazev.ToString()));
		Log.Debug((GLogString)("psč " + gDetGinsesu.Psc.ToString()));
		Log.Debug((GLogString)("id_ds " + gDetGinsesu.IdDs.ToString()));
		Log.Debug((GLogString)("WriteGinsesuDetail " + gDetGinsesu.IdDs.ToString()));
		// Holds the identifier returned by the write, as a fixed-length string of 12 characters.
		GString ulozeneIxsEsu = new GString(12, isFixedLength: true);
		if (ixsEsu != "")
		{
			// Either permission is enough to write. Both are checked against the identifier of the
			// existing subject.
			bool lzeOpravit = gDetGinsesu.LzeOpravitSubjekt2(ixsEsu);
			bool lzeDoplnit = gDetGinsesu.LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(ixsEsu);
			Log.Debug((GLogString)("LzeOpravitSubjekt2 " + lzeOpravit.ToString()));
			Log.Debug((GLogString)("LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit " + lzeDoplnit.ToString()));
			if (lzeOpravit || lzeDoplnit)
			{
				// For activity 900, the identifier is set to a fixed literal before writing, so
				// that write goes to that identifier and not to the one that was read.
				if (gDetGinsesu.Aktivita == 900)
				{
					gDetGinsesu.IxsEsu = "0000SE00000M";
					ulozeneIxsEsu = gDetGinsesu.WriteGinsesuDetail();
				}
				else
				{
					ulozeneIxsEsu = gDetGinsesu.WriteGinsesuDetail();
				}
			}
			else
			{
				return false;
			}
		}
		else
		{
			ulozeneIxsEsu = gDetGinsesu.WriteGinsesuDetail();
		}
		Log.Debug((GLogString)("WriteGinsesuDetail konec " + gDetGinsesu.IxsEsu.ToString()));
		// The saved identifier is recorded as item "ixs_esu" with a difference value of 100.
		ExtRegZapisVysledekOvereni(logPorCislo, idReg, "ixs_esu", "ID ESU", ulozeneIxsEsu.ToString(), 100);
		return result;
	}

	/// <summary>
	/// Passes the legal form lookup for an IČO to the application logic object and returns its
	/// result and out value unchanged.
	/// </summary>
	public bool GetAresPrForma(GString overovaneIco, out string prForma)
	{
		return m_oAppLogic.GetAresPrForma(overovaneIco, out prForma);
	}

	/// <summary>
	/// Passes the write of subject ixsEsu from ARES data for the IČO to the application logic
	/// object, which also supplies the error text in chyba.
	/// </summary>
	public GString WriteGinsesuDleAres(GString ixsEsu, GString overovaneIco, out string chyba)
	{
		return m_oAppLogic.WriteGinsesuDleAres(ixsEsu, overovaneIco, out chyba);
	}

	/// <summary>
	/// Saves the first subject row of l_oResult as one list entry under the given IČO. The second
	/// result only fills in the legal form and DIČ when the first lacks them. An empty first
	/// result, or a row without ICO, saves nothing.
	/// </summary>
	public void UlozGinsare(GString ico, EsuEkonomickySubjektDataSet l_oResult, EsuEkonomickySubjektDataSet l_oResult2)
	{
		// Any exception, for example an ICO or AdresaKod that int.Parse rejects, ends the method
		// without saving and without reporting.
		try
		{
			if (l_oResult.EkonomickySubjekt.Rows.Count <= 0)
			{
				return;
			}
			EsuEkonomickySubjektDataSet.EkonomickySubjektRow ekonomickySubjektRow = l_oResult.EkonomickySubjekt.Rows[0];
			EsuEkonomickySubjektDataSet.EkonomickySubjektRow ekonomickySubjektRow2 = null;
			if (l_oResult2.EkonomickySubjekt.Rows.Count > 0)
			{
				ekonomickySubjektRow2 = l_oResult2.EkonomickySubjekt.Rows[0];
			}
			GGinsareDataSet.SeznamDataTable seznamDataTable = new GGinsareDataSet.SeznamDataTable();
			if (ekonomickySubjektRow.ICO != null && !ekonomickySubjektRow.ICO.IsNullOrEmpty)
			{
				GGinsareDataSet.SeznamRow seznamRow = seznamDataTable.NewSeznamRow();
				seznamRow.ico = ico;
				seznamRow.ico_num = int.Parse(ekonomickySubjektRow.ICO);
				seznamRow.nazev = ekonomickySubjektRow.Nazev;
				seznamRow.nazev_casti_obce = ekonomickySubjektRow.NazevCastiObce;
				seznamRow.nazev_obce = ekonomickySubjektRow.NazevObce;
				seznamRow.nazev_ulice = ekonomickySubjektRow.NazevUlice;
				seznamRow.pr_forma = ekonomickySubjektRow.KodPravniFormy;
				// The second result is used when the first legal form code is null, null-valued or
				// empty. For example, "" in the first result and "112" in the second stores "112".
				if ((ekonomickySubjektRow.KodPravniFormy == null || ekonomickySubjektRow.KodPravniFormy.IsNull || ekonomickySubjektRow.KodPravniFormy == "") && ekonomickySubjektRow2 != null)
				{
					seznamRow.pr_forma = ekonomickySubjektRow2.KodPravniFormy;
				}
				seznamRow.psc = ekonomickySubjektRow.PSC;
				seznamRow.dic = ekonomickySubjektRow.Dic;
				if ((ekonomickySubjektRow.Dic == null || ekonomickySubjektRow.Dic.IsNull || ekonomickySubjektRow.Dic == "") && ekonomickySubjektRow2 != null)
				{
					seznamRow.dic = ekonomickySubjektRow2.Dic;
				}
				seznamRow.cislo_domu = ekonomickySubjektRow.CisloDomu;
				seznamRow.cislo_orientacni = ekonomickySubjektRow.CisloOrientacni;
				// The address code is stored twice: once parsed as a number and once as text, and
				// only when it is present.
				if (ekonomickySubjektRow.AdresaKod != null && !ekonomickySubjektRow.AdresaKod.IsNullOrEmpty)
				{
					seznamRow.adresni_misto_kod = new GInt32(int.Parse(ekonomickySubjektRow.AdresaKod));
					seznamRow.adresa_kod = ekonomickySubjektRow.AdresaKod;
				}
				seznamRow.aktivita = new GInt16(100);
				seznamRow.dic_sk_dph = ekonomickySubjektRow.DicSkDph;
				new GGinsare(base.UserProcess).Uloz(seznamRow);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Checks the IČO against ARES service variants 1 and 2 and saves them as list entries. It
	/// merges the data box flags and DIČ from variant 2 into variant 1, then compares the chosen
	/// variant with the stored item values. It returns whether a subject was found. urlEsuVAres
	/// stays an empty string unless the subject was found.
	/// </summary>
	public bool ExtRegVyhodnotOvereniAresTore(GInt32 logPorCislo, GInt16 idReg, GString overovaneIco, out GString urlEsuVAres)
	{
		bool jsouPriznaky = false;
		urlEsuVAres = new GString("", createObject: true);
		GEsuExtData gEsuExtData = new GEsuExtData(UserProcess);
		EsuEkonomickySubjektDataSet aresSluzba1 = gEsuExtData.DetailEkoSubjektu(overovaneIco, 1);
		EsuEkonomickySubjektDataSet aresSluzba2 = gEsuExtData.DetailEkoSubjektu(overovaneIco, 2);
		UlozGinsare(overovaneIco, aresSluzba1, aresSluzba2);
		GDetGinsesu l_oEsu = new GDetGinsesu(UserProcess);
		UlozGinsare(overovaneIco, aresSluzba1, aresSluzba2);
		string priznak = "";
		// Merging happens only when both variants returned a row.
		if (aresSluzba2.EkonomickySubjekt.Count > 0 && aresSluzba1.EkonomickySubjekt.Count > 0)
		{
			if (aresSluzba2.EkonomickySubjekt[0].Priznaky_subjektu.ToString() != "")
			{
				jsouPriznaky = true;
				// Takes the sixth character (index 5) of the flags string, so a non-empty flags
				// string must hold at least six characters.
				priznak = aresSluzba2.EkonomickySubjekt[0].Priznaky_subjektu.ToString().Substring(5, 1);
				// Flags and DIČ are copied onto the variant 1 row so that a comparison based on
				// variant 1 still sees them.
				aresSluzba1.EkonomickySubjekt[0].Priznaky_subjektu = (GString)(string)aresSluzba2.EkonomickySubjekt[0].Priznaky_subjektu;
			}
			if (aresSluzba2.EkonomickySubjekt[0].Dic.ToString() != "")
			{
				aresSluzba1.EkonomickySubjekt[0].Dic = (GString)(string)aresSluzba2.EkonomickySubjekt[0].Dic;
			}
		}
		if (priznak == "A")
		{
			priznak = "Ano";
		}
		if (priznak == "N")
		{
			priznak = "Ne";
		}
		bool nalezeno = true;
		// Each value is the stored item from this verification, read by item name, and serves as
		// the local side of the ARES comparison.
		GString nazev = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "nazev"), createObject: true);
		GString obec = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "obec"), createObject: true);
		GString castObce = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "cast_obce"), createObject: true);
		GString ulice = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "ulice"), createObject: true);
		GString psc = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "psc"), createObject: true);
		GString cisloOrientacni = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "cor"), createObject: true);
		GString cisloPopisne = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "cpop"), createObject: true);
		GString prizDph = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "prizdph"), createObject: true);
		GString dic = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "dic"), createObject: true);
		GString datZanikuTxt = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "dat_zaniku"), createObject: true);
		GString pr_forma = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "pr_forma"), createObject: true);
		GString adresaKod = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, "adresa_kod"), createObject: true);
		GDate datum_zaniku = GDate.Null;
		// The end date is parsed only when its text is not empty or blank; otherwise it stays
		// GDate.Null.
		if (!datZanikuTxt.IsNullOrEmpty && !datZanikuTxt.Trim().IsNullOrEmpty)
		{
			datum_zaniku = GDate.Parse(datZanikuTxt);
		}
		// Not found when variant 1 returned no row, or when both variants returned a row with a
		// blank ICO.
		if (aresSluzba1.EkonomickySubjekt.Count <= 0)
		{
			nalezeno = false;
		}
		bool sluzba1BezIco = aresSluzba1.EkonomickySubjekt.Count > 0 && aresSluzba1.EkonomickySubjekt[0].ICO.Trim() == "";
		bool sluzba2BezIco = aresSluzba2 != null && aresSluzba2.EkonomickySubjekt.Count > 0 && aresSluzba2.EkonomickySubjekt[0].ICO.Trim() == "";
		if (sluzba1BezIco && sluzba2BezIco)
		{
			nalezeno = false;
		}
		if (nalezeno)
		{
			urlEsuVAres = new GEsuExtData(UserProcess).UrlDetailuEsuVRegistru(overovaneIco);
			DataTable source;
			// Operator precedence makes this jsouPriznaky && ((gin_extd_typsl == 2) |
			// sluzba1BezIco). Variant 2 is chosen only when flags exist and either the parameter
			// is 2 or variant 1 lacks an IČO. For example, with no flags, variant 1 is used even
			// if it lacks an IČO.
			if (jsouPriznaky && UserProcess.Configuration.GetDatabaseParameter("gin_extd_typsl", 1) == 2 | sluzba1BezIco)
			{
				source = ExtRegVyhodnotOvereniAres(overovaneIco, nazev, obec, castObce, ulice, psc, cisloOrientacni, cisloPopisne, adresaKod, prizDph, dic, datum_zaniku, pr_forma, aresSluzba2);
			}
			else
			{
				source = ExtRegVyhodnotOvereniAres(overovaneIco, nazev, obec, castObce, ulice, psc, cisloOrientacni, cisloPopisne, adresaKod, prizDph, dic, datum_zaniku, pr_forma, aresSluzba1);
			}
			// Only the listed item names are recorded, using the overload without item text. Rows
			// with any other name are skipped, and each rozdil must parse as Int16.
			foreach (DataRow row in source.Rows)
			{
				if (row["polozka"].ToString() == "nazev")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "nazev", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "obec")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "obec", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "ulice")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "ulice", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "cast_obce")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "cast_obce", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "psc")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "psc", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "cor")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "cor", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "cpop")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "cpop", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "dic")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "dic", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "dic_sk_dph")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "dic_sk_dph", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "prizdph")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "prizdph", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "dat_zaniku")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "dat_zaniku", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "pr_forma")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "pr_forma", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
				if (row["polozka"].ToString() == "adresa_kod")
				{
					ExtRegZapisVysledekOvereni(logPorCislo, idReg, "adresa_kod", row["hodnota_ext"].ToString(), GInt16.Parse(row["rozdil"].ToString()));
				}
			}
		}
		return nalezeno;
	}
}
}
