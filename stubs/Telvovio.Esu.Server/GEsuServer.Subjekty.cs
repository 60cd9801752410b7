// Stand-in for the ESU application server: the subjects (GINSESU), with only the columns gord_esu reads and writes.
using System;
using System.Linq;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer
	{
		/// <summary>Subjekty ESU</summary>
		private readonly DetailEsuDataSet.DetailEsuDataTable m_oSubjekty = new DetailEsuDataSet.DetailEsuDataTable();

		/// <summary>Založí aktivní subjekt s dalším identifikátorem v řadě.</summary>
		private DetailEsuDataSet.DetailEsuRow NovySubjekt()
		{
			int n = m_oSubjekty.Count == 0 ? 1 : m_oSubjekty.Max(r => int.Parse(r.ixs_esu.BaseValue.Substring(3))) + 1;
			DetailEsuDataSet.DetailEsuRow esu = m_oSubjekty.NewRow();
			esu.ixs_esu = "ESU" + n.ToString("D9");
			esu.aktivita = 100;
			esu.dat_zal = DateTime.Now;
			m_oSubjekty.Rows.Add(esu);
			return esu;
		}
	}
}
