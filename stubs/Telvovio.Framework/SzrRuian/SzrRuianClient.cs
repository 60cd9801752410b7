// Stand-in for Telvovio.SzrRuian.Client: the local RÚIAN address list (through the application server) and the RÚIAN address-by-code call through ISZR (answered from the ISZR register).
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr;
using Telvovio.SzrRuian.Interface;

namespace Telvovio.SzrRuian.Client
{
	public class GSzrsadr
	{
		private readonly IGSzrsadr m_oAppLogic;

		public GSzrsadr(GUserProcess userProcess)
		{
			m_oAppLogic = (IGSzrsadr)userProcess.CreateObject(typeof(IGSzrsadr));
		}

		public GSzrsadrDsDataSet SeznamAdres(GInt32 obecKod, params GFilter<ColSzrsadr>[] filters)
		{
			return m_oAppLogic.SeznamAdres(obecKod, filters);
		}
	}

	public class GRuianServices
	{
		private readonly GUserProcess m_oUserProcess;

		public GRuianServices(GUserProcess userProcess)
		{
			m_oUserProcess = userProcess;
		}

		/// <summary>Adresa podle kódu adresního místa (null, není-li v RÚIAN)</summary>
		public GSzrsadrDsDataSet.SeznamRow GetRowAdresaDleKodu(int adresaKod, string agendovaRole, string duvod)
		{
			GRuianAdresa adresa = ((GIszrRegistr)m_oUserProcess.CreateObject(typeof(GIszrRegistr))).Adresa(adresaKod);
			return adresa == null ? null : PridejAdresu(new GSzrsadrDsDataSet(), adresa);
		}

		public static GSzrsadrDsDataSet.SeznamRow PridejAdresu(GSzrsadrDsDataSet ds, GRuianAdresa a)
		{
			GSzrsadrDsDataSet.SeznamRow r = ds.Seznam.NewRow();
			r.adresni_misto_kod = a.Kod;
			r.obec_kod = a.ObecKod;
			r.obec_nazev = a.Obec;
			r.cast_obce_nazev = a.CastObce;
			r.ulice_nazev = a.Ulice;
			r.cislo_domovni = a.CisloDomovni;
			if (a.CisloOrientacni != 0)
				r.cislo_orientacni = a.CisloOrientacni;
			r.cislo_or_pismeno = a.CisloOrientacniPismeno;
			r.posta_kod = a.Psc;
			ds.Seznam.Rows.Add(r);
			return r;
		}
	}
}
