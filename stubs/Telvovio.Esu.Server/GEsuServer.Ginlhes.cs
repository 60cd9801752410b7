// Stand-in for the ESU application server: the log of the purpose of subject searches (GINLHES).
using System;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGGinlhes
	{
		private readonly GGinlhesDataSet.SeznamDataTable m_oGinlhes = new GGinlhesDataSet.SeznamDataTable();

		public void Zapis(string dotaz1, string dotaz2, string dotaz3, int duvodHes, string duvodTxt, string ixp, string aktZnacka, string duvodUziv)
		{
			GGinlhesDataSet.SeznamRow row = m_oGinlhes.NewRow();
			row.por = m_oGinlhes.Count == 0 ? 1 : m_oGinlhes.Max(r => (int)r.por) + 1;
			row.dotaz_1 = dotaz1;
			row.dotaz_2 = dotaz2;
			row.dotaz_3 = dotaz3;
			row.duvod_hes = duvodHes;
			row.duvod_txt = duvodTxt;
			row.ixp = ixp;
			row.akt_znacka = aktZnacka;
			row.duvod_uziv = duvodUziv;
			row.ixs_ref = UserProcess.SessionInfo.IxsRef;
			row.dat_hled = DateTime.Now;
			m_oGinlhes.Rows.Add(row);
		}

		public GGinlhesDataSet.SeznamDataTable Seznam(GFilter<FilterGinlhes>[] filters)
		{
			return GFiltr.VyberKopii(m_oGinlhes, filters);
		}
	}
}
