// Stand-in for the ESU application server: the VAT-payer register of MFČR (CRPDPH) as records the caller fills, and the payers (EKOSDIC) and published accounts (EKOSDUC) taken over from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEkosduc, IGEkosdic
	{
		/// <summary>Registr plátců DPH (CRPDPH): plátci a jejich zveřejněné účty, jak je naplní volající</summary>
		public List<GrozhraniCRPDPHTypes.InformaceOPlatciType> RegistrPlatcuDph { get; } = new List<GrozhraniCRPDPHTypes.InformaceOPlatciType>();

		private readonly GEkosdicDataSet.SeznamDataTable m_oEkosdic = new GEkosdicDataSet.SeznamDataTable();
		private readonly GEkosducDataSet.SeznamDataTable m_oEkosduc = new GEkosducDataSet.SeznamDataTable();

		private GrozhraniCRPDPHTypes.InformaceOPlatciType NajdiPlatce(GString dic)
		{
			string cislo = Txt(DicZformatuj(dic, true));
			return RegistrPlatcuDph.FirstOrDefault(p => Txt(DicZformatuj(p.dic, true)) == cislo);
		}

		private GEkosdicDataSet.SeznamRow NajdiEkosdic(GDecimal dicCz)
		{
			return dicCz.IsNull ? null : m_oEkosdic.FirstOrDefault(r => !r.dic_cz.IsNull && (decimal)r.dic_cz == (decimal)dicCz);
		}

		private static string BuTxt(GrozhraniCRPDPHTypes.UcetType ucet)
		{
			return (string.IsNullOrEmpty(ucet.predcisli) ? "" : ucet.predcisli + "-") + ucet.cislo + "/" + ucet.kodBanky;
		}

		public GEkosducDataSet.SeznamDataTable Seznam(GFilter<FilterEkosduc>[] filters)
		{
			return GFiltr.VyberKopii(m_oEkosduc, filters, f => f == FilterEkosduc.DIC ? "dic_cz" : f.ToString());
		}

		public GEkosdicDataSet.SeznamDataTable Seznam(GFilter<FilterEkosdic>[] filters)
		{
			return GFiltr.VyberKopii(m_oEkosdic, filters);
		}

		/// <summary>Dotaz do registru; adresa služby a proxy se v této instalaci nepoužijí, registr je v paměti.</summary>
		public GrozhraniCRPDPHTypes.StatusType GetNespolehlivyPlatce(List<string> dic, string url, GProxyType proxyT, string proxyServer, string proxyUser, string proxyPasswd, out GrozhraniCRPDPHTypes.InformaceOPlatciType[] statutPlatceDph)
		{
			statutPlatceDph = dic.Select(d => NajdiPlatce(d) ?? new GrozhraniCRPDPHTypes.InformaceOPlatciType
			{
				dic = DicZformatuj(d, true),
				nespolehlivyPlatce = GrozhraniCRPDPHTypes.NespolehlivyPlatceType.NENALEZEN,
				zverejneneUcty = new GrozhraniCRPDPHTypes.UcetType[0]
			}).ToArray();
			return new GrozhraniCRPDPHTypes.StatusType { statusCode = 0 };
		}

		/// <summary>Převezme z registru stav plátců a jejich zveřejněné účty; vrací 0, 1 (DIČ v registru není) nebo 2 (neplatné DIČ).</summary>
		public int OverDicDph(List<string> listDic)
		{
			int chyba = 0;
			foreach (string dic in listDic)
			{
				GDecimal dicCz = GetDicCz(dic, true);
				if (dicCz.IsNull)
				{
					chyba = 2;
					continue;
				}
				GEkosdicDataSet.SeznamRow platce = NajdiEkosdic(dicCz);
				if (platce == null)
				{
					platce = m_oEkosdic.NewRow();
					m_oEkosdic.Rows.Add(platce);
				}
				platce.dic = DicZformatuj(dic, false);
				platce.dic_cz = dicCz;
				platce.dat_dotazu = DateTime.Now;
				foreach (GEkosducDataSet.SeznamRow ucet in m_oEkosduc.Where(r => (decimal)r.dic_cz == (decimal)dicCz).ToList())
					m_oEkosduc.Rows.Remove(ucet);

				GrozhraniCRPDPHTypes.InformaceOPlatciType registr = NajdiPlatce(dic);
				if (registr == null)
				{
					platce.priz_nesp_pla = GInt16.Null;
					chyba = Math.Max(chyba, 1);
					continue;
				}
				platce.priz_nesp_pla = registr.nespolehlivyPlatce == GrozhraniCRPDPHTypes.NespolehlivyPlatceType.ANO ? 1 : 0;
				platce.dat_zver_nesp = registr.datumZverejneniNespolehlivosti.HasValue ? new GDateTime(registr.datumZverejneniNespolehlivosti.Value) : GDateTime.Null;
				platce.cislo_fu = registr.cisloFu;
				foreach (GrozhraniCRPDPHTypes.UcetType u in registr.zverejneneUcty ?? new GrozhraniCRPDPHTypes.UcetType[0])
				{
					GEkosducDataSet.SeznamRow ucet = m_oEkosduc.NewRow();
					ucet.dic_cz = dicCz;
					ucet.bu_txt = BuTxt(u);
					ucet.dat_zverejneni_od = u.datumZverejneni;
					ucet.dat_zverejneni_do = u.datumZverejneniUkonceni.HasValue ? new GDate(u.datumZverejneniUkonceni.Value) : GDate.Null;
					m_oEkosduc.Rows.Add(ucet);
				}
			}
			return chyba;
		}

		public string GetErrTxt(int i)
		{
			switch (i)
			{
				case 0:
					return "";
				case 1:
					return "DIČ nebylo v registru plátců DPH nalezeno.";
				case 2:
					return "Neplatné DIČ.";
				default:
					return "Neznámá chyba registru plátců DPH " + i + ".";
			}
		}

		public GInt16 GetPrizNespPla(GString dic)
		{
			GEkosdicDataSet.SeznamRow platce = NajdiEkosdic(GetDicCz(dic, true));
			return platce == null ? GInt16.Null : platce.priz_nesp_pla;
		}

		public GInt32 GetPocetUctu(GString dic)
		{
			GDecimal dicCz = GetDicCz(dic, true);
			return dicCz.IsNull ? 0 : m_oEkosduc.Count(r => (decimal)r.dic_cz == (decimal)dicCz);
		}

		/// <summary>DIČ bez mezer, velkými písmeny; na přání bez dvoupísmenného kódu státu</summary>
		public GString DicZformatuj(GString dic, bool oriznoutPrvniDvaZnaky)
		{
			if ((object)dic == null || dic.IsNull)
				return GString.Null;
			string text = dic.BaseValue.Replace(" ", "").ToUpperInvariant();
			if (oriznoutPrvniDvaZnaky && text.Length > 2 && char.IsLetter(text[0]) && char.IsLetter(text[1]))
				text = text.Substring(2);
			return new GString(text);
		}

		public GDecimal GetDicCz(GString dic, bool oriznoutPrvniDvaZnaky)
		{
			decimal cislo;
			return decimal.TryParse(Txt(DicZformatuj(dic, oriznoutPrvniDvaZnaky)), NumberStyles.None, CultureInfo.InvariantCulture, out cislo) ? new GDecimal(cislo) : GDecimal.Null;
		}

		public bool BylDnesDotazDoRegistru(GString dic)
		{
			GEkosdicDataSet.SeznamRow platce = NajdiEkosdic(GetDicCz(dic, true));
			return platce != null && !platce.dat_dotazu.IsNull && platce.dat_dotazu.Value.Date == DateTime.Today;
		}

		/// <summary>Stav účtu plátce podle údajů převzatých z registru; datum je počátek nespolehlivosti nebo konec zveřejnění účtu.</summary>
		public RegDphStatusBU OverUcetVRegistru(GString dic, GString buTxt, out GDateTime datNezvNesp)
		{
			datNezvNesp = GDateTime.Null;
			GDecimal dicCz = GetDicCz(dic, true);
			GEkosdicDataSet.SeznamRow platce = NajdiEkosdic(dicCz);
			if (platce == null || platce.priz_nesp_pla.IsNull)
				return RegDphStatusBU.NeniVRegistru;
			if (platce.priz_nesp_pla == 1)
			{
				datNezvNesp = platce.dat_zver_nesp;
				return RegDphStatusBU.NespolehlivyPlatce;
			}
			GEkosducDataSet.SeznamRow ucet = m_oEkosduc.FindBydic_czbu_txt((decimal)dicCz, Txt(buTxt));
			if (ucet == null || ucet.dat_zverejneni_od > DateTime.Today)
				return RegDphStatusBU.Nezverejnen;
			if (!ucet.dat_zverejneni_do.IsNull && ucet.dat_zverejneni_do < DateTime.Today)
			{
				datNezvNesp = new GDateTime(ucet.dat_zverejneni_do.Value);
				return RegDphStatusBU.Nezverejnen;
			}
			return RegDphStatusBU.Zverejnen;
		}

		public EsuEkonomickySubjektDphDataSet DetailEkoSubjektuDph(GString dic)
		{
			GrozhraniCRPDPHTypes.InformaceOPlatciType[] info;
			GetNespolehlivyPlatce(new List<string> { dic }, "", GProxyType.None, "", "", "", out info);
			EsuEkonomickySubjektDphDataSet ds = new EsuEkonomickySubjektDphDataSet();
			EsuEkonomickySubjektDphDataSet.PlatceDphRow platce = ds.PlatceDph.NewRow();
			platce.dic = info[0].dic;
			platce.nespolehlivy_platce = info[0].nespolehlivyPlatce.ToString();
			platce.dat_zver_nesp = info[0].datumZverejneniNespolehlivosti.HasValue ? new GDateTime(info[0].datumZverejneniNespolehlivosti.Value) : GDateTime.Null;
			platce.cislo_fu = info[0].cisloFu;
			ds.PlatceDph.Rows.Add(platce);
			foreach (GrozhraniCRPDPHTypes.UcetType u in info[0].zverejneneUcty ?? new GrozhraniCRPDPHTypes.UcetType[0])
			{
				EsuEkonomickySubjektDphDataSet.UcetPlatceRow ucet = ds.UcetPlatce.NewRow();
				ucet.bu_txt = BuTxt(u);
				ucet.dat_zverejneni_od = u.datumZverejneni;
				ucet.dat_zverejneni_do = u.datumZverejneniUkonceni.HasValue ? new GDate(u.datumZverejneniUkonceni.Value) : GDate.Null;
				ds.UcetPlatce.Rows.Add(ucet);
			}
			return ds;
		}
	}
}
