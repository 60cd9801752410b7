// Stand-in for the ESU application server, area SZRSHRO: batches of bulk subject verification in SZR, held in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using static Telvovio.Esu.Interface.HromVyberRobDataSet;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuSzrHrom
	{
		/// <summary>Hlavičky dávek</summary>
		private readonly szrshroDataTable m_oHlavickyHro = new szrshroDataTable();
		/// <summary>Subjekty dávek a jejich stav (bez sloupců hlavičky)</summary>
		private readonly HromVyberRobDataTable m_oSubjektyHro = new HromVyberRobDataTable();

		public GInt32 ZalozHromOvereni(GInt32 ais, GString agenda, GString agendovaRole, GString duvodUcel, GString[] ixsEsu)
		{
			szrshroRow h = m_oHlavickyHro.NewRow();
			h.poradi_hro = DalsiPoradiHromOvereni();
			h.ixs_fun = UserProcess.SessionInfo.IxsRef;
			h.ais = ais;
			h.agenda = agenda;
			h.agendova_role = agendovaRole;
			h.duvod_ucel = duvodUcel;
			h.aktivita = 1;
			h.dat_zal = DateTime.Now;
			m_oHlavickyHro.Rows.Add(h);
			foreach (GString ixs in ixsEsu)
			{
				HromVyberRobRow s = m_oSubjektyHro.NewRow();
				s.poradi_hro = h.poradi_hro;
				s.ixs_esu = ixs;
				s.stav_over = 0; // neověřeno
				m_oSubjektyHro.Rows.Add(s);
			}
			return h.poradi_hro;
		}

		private szrshroRow HlavickaHro(GInt32 poradiHro)
		{
			szrshroRow h = m_oHlavickyHro.FirstOrDefault(r => r.poradi_hro == poradiHro);
			if (h == null)
				throw new GException("Hromadné ověření " + poradiHro + " neexistuje");
			return h;
		}

		public void AktualizujHlavickuHromOvereni(GInt32 poradiHro, GString agenda, GString agendovaRole, GString duvodUcel, GInt16 aktivita)
		{
			szrshroRow h = HlavickaHro(poradiHro);
			h.agenda = agenda;
			h.agendova_role = agendovaRole;
			h.duvod_ucel = duvodUcel;
			h.aktivita = aktivita;
		}

		public void UlozStavHromOvereni(GInt32 poradiHro, GString ixsEsu, GInt16 stavOver, GString iszrZadostId, GString frontaZadostId, GString status)
		{
			HromVyberRobRow s = m_oSubjektyHro.FirstOrDefault(r => r.poradi_hro == poradiHro && r.ixs_esu == ixsEsu);
			if (s == null)
				throw new GException("Subjekt " + ixsEsu + " není v hromadném ověření " + poradiHro);
			s.stav_over = stavOver;
			s.iszr_zadost_id = iszrZadostId;
			s.fronta_zadost_id = frontaZadostId;
			s.status = status;
		}

		/// <summary>Subjekty dávek s hlavičkou, vybrané dle agendy a filtrů na sloupce hlavičky</summary>
		public HromVyberRobDataTable SeznamHromOvereni(GString agenda, GFilter<ColSzrshro>[] filters)
		{
			HromVyberRobDataTable seznam = new HromVyberRobDataTable();
			foreach (HromVyberRobRow s in m_oSubjektyHro)
			{
				HromVyberRobRow r = seznam.NewRow();
				GDataTable.KopirujSloupce(s, r);
				GDataTable.KopirujSloupce(HlavickaHro(s.poradi_hro), r);
				seznam.Rows.Add(r);
			}
			if (!agenda.IsNullOrEmpty)
				filters = GFilter<ColSzrshro>.JoinFilters(filters, new GFilter<ColSzrshro>(ColSzrshro.agenda, agenda));
			return GFiltr.VyberKopii(seznam, filters);
		}

		public GInt32 DalsiPoradiHromOvereni()
		{
			return m_oHlavickyHro.Select(r => r.poradi_hro.BaseValue).DefaultIfEmpty(0).Max() + 1;
		}

		/// <summary>Hlavičky dávek funkcionáře, případně jen dávka daného pořadí</summary>
		public szrshroDataTable HlavickyHromOvereni(GString ixsFun, GInt32 poradiHro)
		{
			List<GFilter<ColSzrshro>> filtry = new List<GFilter<ColSzrshro>>();
			if (!ixsFun.IsNullOrEmpty)
				filtry.Add(new GFilter<ColSzrshro>(ColSzrshro.ixs_fun, ixsFun));
			if (!poradiHro.IsNull)
				filtry.Add(new GFilter<ColSzrshro>(ColSzrshro.poradi_hro, poradiHro));
			return GFiltr.VyberKopii(m_oHlavickyHro, filtry.ToArray());
		}
	}
}
