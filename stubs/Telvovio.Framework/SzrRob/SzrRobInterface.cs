// Stand-in for Telvovio.SzrRob.Interface: ROB data (person record datasets, queued async requests) and the xsd-generated ROB request types.
using System;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>Údaje uložené k asynchronní žádosti</summary>
	public enum ParametryAsyncUlozeni
	{
		ESU_ID,
		ESU_NAZEV
	}

	public enum FiltrAsyncPozadavku
	{
		TypPozadavku,
		DossId,
		Agenda,
		Status
	}

	public enum TypPorovnaniType3
	{
		DIA,
		NEDIA
	}

	public class DokladType
	{
		public string Druh { get; set; }
		public string Cislo { get; set; }
	}

	public class AdresaPobytuType
	{
		public int Value { get; set; }
	}

	public class RobCtiPodleUdajuDataType
	{
		public TypPorovnaniType3 typPorovnani { get; set; }
		public DokladType Doklad { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public AdresaPobytuType AdresaPobytu { get; set; }
		public DateTime DatumNarozeni { get; set; }
		public bool DatumNarozeniSpecified { get; set; }
	}

	public class RobCtiPodleUdajuTypeZadost
	{
		public RobCtiPodleUdajuDataType RobCtiPodleUdajuData { get; set; }
	}

	public class RobCtiPodleUdajuType
	{
		public AutorizaceType1 AutorizaceInfo { get; set; }
		public RobCtiPodleUdajuTypeZadost Zadost { get; set; }
	}

	/// <summary>Aplikační stav odpovědi ROB (null: odpověď nemá data, např. žádost čeká ve frontě)</summary>
	public class RobAplikacniStatusType
	{
		public VysledekKodType VysledekKod { get; set; }
	}

	public class NiaAplikacniStatusType
	{
		public VysledekKodType VysledekKod { get; set; }
	}

	/// <summary>Odpověď ISZR bez dat</summary>
	public class IszrOdpovedType
	{
		public OdpovedInfoType OdpovedInfo { get; set; }
	}

	public class OdpovedZFrontyType
	{
		public IszrOdpovedType IszrResult { get; set; }
	}

	/// <summary>Údaje osoby z ROB: jeden řádek, sloupce v pořadí AddSzrsrobRow</summary>
	public class GRobOsobaRow : GDataRow
	{
		public GRobOsobaRow(DataRowBuilder builder) : base(builder) { }

		public GString aifo { get { return Get<GString>(); } set { Set(value); } }
		public GInt32 adresni_misto_kod { get { return Get<GInt32>(); } set { Set(value); } }
		public GString stav_adr_pobytu { get { return Get<GString>(); } set { Set(value); } }
		public GDateTime datum_narozeni { get { return Get<GDateTime>(); } set { Set(value); } }
		public GDateTime datum_umrti { get { return Get<GDateTime>(); } set { Set(value); } }
		public GDateTime dat_prav_moc_umrti { get { return Get<GDateTime>(); } set { Set(value); } }
		public GString jmeno { get { return Get<GString>(); } set { Set(value); } }
		public GString prijmeni { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_doruc_adr { get { return Get<GString>(); } set { Set(value); } }
		public GInt32 doruc_adr_cr { get { return Get<GInt32>(); } set { Set(value); } }
		public GString doruc_adr_ostatni { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_misto_naroz { get { return Get<GString>(); } set { Set(value); } }
		public GInt32 misto_naroz_cr { get { return Get<GInt32>(); } set { Set(value); } }
		public GString misto_naroz_svet { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_misto_umrti { get { return Get<GString>(); } set { Set(value); } }
		public GInt32 misto_umrti_cr { get { return Get<GInt32>(); } set { Set(value); } }
		public GString misto_umrti_svet { get { return Get<GString>(); } set { Set(value); } }
		public GDateTime cas_odpovedi { get { return Get<GDateTime>(); } set { Set(value); } }
		public GString ovm { get { return Get<GString>(); } set { Set(value); } }
		public GInt32 ais { get { return Get<GInt32>(); } set { Set(value); } }
		public GString agenda { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 stat_kod_narozeni { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 stat_kod_umrti { get { return Get<GInt16>(); } set { Set(value); } }
		public GString id_ds { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 misto_nar_obec { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 misto_umr_obec { get { return Get<GInt16>(); } set { Set(value); } }
		public GString stav_id_ds { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_datum_naroz { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_datum_umrti { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_dat_pra_umr { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_jmeno { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_prijmeni { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_aifo { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 zmn_aifo { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_adr_pobytu { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_doruc_adr { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_misto_naroz { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_misto_umrti { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_id_ds { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_datum_naroz { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_datum_umrti { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_dat_pra_umr { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_jmeno { get { return Get<GInt16>(); } set { Set(value); } }
		public GInt16 zmn_prijmeni { get { return Get<GInt16>(); } set { Set(value); } }
		public GString adresa_urad { get { return Get<GString>(); } set { Set(value); } }
		public GString email { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 zmn_email { get { return Get<GInt16>(); } set { Set(value); } }
		public GString omezeni_svp { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 zmn_omezeni_svp { get { return Get<GInt16>(); } set { Set(value); } }
		public GString pohlavi { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 zmn_pohlavi { get { return Get<GInt16>(); } set { Set(value); } }
		public GString rod_par_stav { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 zmn_rod_par_stav { get { return Get<GInt16>(); } set { Set(value); } }
		public GString rod_prijmeni { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 zmn_rod_prijmeni { get { return Get<GInt16>(); } set { Set(value); } }
		public GString telefon { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 zmn_telefon { get { return Get<GInt16>(); } set { Set(value); } }
		public GString stav_email { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_omezeni_svp { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_pohlavi { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_rod_par_stav { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_rod_prijmeni { get { return Get<GString>(); } set { Set(value); } }
		public GString stav_telefon { get { return Get<GString>(); } set { Set(value); } }
	}

	public class GSzrsrobDataSet : DataSet
	{
		public GSzrsrobDataSet()
		{
			Szrsrob = new SzrsrobDataTable();
			Tables.Add(Szrsrob);
		}

		public SzrsrobDataTable Szrsrob { get; private set; }

		public class SzrsrobDataTable : GDataTable<SzrsrobRow>
		{
			/// <summary>Přidá řádek; hodnoty v pořadí sloupců</summary>
			public SzrsrobRow AddSzrsrobRow(params GDbType[] hodnoty)
			{
				SzrsrobRow r = NewRow();
				for (int i = 0; i < hodnoty.Length; i++)
					r[i] = (object)hodnoty[i] == null ? DBNull.Value : hodnoty[i].DbValue;
				Rows.Add(r);
				return r;
			}
		}

		public class SzrsrobRow : GRobOsobaRow
		{
			public SzrsrobRow(DataRowBuilder builder) : base(builder) { }
		}
	}

	/// <summary>Údaje osob z ROB ve tvaru seznamu</summary>
	public class GSzrlrobDataSet : DataSet
	{
		public GSzrlrobDataSet()
		{
			Szrlrob = new SzrlrobDataTable();
			Tables.Add(Szrlrob);
		}

		public SzrlrobDataTable Szrlrob { get; private set; }

		public class SzrlrobDataTable : GDataTable<SzrlrobRow> { }

		public class SzrlrobRow : GRobOsobaRow
		{
			public SzrlrobRow(DataRowBuilder builder) : base(builder) { }
		}
	}

	/// <summary>Asynchronní žádosti do ISZR</summary>
	public class GSzrsascDataSet : DataSet
	{
		public GSzrsascDataSet()
		{
			Szrsasc = new SzrsascDataTable();
			Tables.Add(Szrsasc);
		}

		public SzrsascDataTable Szrsasc { get; private set; }

		public class SzrsascDataTable : GDataTable<SzrsascRow> { }

		public class SzrsascRow : GDataRow
		{
			public SzrsascRow(DataRowBuilder builder) : base(builder) { }

			public GString iszr_zadost_id { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_pozadavku { get { return Get<GInt16>(); } set { Set(value); } }
			public GString doss_id { get { return Get<GString>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString agenda { get { return Get<GString>(); } set { Set(value); } }
			public GString status { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime cas { get { return Get<GDateTime>(); } set { Set(value); } }
		}
	}

	/// <summary>Seznam asynchronních žádostí aplikačního serveru</summary>
	public interface IGRobBase
	{
		GSzrsascDataSet SeznamAsyncPozadavku(GFilter<FiltrAsyncPozadavku>[] filters);
	}
}
