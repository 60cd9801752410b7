// Stand-in for the ESU application server: the data boxes of the installation (login to ISDS) and subjects created or updated from ISDS (IGEsuDs).
using System.Data;
using System.Linq;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ids2.Client;
using Telvovio.Ids2.Interface;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuDs
	{
		/// <summary>Schránky instalace s přihlášením k ISDS: typ 30 ISDS, 40 GEX</summary>
		public UctyDsDataTable UctyDs { get; } = new UctyDsDataTable();

		public class UctyDsDataTable : GDataTable<UcetDsRow> { }
		public class UcetDsRow : GDataRow
		{
			public UcetDsRow(DataRowBuilder b) : base(b) { }
			public GInt16 typ_mbx { get { return Get<GInt16>(); } set { Set(value); } }
			public GString mailbox { get { return Get<GString>(); } set { Set(value); } }
			public GString jmeno { get { return Get<GString>(); } set { Set(value); } }
			public GString heslo { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>Otisk certifikátu</summary>
			public GString otisk { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>Typ přihlášení: 0 jméno a heslo, 10/20 certifikát, 30 certifikát i jméno a heslo</summary>
			public GInt16 typ_aut { get { return Get<GInt16>(); } set { Set(value); } }
		}

		public bool NactiAutorizacniUdaje(GInt16 typMbx, out GString mailbox, out string jmeno, out string heslo, out string otisk, out int typAut)
		{
			UcetDsRow u = UctyDs.FirstOrDefault(r => r.typ_mbx == typMbx);
			mailbox = u == null ? GString.Null : u.mailbox;
			jmeno = u == null ? null : (string)u.jmeno;
			heslo = u == null ? null : (string)u.heslo;
			otisk = u == null ? null : (string)u.otisk;
			typAut = u == null ? 0 : u.typ_aut.BaseValue;
			return u != null;
		}

		public IsdsAuthenticatonType GetIsdsVersion(bool jeGex)
		{
			return (IsdsAuthenticatonType)Configuration.GetDatabaseParameter(jeGex ? "gin_gex_isdsver" : "gin_isds_isdsver", 1);
		}

		/// <summary>Typ přihlášení schránky ISDS, jímž se hledá (FindDataBox)</summary>
		public int GetIsdsTypAutFindDataBox()
		{
			UcetDsRow u = UctyDs.FirstOrDefault(r => r.typ_mbx == 30);
			return u == null ? 0 : u.typ_aut.BaseValue;
		}

		public bool GetInfoDataboxById(string idDs, bool jeGex, out tDbOwnerInfo info)
		{
			GIsdsSchranka s = Isds.Vyhledej(new tDbOwnerInfo { dbID = idDs }).FirstOrDefault();
			info = s == null ? null : GIsdsRegistr.Majitel(s);
			return info != null;
		}

		/// <summary>Schránka majitele s IČO; přístupná má přednost</summary>
		public bool GetInfoDataboxByIc(string ico, bool jeGex, out tDbOwnerInfo info)
		{
			GIsdsSchranka s = SchrankaDleIco(ico);
			info = s == null ? null : GIsdsRegistr.Majitel(s);
			return info != null;
		}

		public string WriteDetailEsuDleIdDs(string idDs, bool jeGex)
		{
			string chyba;
			return WriteDetailEsuDleIdDs(GString.Null, idDs, jeGex, out chyba);
		}

		/// <summary>Subjekt podle schránky: zadaný, nebo uložený s jejím ID, jinak nový</summary>
		public string WriteDetailEsuDleIdDs(GString ixsEsu, string idDs, bool jeGex, out string chyba)
		{
			GIsdsSchranka s = Isds.Vyhledej(new tDbOwnerInfo { dbID = idDs }).FirstOrDefault();
			chyba = s == null ? "Datová schránka " + idDs + " nebyla v ISDS nalezena." : "";
			if (s == null)
				return "";
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu)
				?? Subjekty.FirstOrDefault(z => Stejne(jeGex ? z.id_gex : z.id_ds, idDs));
			return ZapisDleIsds(r, s, jeGex);
		}

		/// <summary>Subjekt podle schránky majitele s IČO. Shoduje-li se zadaný subjekt se schránkou, bez aktualizovatIKdyzJsouShodneNazvy se nezapisuje ("OK").</summary>
		public string WriteDetailEsuDleIc(GString ixsEsu, string ico, bool jeGex, bool aktualizovatIKdyzJsouShodneNazvy, out string chyba)
		{
			GIsdsSchranka s = SchrankaDleIco(ico);
			SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r = Radek(ixsEsu);
			chyba = s == null ? "Subjekt s IČO " + ico + " nebyl v ISDS nalezen." : "";
			if (s == null)
				return "";
			if (r != null && !aktualizovatIKdyzJsouShodneNazvy && Stejne(r.nazev, Nazev(s)) && Stejne(jeGex ? r.id_gex : r.id_ds, s.dbID))
			{
				chyba = "OK - subjekt se s ISDS shoduje.";
				return "";
			}
			return ZapisDleIsds(r, s, jeGex);
		}

		private GIsdsSchranka SchrankaDleIco(string ico)
		{
			return string.IsNullOrWhiteSpace(ico) ? null : Isds.Vyhledej(new tDbOwnerInfo { ic = ico }).OrderBy(s => s.dbState == null || s.dbState == 1 ? 0 : 1).FirstOrDefault();
		}

		/// <summary>Fyzická osoba a podnikající fyzická osoba "Příjmení Jméno", jinak obchodní jméno</summary>
		private static string Nazev(GIsdsSchranka s)
		{
			return s.dbType.ToString().StartsWith("FO") || s.dbType.ToString().StartsWith("PFO") ? ((s.pnLastName ?? "") + " " + (s.pnFirstName ?? "")).Trim() : s.firmName;
		}

		private string ZapisDleIsds(SeznamExternichSubjektuDataSet.SeznamExternichSubjektuRow r, GIsdsSchranka s, bool jeGex)
		{
			r = r ?? ZapisovanySubjekt(IxsNovehoSubjektu, GString.Null, new GString("ISDS"));
			r.typ_org = ISDSGetTypOrgDleIsds(s.dbType.ToString());
			r.typ_esu = GetTypEsuDleTypuOrg(r.typ_org);
			r.nazev = Nazev(s); r.ob_jmeno = s.firmName; r.ico = s.ic; r.jmeno = s.pnFirstName; r.prijmeni = s.pnLastName;
			r.rod_prijmeni = s.pnLastNameAtBirth; r.dat_nar = s.biDate == null ? GDate.Null : new GDate(s.biDate.Value); r.misto_nar = s.biCity;
			r.obec = s.adCity; r.cast_obce = s.adDistrict; r.ulice = s.adStreet; r.cpop = s.adNumberInMunicipality; r.cor = s.adNumberInStreet; r.psc = s.adZipCode;
			if (jeGex)
				r.id_gex = s.dbID;
			else
				r.id_ds = s.dbID;
			DokonciZapis(r, GString.Null);
			return r.ixs_esu;
		}
	}
}
