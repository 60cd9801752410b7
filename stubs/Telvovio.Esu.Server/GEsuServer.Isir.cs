// Stand-in for the ESU application server: the insolvency register ISIR as records the caller fills (proceedings, events, states, related proceedings, documents), searched by the criteria given.
using System.Collections.Generic;
using System.IO;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGInsolvencniRizeni
	{
		/// <summary>ISIR: řízení, jejich události, číselník stavů a související řízení, jak je naplní volající</summary>
		public InsolvencniRizeniDataSet Isir { get; } = new InsolvencniRizeniDataSet();

		/// <summary>Dokumenty ISIR podle adresy</summary>
		public Dictionary<string, byte[]> IsirDokumenty { get; } = new Dictionary<string, byte[]>();

		public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev)
		{
			return SeznamInsolvencnichRizeni(ico, rodneCislo, nazev, GString.Null, GString.Null, GString.Null, GDate.Null);
		}

		public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GString ulice, GString cpop, GDate datNar)
		{
			List<GFilter<string>> filtry = KriteriaDluznika(ico, rodneCislo, nazev, mesto, datNar);
			GFiltr.Pridej(filtry, "ulice", ulice, OperatorEnum.LikeIgnoreCase);
			GFiltr.Pridej(filtry, "cpop", cpop);
			return GFiltr.VyberKopii(Isir.SeznamInsolvencnichRizeni, filtry.ToArray());
		}

		public InsolvencniRizeniDataSet.SeznamInsolvencnichRizeniDataTable SeznamInsolvencnichRizeni(GString ico, GString rodneCislo, GString nazev, GString mesto, GDateTime datumNarozeni, GString spisZnacka, GInt16 stavRizeni, GDateTime datZmenaOd, GDate datNar)
		{
			List<GFilter<string>> filtry = KriteriaDluznika(ico, rodneCislo, nazev, mesto, datNar);
			if ((object)datumNarozeni != null && !datumNarozeni.IsNull)
				filtry.Add(new GFilter<string>("dat_nar", new GDate(datumNarozeni.Value)));
			GFiltr.Pridej(filtry, "spis_znacka", spisZnacka);
			GFiltr.Pridej(filtry, "druh_stav_rizeni", stavRizeni);
			GFiltr.Pridej(filtry, "dat_zmeny", datZmenaOd, OperatorEnum.OpGe);
			return GFiltr.VyberKopii(Isir.SeznamInsolvencnichRizeni, filtry.ToArray());
		}

		private static List<GFilter<string>> KriteriaDluznika(GString ico, GString rodneCislo, GString nazev, GString mesto, GDate datNar)
		{
			List<GFilter<string>> filtry = new List<GFilter<string>>();
			GFiltr.Pridej(filtry, "ico", ico);
			GFiltr.Pridej(filtry, "rc", rodneCislo);
			GFiltr.Pridej(filtry, "nazev", nazev, OperatorEnum.LikeIgnoreCase);
			GFiltr.Pridej(filtry, "obec", mesto, OperatorEnum.LikeIgnoreCase);
			GFiltr.Pridej(filtry, "dat_nar", datNar);
			return filtry;
		}

		public InsolvencniRizeniDataSet.DetailInsolvencnihoRizeniDataTable DetailInsolvencnihoRizeni(GString spisZnacka)
		{
			return GFiltr.VyberKopii(Isir.DetailInsolvencnihoRizeni, new[] { new GFilter<string>("spis_znacka", spisZnacka) });
		}

		public InsolvencniRizeniDataSet.CiselnikStavRizeniDataTable CiselnikStavRizeni()
		{
			return GFiltr.VyberKopii(Isir.CiselnikStavRizeni, new GFilter<string>[0]);
		}

		public InsolvencniRizeniDataSet.SouvisejiciRizeniDataTable SeznamSouvisejicichRizeni(string spisZnacka)
		{
			return GFiltr.VyberKopii(Isir.SouvisejiciRizeni, new[] { new GFilter<string>("spis_znacka", new GString(spisZnacka)) });
		}

		/// <summary>Proxy se nepoužije: dokumenty jsou v paměti.</summary>
		public byte[] StahniSoubor(string url, GProxyType proxyAuthType, string proxyUserName, string proxyPassword, string proxyUrl, out string koncovka)
		{
			return StahniSoubor(url, out koncovka);
		}

		/// <summary>Obsah dokumentu a jeho koncovka (z adresy, bez tečky); null, když dokument v ISIR není</summary>
		public byte[] StahniSoubor(string url, out string koncovka)
		{
			byte[] obsah;
			koncovka = "";
			if (url == null || !IsirDokumenty.TryGetValue(url, out obsah))
				return null;
			koncovka = Path.GetExtension(url.Split('?')[0]).TrimStart('.');
			return obsah;
		}
	}
}
