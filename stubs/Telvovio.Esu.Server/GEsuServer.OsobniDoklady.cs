// Stand-in for the ESU application server, area personal ID documents of subjects, held in memory.
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.Esu.Interface.GOsobniDokladyDataSet;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGOsobniDoklady
	{
		private readonly SeznamDataTable m_oDoklady = new SeznamDataTable();

		public SeznamDataTable SeznamDokladu(GFilter<FilterOsobniDoklady>[] filters)
		{
			return GFiltr.VyberKopii(m_oDoklady, filters);
		}

		/// <summary>Uloží doklad pod dalším číslem dokladu</summary>
		public void NovyDoklad(SeznamRow osobniDokladRow)
		{
			SeznamRow r = m_oDoklady.NewRow();
			GDataTable.KopirujSloupce(osobniDokladRow, r);
			r.id_dokladu = m_oDoklady.Select(d => d.id_dokladu.BaseValue).DefaultIfEmpty(0).Max() + 1;
			m_oDoklady.Rows.Add(r);
			m_oDoklady.AcceptChanges();
		}

		public void UpravDoklad(SeznamRow osobniDokladRow)
		{
			GDataTable.KopirujSloupce(osobniDokladRow, Doklad(osobniDokladRow.id_dokladu));
			m_oDoklady.AcceptChanges();
		}

		/// <summary>Uloží změny tabulky: nové řádky založí, změněné upraví, smazané odstraní</summary>
		public void UlozDoklady(SeznamDataTable dokladyTable)
		{
			foreach (SeznamRow r in dokladyTable.Rows.ToList())
			{
				if (r.RowState == DataRowState.Added)
					NovyDoklad(r);
				else if (r.RowState == DataRowState.Modified)
					UpravDoklad(r);
				else if (r.RowState == DataRowState.Deleted)
					m_oDoklady.Rows.Remove(Doklad(GInt32.Parse(r["id_dokladu", DataRowVersion.Original])));
			}
			m_oDoklady.AcceptChanges();
		}

		private SeznamRow Doklad(GInt32 idDokladu)
		{
			SeznamRow r = m_oDoklady.FirstOrDefault(d => d.id_dokladu == idDokladu);
			if (r == null)
				throw new GException("Osobní doklad " + idDokladu + " neexistuje");
			return r;
		}
	}
}
