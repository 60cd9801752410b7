/*
 * Declares the data sets that carry lists from the GINSESU register: the full subject list,
 * address subjects, candidate addresses, subjects linked to the same economic subject, change
 * history, the local GINSTEO register and the protocol of checks against an external register.
 * Each set creates its one table in its constructor and assigns it to a property with a private
 * setter inside the Tables.Add call. That registers exactly the instance the property returns. The
 * address, candidate and linked lists each have their own table class but share the row type
 * AdresaRow.
 */
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>Seznam subjektů ESU: řádek nese všechny údaje subjektu (GINSESU)</summary>
	public class SeznamExternichSubjektuDataSet : DataSet
	{
		/// <summary>
		/// The assignment inside Add is evaluated first, so SeznamExternichSubjektu is set before
		/// the table joins Tables; the private setter keeps callers from replacing it later.
		/// </summary>
		public SeznamExternichSubjektuDataSet()
		{
			Tables.Add(SeznamExternichSubjektu = new SeznamExternichSubjektuDataTable());
		}

		public SeznamExternichSubjektuDataTable SeznamExternichSubjektu { get; private set; }

		public class SeznamExternichSubjektuDataTable : GDataTable<SeznamExternichSubjektuRow> { }

		/// <summary>
		/// Carries every stored field of one subject, far wider than DetailEsuRow. Many of its
		/// names are the columns ColGinsesuSloupec.Sloupec returns, such as ixs_esu, typ_esu,
		/// ob_jmeno, rodne_cislo, adresa_kod, stupen_ver and ur_pri.
		/// </summary>
		public class SeznamExternichSubjektuRow : GDataRow
		{
			/// <summary>
			/// DataTable creates these rows through the DataRowBuilder constructor, as it does for
			/// every row type in this file.
			/// </summary>
			public SeznamExternichSubjektuRow(DataRowBuilder b) : base(b) { }
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString zkratka { get { return Get<GString>(); } set { Set(value); } }
			public GString poznamka { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 stupen_ver { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 stat { get { return Get<GInt16>(); } set { Set(value); } }
			public GString psc { get { return Get<GString>(); } set { Set(value); } }
			public GString obec { get { return Get<GString>(); } set { Set(value); } }
			public GString cast_obce { get { return Get<GString>(); } set { Set(value); } }
			public GString ulice { get { return Get<GString>(); } set { Set(value); } }
			public GString cor { get { return Get<GString>(); } set { Set(value); } }
			public GString cpop { get { return Get<GString>(); } set { Set(value); } }
			public GString adresa_kod { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// adresa_kod_doruc is a second address code beside adresa_kod; only adresa_kod has an
			/// item in ColGinsesu.
			/// </summary>
			public GString adresa_kod_doruc { get { return Get<GString>(); } set { Set(value); } }
			public GString po_box { get { return Get<GString>(); } set { Set(value); } }
			public GString tel { get { return Get<GString>(); } set { Set(value); } }
			public GString mail { get { return Get<GString>(); } set { Set(value); } }
			public GString fax { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// ob_jmeno is the column that both ObchodniJmeno and obchodnijmeno map to.
			/// </summary>
			public GString ob_jmeno { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 typ_org { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>
			/// ico, dic and rodne_cislo are text fields, unlike the numeric GInt16 codes typ_org
			/// and stat.
			/// </summary>
			public GString ico { get { return Get<GString>(); } set { Set(value); } }
			public GString dic { get { return Get<GString>(); } set { Set(value); } }
			public GString rodne_cislo { get { return Get<GString>(); } set { Set(value); } }
			public GString jmeno { get { return Get<GString>(); } set { Set(value); } }
			public GString prijmeni { get { return Get<GString>(); } set { Set(value); } }
			public GString tit_pred { get { return Get<GString>(); } set { Set(value); } }
			public GString tit_za { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// st0 to st7 are eight text fields, the same count as the St0 to St7 envelope lines
			/// the example prints from GDetGinsesu.
			/// </summary>
			public GString st0 { get { return Get<GString>(); } set { Set(value); } }
			public GString st1 { get { return Get<GString>(); } set { Set(value); } }
			public GString st2 { get { return Get<GString>(); } set { Set(value); } }
			public GString st3 { get { return Get<GString>(); } set { Set(value); } }
			public GString st4 { get { return Get<GString>(); } set { Set(value); } }
			public GString st5 { get { return Get<GString>(); } set { Set(value); } }
			public GString st6 { get { return Get<GString>(); } set { Set(value); } }
			public GString st7 { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// ur_pri is the column UrPri maps to; like aktivita, priz_dph and priz_umrti, it is a
			/// GInt16.
			/// </summary>
			public GInt16 ur_pri { get { return Get<GInt16>(); } set { Set(value); } }
			public GString esu_txt { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 priz_dph { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 neakt_oba_int { get { return Get<GInt16>(); } set { Set(value); } }
			public GString url { get { return Get<GString>(); } set { Set(value); } }
			public GDate dat_nar { get { return Get<GDate>(); } set { Set(value); } }
			/// <summary>
			/// bio is the only GDecimal, and kod_o and pco are the only GInt32 fields of the row,
			/// so their values are read through those types rather than GInt16.
			/// </summary>
			public GDecimal bio { get { return Get<GDecimal>(); } set { Set(value); } }
			public GInt32 kod_o { get { return Get<GInt32>(); } set { Set(value); } }
			public GInt32 pco { get { return Get<GInt32>(); } set { Set(value); } }
			public GString ixs_oso { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			public GDateTime dat_zmena { get { return Get<GDateTime>(); } set { Set(value); } }
			public GString zmenu_prov { get { return Get<GString>(); } set { Set(value); } }
			public GString typ_upadku_txt { get { return Get<GString>(); } set { Set(value); } }
			public GString url_upadku { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// ixs_nad, ixs_eko, ixs_prev and ixs_esu_zam are GString like ixs_esu; ixs_nad and
			/// ixs_eko are also filter columns through IxsNad and IxsEko.
			/// </summary>
			public GString ixs_nad { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_eko { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_prev { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 stat_sp { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>
			/// gps_sirka and gps_delka are GString, not numeric types.
			/// </summary>
			public GString gps_sirka { get { return Get<GString>(); } set { Set(value); } }
			public GString gps_delka { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 priz_umrti { get { return Get<GInt16>(); } set { Set(value); } }
			public GDate dat_umrti { get { return Get<GDate>(); } set { Set(value); } }
			public GString oc { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 pohlavi { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 rod_stav { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 typ_adr { get { return Get<GInt16>(); } set { Set(value); } }
			public GString rod_prijmeni { get { return Get<GString>(); } set { Set(value); } }
			public GString misto_nar { get { return Get<GString>(); } set { Set(value); } }
			public GString prezdivka { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_esu_zam { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// id_ds is the column reached from IdDs, id_ds and iddb in ColGinsesu.
			/// </summary>
			public GString id_ds { get { return Get<GString>(); } set { Set(value); } }
			public GString id_gex { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_akt_ds { get { return Get<GDateTime>(); } set { Set(value); } }
			public GString partner_uct { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 priz_int { get { return Get<GInt16>(); } set { Set(value); } }
			public GString eu_id { get { return Get<GString>(); } set { Set(value); } }
			public GString lei { get { return Get<GString>(); } set { Set(value); } }
			public GString eori { get { return Get<GString>(); } set { Set(value); } }
			public GString seed_id { get { return Get<GString>(); } set { Set(value); } }
			public GString id_eu { get { return Get<GString>(); } set { Set(value); } }
			public GString sk_edesk_id { get { return Get<GString>(); } set { Set(value); } }
			public GString rodne_jmeno { get { return Get<GString>(); } set { Set(value); } }
			public GString mi_jmeno { get { return Get<GString>(); } set { Set(value); } }
			public GString mi_prijmeni { get { return Get<GString>(); } set { Set(value); } }
			public GString url_autority { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// The row carries timestamps of two types: dat_zmena, dat_akt_ds, dat_akt_szr and
			/// dat_zal are GDateTime, while dat_nar, dat_umrti and dat_vzniku are GDate.
			/// </summary>
			public GDateTime dat_akt_szr { get { return Get<GDateTime>(); } set { Set(value); } }
			public GInt16 aktualizovano { get { return Get<GInt16>(); } set { Set(value); } }
			public GDateTime dat_zal { get { return Get<GDateTime>(); } set { Set(value); } }
			public GDate dat_vzniku { get { return Get<GDate>(); } set { Set(value); } }
		}
	}

	/// <summary>Adresní subjekty navázané na subjekt</summary>
	public class SeznamAdresExternichSubjektuDataSet : DataSet
	{
		/// <summary>
		/// Built like the other sets: the table is assigned to SeznamAdres inside Tables.Add, so
		/// both refer to one object.
		/// </summary>
		public SeznamAdresExternichSubjektuDataSet()
		{
			Tables.Add(SeznamAdres = new SeznamAdresDataTable());
		}

		public SeznamAdresDataTable SeznamAdres { get; private set; }

		/// <summary>
		/// SeznamAdresDataTable, SeznamMozAdrDataTable and SeznamNapojDataTable are distinct
		/// classes over the same AdresaRow, so a row in one list has exactly the fields of a row in
		/// the others.
		/// </summary>
		public class SeznamAdresDataTable : GDataTable<AdresaRow> { }
	}

	/// <summary>Subjekty, které mohou být adresou subjektu</summary>
	public class SeznamMozAdrExtSubjektuDataSet : DataSet
	{
		/// <summary>
		/// Candidate addresses use the same AdresaRow as the address list, so a row's fields do not
		/// show which list it came from; only its table does.
		/// </summary>
		public SeznamMozAdrExtSubjektuDataSet()
		{
			Tables.Add(SeznamMozAdr = new SeznamMozAdrDataTable());
		}

		public SeznamMozAdrDataTable SeznamMozAdr { get; private set; }

		public class SeznamMozAdrDataTable : GDataTable<AdresaRow> { }
	}

	/// <summary>Subjekty napojené do stejného ekonomického subjektu</summary>
	public class SeznamNapojExtSubjektuDataSet : DataSet
	{
		/// <summary>
		/// Linked subjects use AdresaRow too, so any change to AdresaRow changes all three lists at
		/// once.
		/// </summary>
		public SeznamNapojExtSubjektuDataSet()
		{
			Tables.Add(SeznamNapoj = new SeznamNapojDataTable());
		}

		public SeznamNapojDataTable SeznamNapoj { get; private set; }

		public class SeznamNapojDataTable : GDataTable<AdresaRow> { }
	}

	/// <summary>Řádek seznamů adres a napojených subjektů</summary>
	public class AdresaRow : GDataRow
	{
		/// <summary>
		/// AdresaRow is declared outside any data set so the three list tables can share it. It
		/// holds a short form of the subject, without the envelope lines or personal fields of
		/// SeznamExternichSubjektuRow.
		/// </summary>
		public AdresaRow(DataRowBuilder b) : base(b) { }
		public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
		public GString ixs_nad { get { return Get<GString>(); } set { Set(value); } }
		public GString ixs_eko { get { return Get<GString>(); } set { Set(value); } }
		public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		public GString ico { get { return Get<GString>(); } set { Set(value); } }
		public GString id_ds { get { return Get<GString>(); } set { Set(value); } }
		/// <summary>
		/// typ_adr and aktivita are the only GInt16 fields here; all the others are GString.
		/// </summary>
		public GInt16 typ_adr { get { return Get<GInt16>(); } set { Set(value); } }
		public GString obec { get { return Get<GString>(); } set { Set(value); } }
		public GString ulice { get { return Get<GString>(); } set { Set(value); } }
		public GString cpop { get { return Get<GString>(); } set { Set(value); } }
		public GString cor { get { return Get<GString>(); } set { Set(value); } }
		public GString psc { get { return Get<GString>(); } set { Set(value); } }
		public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
		public GString esu_txt { get { return Get<GString>(); } set { Set(value); } }
	}

	/// <summary>Historie změn subjektu</summary>
	public class SeznamHistorieExtSubjektuDataSet : DataSet
	{
		/// <summary>
		/// Holds change records of a subject; the constructor registers the same SeznamHistorie
		/// table that the property returns.
		/// </summary>
		public SeznamHistorieExtSubjektuDataSet()
		{
			Tables.Add(SeznamHistorie = new SeznamHistorieDataTable());
		}

		public SeznamHistorieDataTable SeznamHistorie { get; private set; }

		public class SeznamHistorieDataTable : GDataTable<SeznamHistorieRow> { }

		public class SeznamHistorieRow : GDataRow
		{
			public SeznamHistorieRow(DataRowBuilder b) : base(b) { }
			/// <summary>
			/// Each history row repeats ixs_esu, so rows for several subjects can sit in one table.
			/// </summary>
			public GString ixs_esu { get { return Get<GString>(); } set { Set(value); } }
			public GDateTime dat_zmeny { get { return Get<GDateTime>(); } set { Set(value); } }
			public GInt16 zmena_esu { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 aktivita { get { return Get<GInt16>(); } set { Set(value); } }
			/// <summary>
			/// ixp and duvod_ucel are the same pair that DetailCizihoUctuRow carries for its last
			/// change.
			/// </summary>
			public GString ixp { get { return Get<GString>(); } set { Set(value); } }
			public GString akt_znacka { get { return Get<GString>(); } set { Set(value); } }
			public GString duvod_ucel { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// seznam_udaju is a single GString, so the changed items come as one text, not as
			/// separate rows.
			/// </summary>
			public GString seznam_udaju { get { return Get<GString>(); } set { Set(value); } }
			public GString ixs_ref { get { return Get<GString>(); } set { Set(value); } }
		}
	}

	/// <summary>Subjekty místního registru GINSTEO</summary>
	public class SeznamSubjektuGinsteoDataSet : DataSet
	{
		/// <summary>
		/// Rows of the local GINSTEO register use their own field names, such as klic, nobec, nvkp
		/// and titulp, not the GINSESU columns.
		/// </summary>
		public SeznamSubjektuGinsteoDataSet()
		{
			Tables.Add(SeznamSubjektuGinsteo = new SeznamSubjektuGinsteoDataTable());
		}

		public SeznamSubjektuGinsteoDataTable SeznamSubjektuGinsteo { get; private set; }

		public class SeznamSubjektuGinsteoDataTable : GDataTable<SeznamSubjektuGinsteoRow> { }

		public class SeznamSubjektuGinsteoRow : GDataRow
		{
			public SeznamSubjektuGinsteoRow(DataRowBuilder b) : base(b) { }
			public GString klic { get { return Get<GString>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
			public GString prijmeni { get { return Get<GString>(); } set { Set(value); } }
			public GString jmeno { get { return Get<GString>(); } set { Set(value); } }
			public GString titulp { get { return Get<GString>(); } set { Set(value); } }
			public GString titulz { get { return Get<GString>(); } set { Set(value); } }
			public GString ncasto { get { return Get<GString>(); } set { Set(value); } }
			public GString nobec { get { return Get<GString>(); } set { Set(value); } }
			public GString nvkp { get { return Get<GString>(); } set { Set(value); } }
			public GString psc { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// ESU rows hold cor and cpop as GString, but GINSTEO holds cor and cdom as GInt16 and
			/// cadr as GInt32, so copying between them needs a conversion.
			/// </summary>
			public GInt16 cor { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 cdom { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt32 cadr { get { return Get<GInt32>(); } set { Set(value); } }
		}
	}

	/// <summary>Protokol ověření v externím registru: položky s hodnotou v GINIS a v registru</summary>
	public class ExtRegOverSeznamDataSet : DataSet
	{
		public ExtRegOverSeznamDataSet()
		{
			Tables.Add(ExtRegOverSeznam = new ExtRegOverSeznamDataTable());
		}

		public ExtRegOverSeznamDataTable ExtRegOverSeznam { get; private set; }

		public class ExtRegOverSeznamDataTable : GDataTable<ExtRegOverSeznamRow> { }

		public class ExtRegOverSeznamRow : GDataRow
		{
			public ExtRegOverSeznamRow(DataRowBuilder b) : base(b) { }
			/// <summary>
			/// log_por_cislo, id_reg and polozka are the fields named by ColGintore; id_reg is a
			/// GInt16, which holds RegisterEnum.Gindesu, 70.
			/// </summary>
			public GInt32 log_por_cislo { get { return Get<GInt32>(); } set { Set(value); } }
			public GInt16 id_reg { get { return Get<GInt16>(); } set { Set(value); } }
			public GString polozka { get { return Get<GString>(); } set { Set(value); } }
			public GString polozka_txt { get { return Get<GString>(); } set { Set(value); } }
			public GString hodnota_ginis { get { return Get<GString>(); } set { Set(value); } }
			public GString hodnota_ext { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>
			/// rozdil and prevzit are GInt16 values kept for each item, beside the two compared
			/// texts.
			/// </summary>
			public GInt16 rozdil { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 prevzit { get { return Get<GInt16>(); } set { Set(value); } }
		}
	}
}
