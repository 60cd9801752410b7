// Stand-in for the ESU application server: the Slovak register of public-administration subjects and eDesk boxes (ÚPVS) as records the caller fills, and subjects written from it.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuPsr
	{
		/// <summary>ÚPVS: slovenské subjekty a jejich schránky eDesk, jak je naplní volající</summary>
		public GUpvsSubjektDataTable Upvs { get; } = new GUpvsSubjektDataTable();

		private List<GUpvsSubjektRow> HledejUpvs(GDohledaniSkSubjektuPodleKriteriiInputDto kriteria)
		{
			List<GFilter<string>> filtry = new List<GFilter<string>>();
			GFiltr.Pridej(filtry, "uri", kriteria.uri);
			GFiltr.Pridej(filtry, "ico", kriteria.ico);
			GFiltr.Pridej(filtry, "nazev", kriteria.nazev, OperatorEnum.Contains);
			GFiltr.Pridej(filtry, "obec", kriteria.obec, OperatorEnum.Contains);
			return GFiltr.Vyber(Upvs, filtry.ToArray()).Cast<GUpvsSubjektRow>().ToList();
		}

		/// <summary>
		/// Zapíše URI schránky do subjektu, jen je-li subjekt v ÚPVS právnická osoba s aktivní schránkou; bez ixsEsu subjekt založí podle ÚPVS.
		/// Vrací ixs subjektu, nebo Null, když se nezapsalo nic.
		/// </summary>
		public GString WriteDetailEsuDleIdUri(GString ixsEsu, GString idUri)
		{
			GUpvsSubjektRow sk = Txt(idUri) == "" ? null : HledejUpvs(new GDohledaniSkSubjektuPodleKriteriiInputDto { uri = idUri }).FirstOrDefault();
			if (sk == null || !sk.pravnicka_osoba || !sk.aktivni_schranka)
				return GString.Null;
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow esu;
			if (Txt(ixsEsu) == "")
			{
				esu = NovySubjekt();
				esu.typ_esu = 10;
				esu.nazev = sk.nazev;
				esu.ico = sk.ico;
				esu.obec = sk.obec;
				esu.ulice = sk.ulice;
				esu.psc = sk.psc;
			}
			else
			{
				esu = Radek(ixsEsu);
				if (esu == null)
					return GString.Null;
			}
			esu.id_ds = sk.uri;
			DokonciZapis(esu, GString.Null);
			return esu.ixs_esu;
		}

		public GServiceListResponse<GDohledaneSkSubjektyDto> DohledaniSkSubjektuPodleKriterii(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq)
		{
			return new GServiceListResponse<GDohledaneSkSubjektyDto> { Data = HledejUpvs(rq.Data).Select(r => new GDohledaneSkSubjektyDto
			{
				uri = r.uri,
				ico = r.ico,
				nazev = r.nazev,
				obec = r.obec,
				ulice = r.ulice,
				psc = r.psc,
				pravnicka_osoba = r.pravnicka_osoba,
				aktivni_schranka = r.aktivni_schranka
			}).ToList() };
		}

		/// <summary>Nalezené subjekty, které odpovídají subjektu ESU: podle IČO, a nemá-li ho, podle názvu a obce.</summary>
		public List<GDohledaneSkSubjektyDto> PorovnejDohledaneSubjekty(List<GDohledaneSkSubjektyDto> dohledaneSubjekty, DetailEsuDto esu)
		{
			if (Txt(esu.ico) != "")
				return dohledaneSubjekty.Where(s => Stejne(s.ico, esu.ico)).ToList();
			return dohledaneSubjekty.Where(s => Stejne(s.nazev, esu.nazev) && (Txt(esu.obec) == "" || Stejne(s.obec, esu.obec))).ToList();
		}

		public GServiceActionResponse<GOvereniZdaMaUriAktivniSchrankuNaDorucovaniDto> OvereniZdaMaUriAktivniSchrankuNaDorucovani(GServiceActionRequest<GDohledaniSkSubjektuPodleKriteriiInputDto> rq)
		{
			List<GUpvsSubjektRow> nalezene = HledejUpvs(rq.Data);
			GUpvsSubjektRow sk = nalezene.FirstOrDefault(r => r.aktivni_schranka) ?? nalezene.FirstOrDefault();
			return new GServiceActionResponse<GOvereniZdaMaUriAktivniSchrankuNaDorucovaniDto>
			{
				Data = new GOvereniZdaMaUriAktivniSchrankuNaDorucovaniDto { uri = sk == null ? rq.Data.uri : sk.uri, ma_aktivni_schranku = sk != null && sk.aktivni_schranka }
			};
		}

		/// <summary>Ověření schránky eDesk podle URI; adresa služby se nevolá, schránky jsou v ÚPVS.</summary>
		public GServiceActionResponse<OverEDeskSchrankuOutputDto> OverEDeskSchranku(GServiceActionRequest<OverEDeskSchrankuInputDto> rq)
		{
			GUpvsSubjektRow sk = Txt(rq.Data.uri) == "" ? null : HledejUpvs(new GDohledaniSkSubjektuPodleKriteriiInputDto { uri = rq.Data.uri }).FirstOrDefault();
			return new GServiceActionResponse<OverEDeskSchrankuOutputDto>
			{
				Data = new OverEDeskSchrankuOutputDto { uri = rq.Data.uri, existuje = sk != null, aktivni = sk != null && sk.aktivni_schranka }
			};
		}
	}

	public class GUpvsSubjektDataTable : GDataTable<GUpvsSubjektRow> { }

	public class GUpvsSubjektRow : GDataRow
	{
		public GUpvsSubjektRow(DataRowBuilder builder) : base(builder) { }

		public GString uri { get { return Get<GString>(); } set { Set(value); } }
		public GString ico { get { return Get<GString>(); } set { Set(value); } }
		public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		public GString obec { get { return Get<GString>(); } set { Set(value); } }
		public GString ulice { get { return Get<GString>(); } set { Set(value); } }
		public GString psc { get { return Get<GString>(); } set { Set(value); } }
		public GBoolean pravnicka_osoba { get { return Get<GBoolean>(); } set { Set(value); } }
		public GBoolean aktivni_schranka { get { return Get<GBoolean>(); } set { Set(value); } }
	}
}
