// Stand-in for the ESU application server, ROS part (IGEsuRos): agenda request ids, legal-form/type-of-organisation code list, ROS data-item lists, applying ROS answers (subject fields through PriAktualizaciZRos, PriZalozeniZRos).
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.Iszr;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRos.Interface;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuRos
	{
		/// <summary>Žádost agendy o údaje subjektu v ROS</summary>
		private class GRosZadost
		{
			public string IxsEsu, Ico, Agenda, AgendaZadostId, IszrZadostId, RegZadostId;
			public int Ais;
		}

		private readonly List<GRosZadost> m_oRosZadosti = new List<GRosZadost>();

		/// <summary>Typ organizace podle kódu právní formy, nebo podle jeho 1. číslice (číselník, vyplní správce)</summary>
		public Dictionary<short, short> TypOrgDlePravniFormy { get; } = new Dictionary<short, short>();
		/// <summary>Seznam údajů ROS, které smí role aktualizovat</summary>
		public Dictionary<string, string> RosUdajeDleRole { get; } = new Dictionary<string, string>();
		/// <summary>Seznam údajů ROS, které smí agenda aktualizovat</summary>
		public Dictionary<string, string> RosUdajeDleAgendy { get; } = new Dictionary<string, string>();

		/// <summary>Převezme údaje osoby z ROS do subjektu (implementuje část serveru se subjekty).</summary>
		partial void PriAktualizaciZRos(GString ixsEsu, GRosOrganizace organizace);

		/// <summary>Založí subjekt z údajů osoby v ROS a vrátí jeho ixs (implementuje část serveru se subjekty).</summary>
		partial void PriZalozeniZRos(GRosOrganizace organizace, GString agenda, GInt16 typEsu, ref GString ixsEsu);

		private GRosOrganizace Organizace(GString ico)
		{
			int cislo;
			GRosOrganizace o = int.TryParse(ico.BaseValueTrimmed, out cislo) ? Iszr.NajdiOrganizaci(cislo) : null;
			if (o == null)
				throw new GException(GIszrRegistr.ZaznamNenalezen);
			return o;
		}

		private short TypOrg(short prForma)
		{
			short typOrg, prvni;
			if (TypOrgDlePravniFormy.TryGetValue(prForma, out typOrg)
				|| (short.TryParse(prForma.ToString().Substring(0, 1), out prvni) && TypOrgDlePravniFormy.TryGetValue(prvni, out typOrg)))
				return typOrg;
			return -1;
		}

		GString IGEsuRos.GetAgendaZadostId(GString ixsEsu)
		{
			GRosZadost z = m_oRosZadosti.LastOrDefault(x => x.IxsEsu == ixsEsu.BaseValueTrimmed);
			return z == null ? GString.Null : new GString(z.AgendaZadostId);
		}

		GDateTime IGEsuRos.GetDatAkt()
		{
			return new GDateTime(DateTime.Now);
		}

		int IGEsuRos.RadekSrzsoagDleKodOvm(GRosDataSet ds, string kodOvm)
		{
			for (int i = 0; i < ds.Szrsoag.Count; i++)
				if (ds.Szrsoag[i].kod_ovm.BaseValueTrimmed == (kodOvm ?? "").Trim())
					return i;
			return -1;
		}

		GInt32 IGEsuRos.ExistujeSzrsosaASzrsrobAktivni(GInt32 ico, GString jmeno, GString prijmeni)
		{
			GRosOrganizace o = Iszr.NajdiOrganizaci(ico.BaseValue);
			bool shoda = o != null && o.Aktivita == 100 && (o.Nazev ?? "").Contains(jmeno.BaseValueTrimmed) && (o.Nazev ?? "").Contains(prijmeni.BaseValueTrimmed)
				&& Iszr.Osoby.Any(x => x.Jmeno == jmeno.BaseValueTrimmed && x.Prijmeni == prijmeni.BaseValueTrimmed);
			return shoda ? o.Ico : -1;
		}

		GInt32 IGEsuRos.ExistujeSzrsosoSTypemOrganizace(GInt32 ico, GInt16 typOrg)
		{
			GRosOrganizace o = Iszr.NajdiOrganizaci(ico.BaseValue);
			return o != null && o.Aktivita == 100 && TypOrg(o.PravniForma) == typOrg.BaseValue ? o.PravniForma : -1;
		}

		GInt16 IGEsuRos.GetKodPrFormyDleTypOrg(GInt16 typOrg)
		{
			foreach (KeyValuePair<short, short> p in TypOrgDlePravniFormy)
				if (p.Value == typOrg.BaseValue)
					return p.Key;
			return -1;
		}

		GInt16 IGEsuRos.GetTypOrgDleKodPrFormy(GInt16 prForma)
		{
			return TypOrg(prForma.BaseValue);
		}

		void IGEsuRos.UlozAgendaZadostId(GString ixsEsu, GString ico, GString agenda, GInt32 ais, GString agendaZadostId, GString izsrZadostId, GString regZadostId)
		{
			m_oRosZadosti.RemoveAll(z => z.IxsEsu == ixsEsu.BaseValueTrimmed && z.Agenda == agenda.BaseValueTrimmed);
			m_oRosZadosti.Add(new GRosZadost
			{
				IxsEsu = ixsEsu.BaseValueTrimmed, Ico = ico.BaseValueTrimmed, Agenda = agenda.BaseValueTrimmed, Ais = ais.BaseValue,
				AgendaZadostId = agendaZadostId, IszrZadostId = izsrZadostId, RegZadostId = regZadostId
			});
		}

		GString[] IGEsuRos.AktualizujEsuDleIco(GString ico, OdpovedInfoType odpovedInfo)
		{
			List<GString> chyby = new List<GString>();
			foreach (string ixs in m_oRosZadosti.Where(z => z.Ico == ico.BaseValueTrimmed).Select(z => z.IxsEsu).Distinct().ToList())
			{
				try
				{
					((IGEsuRos)this).Aktualizuj1EsuDleIco(ixs, ico, odpovedInfo, null);
				}
				catch (GException e)
				{
					chyby.Add(ixs + ":" + e.Message);
				}
			}
			return chyby.ToArray();
		}

		GString IGEsuRos.GetTypDatSchrTxt(GInt16 typDatSchr)
		{
			switch (typDatSchr.BaseValue / 10)
			{
				case 1: return "orgán veřejné moci";
				case 2: return "právnická osoba";
				case 3: return "podnikající fyzická osoba";
				case 4: return "fyzická osoba";
				default: return "";
			}
		}

		void IGEsuRos.AktualizaceEsuDleHromOvereni(GInt32 poradiHro, GString ixsEsu, GString ico, GInt16 stavOver, OdpovedInfoType odpovedInfo, GString status, GString agendaNoveho, GString ixsEsuHrom)
		{
			try
			{
				((IGEsuRos)this).Aktualizuj1EsuDleIco(ixsEsu, ico, odpovedInfo, agendaNoveho);
			}
			catch (GException e)
			{
				status = status + " " + e.Message;
			}
			UlozStavHromOvereni(poradiHro, ixsEsu, stavOver, odpovedInfo == null ? GString.Null : new GString(odpovedInfo.IszrZadostId), GString.Null, status);
		}

		GString IGEsuRos.Aktualizuj1EsuDleIco(GString ixsEsu, GString ico, OdpovedInfoType odpovedInfo, GString agendaNoveho)
		{
			GRosOrganizace o = Organizace(ico);
			PriAktualizaciZRos(ixsEsu, o);
			GString agenda = (object)agendaNoveho == null || agendaNoveho.IsNullOrEmpty ? UserProcess.SharedLogic.IszrDefaultAgenda : agendaNoveho;
			((IGEsuRos)this).UlozAgendaZadostId(ixsEsu, ico, agenda, UserProcess.SharedLogic.IszrAis, Guid.NewGuid().ToString(),
				odpovedInfo == null ? GString.Null : new GString(odpovedInfo.IszrZadostId), GString.Null);
			return ixsEsu;
		}

		void IGEsuRos.ZalozitEsuDleIco(GString ico, OdpovedInfoType odpovedInfo, GString agenda, GInt16 typEsu)
		{
			GRosOrganizace o = Organizace(ico);
			GString ixsEsu = GString.Null;
			PriZalozeniZRos(o, agenda, typEsu, ref ixsEsu);
			((IGEsuRos)this).UlozAgendaZadostId(ixsEsu, ico, agenda, UserProcess.SharedLogic.IszrAis, Guid.NewGuid().ToString(),
				odpovedInfo == null ? GString.Null : new GString(odpovedInfo.IszrZadostId), GString.Null);
		}

		GString IGEsuRos.GetSeznamUdajuDleRole(GString role)
		{
			string seznam;
			return new GString(RosUdajeDleRole.TryGetValue(role.BaseValueTrimmed, out seznam) ? seznam : "");
		}

		GString IGEsuRos.GetSeznamUdajuDleAgendy(GString agenda)
		{
			string seznam;
			return new GString(RosUdajeDleAgendy.TryGetValue(agenda.BaseValueTrimmed, out seznam) ? seznam : "");
		}
	}
}
