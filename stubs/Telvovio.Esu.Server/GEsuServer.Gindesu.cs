// Stand-in for the ESU application server: the representatives (ZO) of subjects, table GINDESU (IGDetGindesu).
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGDetGindesu
	{
		/// <summary>Zastupující osoby subjektů</summary>
		public SeznamZastupnychOsobDataSet.SeznamZastupnychOsobDataTable ZastupneOsoby { get; } = new SeznamZastupnychOsobDataSet.SeznamZastupnychOsobDataTable();

		private SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow ZastupnaOsoba(GString ixsEsu, GString lic, GInt16 poradi)
		{
			return ZastupneOsoby.FirstOrDefault(r => Stejne(r.ixs_esu, ixsEsu) && Stejne(r.lic, lic) && r.poradi == poradi);
		}

		private SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow UlozenaZastupnaOsoba(GString ixsEsu, GString lic, GInt16 poradi)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r = ZastupnaOsoba(ixsEsu, lic, poradi);
			if (r == null)
				throw new GNonFatalException("Zastupující osoba " + ixsEsu + "/" + lic + "/" + poradi + " neexistuje.");
			return r;
		}

		/// <summary>Uložená ZO s tímto klíčem, jinak nová s dalším pořadím v rámci subjektu a licence</summary>
		private SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow ZapisovanaZastupnaOsoba(GString ixsEsu, GString lic, GInt16 poradi)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r = poradi == null || poradi.IsNull || poradi.Value < 0 ? null : ZastupnaOsoba(ixsEsu, lic, poradi);
			if (r != null)
				return r;
			r = ZastupneOsoby.NewRow();
			r.ixs_esu = ixsEsu;
			r.lic = lic;
			r.poradi = (short)(ZastupneOsoby.Where(z => Stejne(z.ixs_esu, ixsEsu) && Stejne(z.lic, lic))
				.Select(z => z.poradi.BaseValue).DefaultIfEmpty((short)0).Max() + 1);
			r.aktivita = 100;
			ZastupneOsoby.Rows.Add(r);
			return r;
		}

		/// <summary>Zaznamená, kdo ZO změnil, a vrátí její klíč</summary>
		private IGDbType[] Klic(SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r)
		{
			r.zmenu_prov = UserProcess.SessionInfo.IxsSu;
			return new IGDbType[] { r.ixs_esu, r.lic, r.poradi };
		}

		public GString CreateZastTxt(GString titulPred, GString jmeno, GString prijmeni, GString titulZa)
		{
			string text = string.Join(" ", new[] { titulPred, jmeno, prijmeni }.Select(Txt).Where(s => s != ""));
			return new GString(Txt(titulZa) == "" ? text : text + ", " + Txt(titulZa));
		}

		/// <summary>Útvar datové schránky, za ním osoba, je-li zadána</summary>
		public GString CreateZastTxtDS(GString utvar, GString titulPred, GString jmeno, GString prijmeni, GString titulZa, GInt16 typZO)
		{
			string osoba = CreateZastTxt(titulPred, jmeno, prijmeni, titulZa);
			return new GString(Txt(utvar) + (osoba == "" ? "" : " - " + osoba));
		}

		public bool ExistujiZastupneOsobyKExtSubjektu(GString ixsEsu, GInt16 porZast, GString licZast)
		{
			return ZastupneOsoby.Any(r => Stejne(r.ixs_esu, ixsEsu)
				&& (porZast == null || porZast.IsNull || r.poradi == porZast) && (licZast == null || licZast.IsNull || Stejne(r.lic, licZast)));
		}

		public void NastavAktivituZastupneOsoby(GString ixsEsu, GString lic, GInt32 poradi, GInt16 aktivita)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r = UlozenaZastupnaOsoba(ixsEsu, lic, new GInt16(poradi.Value));
			r.aktivita = aktivita;
			Klic(r);
		}

		public void OpravObalkovouAdresu(GString ixsEsu, GString licZast, GInt32 porZast, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r = UlozenaZastupnaOsoba(ixsEsu, licZast, new GInt16(porZast.Value));
			r.st0 = st0; r.st1 = st1; r.st2 = st2; r.st3 = st3; r.st4 = st4; r.st5 = st5; r.st6 = st6; r.st7 = st7;
			Klic(r);
		}

		public void ReadGindesuDetail(GString ixsEsu, GString lic, GInt16 poradi, ref GString outIxsEsu, ref GString outLic, ref GInt16 outPoradi,
			ref GString poznamka, ref GString prijmeni, ref GString jmeno, ref GString funkce, ref GString telefon, ref GString eMail, ref GString fax,
			ref GString st0, ref GString st1, ref GString st2, ref GString st3, ref GString st4, ref GString st5, ref GString st6, ref GString st7,
			ref GString titulPred, ref GString titulZa, ref GInt16 aktivita, ref GString idVnitrAdr, ref GString zastTxt, ref GString utvar, ref GInt16 typZO)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r = UlozenaZastupnaOsoba(ixsEsu, lic, poradi);
			outIxsEsu = r.ixs_esu; outLic = r.lic; outPoradi = r.poradi; poznamka = r.poznamka; prijmeni = r.prijmeni; jmeno = r.jmeno;
			funkce = r.funkce; telefon = r.tel; eMail = r.mail; fax = r.fax; st0 = r.st0; st1 = r.st1; st2 = r.st2; st3 = r.st3; st4 = r.st4;
			st5 = r.st5; st6 = r.st6; st7 = r.st7; titulPred = r.tit_pred; titulZa = r.tit_za; aktivita = r.aktivita; idVnitrAdr = r.id_vnitr_adr;
			zastTxt = r.zast_txt; utvar = r.utvar; typZO = r.typ_zo;
		}

		/// <summary>Seznam podle filtrů; s logováním GDPR zapíše zobrazení každé ZO do historie jejího subjektu</summary>
		public SeznamZastupnychOsobDataSet SeznamZastupnychOsob(GString ixp, bool logovatGdpr, GFilter<ColGindesu>[] filters)
		{
			SeznamZastupnychOsobDataSet ds = new SeznamZastupnychOsobDataSet();
			GFiltr.VyberDo(ds.SeznamZastupnychOsob, ZastupneOsoby, filters, f => f == ColGindesu.IxsEsu ? "ixs_esu" : f.ToString().ToLower());
			if (logovatGdpr)
				foreach (SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r in ds.SeznamZastupnychOsob)
					PridejZmenuDoHistorieZoGdpr(r.ixs_esu, r.lic, r.poradi, GInt16.Null, r.typ_zo, EsuZoZmenaHistorie.GDPR_VyvolaniZoGdpr, UserProcess.SessionInfo.TypAg, 0, ixp);
			return ds;
		}

		public IGDbType[] WriteGindesuDetail(GString ixsEsu, GString lic, GInt16 poradi, GString poznamka, GString prijmeni, GString jmeno, GString funkce,
			GString telefon, GString eMail, GString fax, GString st0, GString st1, GString st2, GString st3, GString st4, GString st5, GString st6, GString st7,
			GString titulPred, GString titulZa, GInt16 aktivita, GString idVnitrAdr, GString utvar, GInt16 typZo)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r = ZapisovanaZastupnaOsoba(ixsEsu, lic, poradi);
			r.poznamka = poznamka; r.prijmeni = prijmeni; r.jmeno = jmeno; r.funkce = funkce; r.tel = telefon; r.mail = eMail; r.fax = fax;
			r.st0 = st0; r.st1 = st1; r.st2 = st2; r.st3 = st3; r.st4 = st4; r.st5 = st5; r.st6 = st6; r.st7 = st7;
			r.tit_pred = titulPred; r.tit_za = titulZa; r.aktivita = aktivita; r.id_vnitr_adr = idVnitrAdr; r.utvar = utvar; r.typ_zo = typZo;
			r.zast_txt = Txt(utvar) == "" ? CreateZastTxt(titulPred, jmeno, prijmeni, titulZa) : CreateZastTxtDS(utvar, titulPred, jmeno, prijmeni, titulZa, typZo);
			return Klic(r);
		}

		/// <summary>ZO organizační jednotky datové schránky: uložená se stejným ID vnitřní adresace, jinak nová s licencí uživatele</summary>
		public IGDbType[] WriteGindesuDetailDleDs(GString ixsEsu, GString idVnitrAdr, GString utvar, GInt16 typZo)
		{
			SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow r = ZastupneOsoby.FirstOrDefault(z => Stejne(z.ixs_esu, ixsEsu) && Stejne(z.id_vnitr_adr, idVnitrAdr)) ?? ZapisovanaZastupnaOsoba(ixsEsu, UserProcess.SessionInfo.LicAdr, GInt16.Null);
			r.id_vnitr_adr = idVnitrAdr; r.utvar = utvar; r.typ_zo = typZo;
			r.zast_txt = CreateZastTxtDS(utvar, r.tit_pred, r.jmeno, r.prijmeni, r.tit_za, typZo);
			return Klic(r);
		}
	}
}
