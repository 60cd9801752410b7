// Stand-in for the ESU application server: the list of subjects with their representatives for the pick windows (IGGinsesuPol; its GDPR log goes into the subject history) and the code list of ISZR verification levels (IGGincses).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Telvovio.ControlsLogic.Interface;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGGinsesuPol, IGGincses
	{
		/// <summary>Číselník stupňů ověření v ISZR (GINCSES)</summary>
		public GGincsesDataSet.SeznamDataTable StupneOvereni { get; } = new GGincsesDataSet.SeznamDataTable();

		GGincsesDataSet.SeznamDataTable IGGincses.ReadData()
		{
			return GFiltr.VyberKopii(StupneOvereni, new GFilter<string>[0]);
		}

		/// <summary>Řádek za každou zastupující osobu subjektu, subjekt bez ZO jedním řádkem; pak filtry</summary>
		public IList<GGinsesuPolDto> GetData(GFilter<FilterGinsesuPol>[] filters)
		{
			DataTable seznam = new GGinsesuPolDto[0].ToDataTable();
			foreach (SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow s in Subjekty.Where(r => r.RowState != DataRowState.Deleted))
			{
				var zastupci = ZastupneOsoby.Where(z => z.RowState != DataRowState.Deleted && Stejne(z.ixs_esu, s.ixs_esu)).ToList();
				foreach (SeznamZastupnychOsobDataSet.SeznamZastupnychOsobRow z in zastupci.DefaultIfEmpty())
				{
					DataRow r = seznam.NewRow();
					GDataTable.KopirujSloupce(s, r);
					r["rc"] = s.rodne_cislo.DbValue;
					r["stat_txt"] = Staty.Where(st => st.stat == s.stat).Select(st => st.nazev.DbValue).FirstOrDefault() ?? DBNull.Value;
					r["num_zast"] = zastupci.Count;
					r["anonymizovano"] = false;
					if (z != null)
					{
						r["lic"] = z.lic.DbValue;
						r["por_zast"] = z.poradi.DbValue;
						r["zast_txt"] = z.zast_txt.DbValue;
						r["aktivita_zast"] = z.aktivita.DbValue;
						r["typ_zo"] = z.typ_zo.DbValue;
					}
					seznam.Rows.Add(r);
				}
			}
			return GFiltr.Vyber(seznam, filters, SloupecSeznamu).Select(r => r.ToDto<GGinsesuPolDto>()).ToList();
		}

		/// <summary>Zobrazené řádky jdou do historie subjektů jako nahlédnutí (GDPR)</summary>
		public void ZalogujEsu(GServiceActionRequest<GGinsesuPolZalogujGDPRDto> request)
		{
			DataTable seznam = request.Data.seznam.ToDataTable();
			foreach (DataRow r in seznam.Rows)
				r["ixp"] = (object)request.Data.ixp == null ? DBNull.Value : request.Data.ixp.DbValue;
			ZalogujGdpr(seznam, EsuZmenaHistorie.EsuGdpr, "", "", "", "lic", "", "", "", "");
		}

		/// <summary>Sloupec filtru: ixsEsu → ixs_esu; verifikace a ixp (dokument, pro který se seznam čte) sloupec nemají, rychlý filtr hledá v názvu</summary>
		private static string SloupecSeznamu(FilterGinsesuPol filtr)
		{
			if (filtr == FilterGinsesuPol.verifikace || filtr == FilterGinsesuPol.ixp)
				return null;
			if (filtr == FilterGinsesuPol.fastFilter)
				return "nazev";
			return Regex.Replace(filtr.ToString(), "[A-Z]", m => "_" + m.Value.ToLower());
		}
	}
}
