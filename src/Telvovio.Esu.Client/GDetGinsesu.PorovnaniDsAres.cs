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
	public DataTable ExtRegVyhodnotOvereniDS2Porovnej(GInt32 logPorCislo, GInt16 idReg, GString Ico, DataTable dsNalezeneDS, GInt16 porCisloRadkuKPorovnani)
    {
		GString gis;
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			gis = (GString)ISDSGetTypEsuVIsds(TypOrganizace).ToString();
		}
		else
		{
			string value = (string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"typ");
			gis = new GString(value, createObject: true);
		}
		GDetGinsesu gDetGinsesu = new GDetGinsesu(base.UserProcess);
		gDetGinsesu.NactiEsuValues(this, logPorCislo, idReg);
		EsuRegistry editacniRegistr = EsuRegistry.ISDS;
		DataTable data = new DataTable();
		data = GEsuClientCommon.ExtRegVytvorDataTable();
		DataRow row = dsNalezeneDS.Rows[(int)porCisloRadkuKPorovnani];
		bool flag = UserProcess.Configuration.GetDatabaseParameter("gin_esu_overozd", 0) != 0;
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "ID", IxsEsu, null, showValue: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.IdDs, gDetGinsesu.IdDs, showValue: false, showText: false);
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.IdGex, gDetGinsesu.IdGex, showValue: false, showText: false);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "nazev", Nazev, null, flag);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.ObchodniJmeno, gDetGinsesu.ObchodniJmeno, flag, showText: false);
		if (row["ic"].ToString().Length >= 8 || row["ic"].ToString().Length == 0)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Ico, gDetGinsesu.Ico, showValue: false, showText: false);
		}
		else if (row["ic"].ToString().Length < 8)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Ico, gDetGinsesu.Ico, showValue: false, showText: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Jmeno, gDetGinsesu.Jmeno, flag, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Prijmeni, gDetGinsesu.Prijmeni, flag, showText: false);
		if (idReg == const_over_zdetailuesu_ds_tezkynet || idReg == const_over_zdetailuesu_ds || idReg == const_over_zdetailuesu_ds_lk)
		{
			string value2 = "";
			if (!gDetGinsesu.DatNar.IsNull)
			{
				DateTime value3 = gDetGinsesu.DatNar.Value;
				value2 = $"{value3:dd.MM.yyyy}";
			}
			string value4 = "";
			if (DateTime.TryParse(row["biDate"].ToString(), out var result))
			{
				value4 = $"{result:dd.MM.yyyy}";
			}
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "dat_nar", value2, value4, showValue: false);
		}
		GEsuClientCommon.ExtRegZapisNovyRadekProTypISDS(ref data, "typ", gis, row["dbType"].ToString());
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "tit_pred", TitulPred, null, showValue: false);
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "tit_za", TitulZa, null, showValue: false);
		}
		bool showTxtFull = UserProcess.Configuration.GetDatabaseParameter("gin_esu_overozd", 0) == 2;
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Obec, gDetGinsesu.Obec, flag, showTxtFull);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.Ulice, gDetGinsesu.Ulice, showValue: false, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.CastObce, gDetGinsesu.CastObce, showValue: false, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.CisloOrientacni, gDetGinsesu.CisloOrientacni, showValue: false, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, row, editacniRegistr, ColGinsesu.CisloPopisne, gDetGinsesu.CisloPopisne, showValue: false, showText: false);
		GEsuClientCommon.ExtRegZapisNovyRadek(ref data, ColGinsesu.Psc.ToString(), gDetGinsesu.Psc, row["adZipCode"].ToString().Replace(" ", ""), showValue: false);
		if (row["aktivita"].ToString() == "neaktivní")
		{
			GEsuClientCommon.ExtRegZapisNovyRadek(ref data, "aktivita ds", "", row["aktivita"].ToString(), showValue: false);
		}
		foreach (DataRow row2 in data.Rows)
		{
			ExtRegZapisVysledekOvereni(logPorCislo, idReg, row2["polozka"].ToString(), row2["polozka_txt"].ToString(), row2["hodnota_ext"].ToString(), GInt16.Parse(row2["rozdil"].ToString()));
		}
		return data;
	}

	public List<GExtRegRozdilyDto> ExtRegVyhodnotOvereniDS2Porovnej(GInt32 logPorCislo, GInt16 idReg, GISDSSubjektDto Subjekt)
	{
		List<GExtRegRozdilyDto> list = new List<GExtRegRozdilyDto>();
		GString gis;
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			if (this.TypOrganizace == null || this.TypOrganizace.IsNull)
			{
				this.TypOrganizace = 0;
			}
			gis = (GString)ISDSGetTypEsuVIsds(this.TypOrganizace).ToString();
		}
		else
		{
			string value = (string)ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"typ");
			gis = new GString(value, createObject: true);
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
		if (idReg == const_over_zdetailuesu_ds_lk)
		{
			string value2 = "";
			if (!gDetGinsesu.DatNar.IsNull)
			{
				DateTime value3 = gDetGinsesu.DatNar.Value;
				value2 = $"{value3:dd.MM.yyyy H:mm:ss}";
			}
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "dat_nar", value2, null, showValue: false);
		}
		if (idReg == const_over_zdetailuesu_ds)
		{
			string value4 = "";
			if (!gDetGinsesu.DatNar.IsNull)
			{
				DateTime value5 = gDetGinsesu.DatNar.Value;
				value4 = $"{value5:dd.MM.yyyy}";
			}
			string value6 = "";
			if (DateTime.TryParse(Subjekt.GetPropValue("biDate").ToString(), out var result))
			{
				value6 = $"{result:dd.MM.yyyy}";
			}
			GEsuClientCommon.ExtRegZapisNovyRadek(ref list, "dat_nar", value4, value6, showValue: false);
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
		foreach (GExtRegRozdilyDto item in list)
		{
			ExtRegZapisVysledekOvereni(logPorCislo, idReg, item.polozka, item.polozka_txt, item.hodnota_ext, item.rozdil);
		}
		return list;
	}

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
		GString gString = default(GString);
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "obec", out gString))
		{
			gDetGinsesu.Obec = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "ob_jmeno", out gString))
		{
			Log.Debug((GLogString)"Přebírám ob_jmeno: {0}", gString);
			gDetGinsesu.Nazev = gString;
			gDetGinsesu.ObchodniJmeno = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "psc", out gString))
		{
			gDetGinsesu.Psc = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "id_ds", out gString))
		{
			gDetGinsesu.IdDs = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "cast_obce", out gString))
		{
			gDetGinsesu.CastObce = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "cor", out gString))
		{
			gDetGinsesu.CisloOrientacni = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "cpop", out gString))
		{
			gDetGinsesu.CisloPopisne = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "ico", out gString))
		{
			gDetGinsesu.Ico = gString;
		}
		if (ExtRegNactiPriznakPrevzit(logPorCislo, idReg, "ulice", out gString))
		{
			gDetGinsesu.Ulice = gString;
		}
		Log.Debug((GLogString)("obec " + gDetGinsesu.Obec.ToString()));
		Log.Debug((GLogString)("nazev " + gDetGinsesu.Nazev.ToString()));
		Log.Debug((GLogString)("psč " + gDetGinsesu.Psc.ToString()));
		Log.Debug((GLogString)("id_ds " + gDetGinsesu.IdDs.ToString()));
		Log.Debug((GLogString)("WriteGinsesuDetail " + gDetGinsesu.IdDs.ToString()));
		GString gString2 = new GString(12, isFixedLength: true);
		if (ixsEsu != "")
		{
			bool flag = gDetGinsesu.LzeOpravitSubjekt2(ixsEsu);
			bool flag2 = gDetGinsesu.LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit(ixsEsu);
			Log.Debug((GLogString)("LzeOpravitSubjekt2 " + flag.ToString()));
			Log.Debug((GLogString)("LzeDoplnitDataIsdsKSubjektuBezMoznostiOpravit " + flag2.ToString()));
			if (flag || flag2)
			{
				if (gDetGinsesu.Aktivita == 900)
				{
					gDetGinsesu.IxsEsu = "0000SE00000M";
					gString2 = gDetGinsesu.WriteGinsesuDetail();
				}
				else
				{
					gString2 = gDetGinsesu.WriteGinsesuDetail();
				}
			}
			else
			{
				return false;
			}
		}
		else
		{
			gString2 = gDetGinsesu.WriteGinsesuDetail();
		}
		Log.Debug((GLogString)("WriteGinsesuDetail konec " + gDetGinsesu.IxsEsu.ToString()));
		ExtRegZapisVysledekOvereni(logPorCislo, idReg, "ixs_esu", "ID ESU", gString2.ToString(), 100);
		return result;
	}

	public bool GetAresPrForma(GString overovaneIco, out string prForma)
	{
		return m_oAppLogic.GetAresPrForma(overovaneIco, out prForma);
	}

	public GString WriteGinsesuDleAres(GString ixsEsu, GString overovaneIco, out string chyba)
	{
		return m_oAppLogic.WriteGinsesuDleAres(ixsEsu, overovaneIco, out chyba);
	}

	public void UlozGinsare(GString ico, EsuEkonomickySubjektDataSet l_oResult, EsuEkonomickySubjektDataSet l_oResult2)
	{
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

	public bool ExtRegVyhodnotOvereniAresTore(GInt32 logPorCislo, GInt16 idReg, GString overovaneIco, out GString urlEsuVAres)
	{
		bool flag = false;
		urlEsuVAres = new GString("", createObject: true);
		GEsuExtData gEsuExtData = new GEsuExtData(UserProcess);
		EsuEkonomickySubjektDataSet detEkonomickyPracovisteslDataSet = gEsuExtData.DetailEkoSubjektu(overovaneIco, 1);
		EsuEkonomickySubjektDataSet esuEkonomickySubjektDataSet = gEsuExtData.DetailEkoSubjektu(overovaneIco, 2);
		UlozGinsare(overovaneIco, detEkonomickyPracovisteslDataSet, esuEkonomickySubjektDataSet);
		GDetGinsesu l_oEsu = new GDetGinsesu(UserProcess);
		UlozGinsare(overovaneIco, detEkonomickyPracovisteslDataSet, esuEkonomickySubjektDataSet);
		string text = "";
		if (esuEkonomickySubjektDataSet.EkonomickySubjekt.Count > 0 && detEkonomickyPracovisteslDataSet.EkonomickySubjekt.Count > 0)
		{
			if (esuEkonomickySubjektDataSet.EkonomickySubjekt[0].Priznaky_subjektu.ToString() != "")
			{
				flag = true;
				text = esuEkonomickySubjektDataSet.EkonomickySubjekt[0].Priznaky_subjektu.ToString().Substring(5, 1);
				detEkonomickyPracovisteslDataSet.EkonomickySubjekt[0].Priznaky_subjektu = (GString)(string)esuEkonomickySubjektDataSet.EkonomickySubjekt[0].Priznaky_subjektu;
			}
			if (esuEkonomickySubjektDataSet.EkonomickySubjekt[0].Dic.ToString() != "")
			{
				detEkonomickyPracovisteslDataSet.EkonomickySubjekt[0].Dic = (GString)(string)esuEkonomickySubjektDataSet.EkonomickySubjekt[0].Dic;
			}
		}
		if (text == "A")
		{
			text = "Ano";
		}
		if (text == "N")
		{
			text = "Ne";
		}
		bool flag2 = true;
		GString gString = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"nazev"), createObject: true);
		GString gString2 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"obec"), createObject: true);
		GString gString3 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"cast_obce"), createObject: true);
		GString gString4 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"ulice"), createObject: true);
		GString gString5 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"psc"), createObject: true);
		GString gString6 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"cor"), createObject: true);
		GString gString7 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"cpop"), createObject: true);
		GString gString8 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"prizdph"), createObject: true);
		GString gString9 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"dic"), createObject: true);
		GString gString10 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"dat_zaniku"), createObject: true);
		GString pr_forma = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"pr_forma"), createObject: true);
		GString gString11 = new GString(ExtRegNactiHodnotuPolozky(logPorCislo, idReg, (GString)"adresa_kod"), createObject: true);
		GDate datum_zaniku = GDate.Null;
		if (!gString10.IsNullOrEmpty && !gString10.Trim().IsNullOrEmpty)
		{
			datum_zaniku = GDate.Parse(gString10);
		}
		if (detEkonomickyPracovisteslDataSet.EkonomickySubjekt.Count <= 0)
		{
			flag2 = false;
		}
		bool flag3 = detEkonomickyPracovisteslDataSet.EkonomickySubjekt.Count > 0 && detEkonomickyPracovisteslDataSet.EkonomickySubjekt[0].ICO.Trim() == "";
		bool flag4 = esuEkonomickySubjektDataSet != null && esuEkonomickySubjektDataSet.EkonomickySubjekt.Count > 0 && esuEkonomickySubjektDataSet.EkonomickySubjekt[0].ICO.Trim() == "";
		if (flag3 && flag4)
		{
			flag2 = false;
		}
		if (flag2)
		{
			urlEsuVAres = new GEsuExtData(UserProcess).UrlDetailuEsuVRegistru(overovaneIco);
			DataTable source;
			if (flag && UserProcess.Configuration.GetDatabaseParameter("gin_extd_typsl", 1) == 2 | flag3)
			{
				source = ExtRegVyhodnotOvereniAres(overovaneIco, gString, gString2, gString3, gString4, gString5, gString6, gString7, gString11, gString8, gString9, datum_zaniku, pr_forma, esuEkonomickySubjektDataSet);
			}
			else
			{
				source = ExtRegVyhodnotOvereniAres(overovaneIco, gString, gString2, gString3, gString4, gString5, gString6, gString7, gString11, gString8, gString9, datum_zaniku, pr_forma, detEkonomickyPracovisteslDataSet);
			}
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
		return flag2;
	}
}
}
