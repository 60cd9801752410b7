// Stand-in for the ESU application server, area ESU utilities: loading RÚIAN address points (VFR XML, ZIP, change files by link list), reading batch files of subjects, the ISZR certificates it holds.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Telvovio.ControlsLogic.Client;
using Telvovio.Esu.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IGEsuUtils
	{
		public class AdresniMistoDataTable : GDataTable<AdresniMistoRow> { }

		/// <summary>Adresní místo RÚIAN</summary>
		public class AdresniMistoRow : GDataRow
		{
			public AdresniMistoRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 kod_adm { get { return Get<GInt32>(); } set { Set(value); } }
			public GString ulice { get { return Get<GString>(); } set { Set(value); } }
			public GInt32 cis_dom { get { return Get<GInt32>(); } set { Set(value); } }
			public GString cis_or { get { return Get<GString>(); } set { Set(value); } }
			public GString psc { get { return Get<GString>(); } set { Set(value); } }
		}

		/// <summary>Adresní místa načtená z RÚIAN</summary>
		public AdresniMistoDataTable AdresniMista { get; } = new AdresniMistoDataTable();

		/// <summary>Certifikáty ISZR, které server drží</summary>
		public X509Certificate2Collection IszrCertifikaty { get; } = new X509Certificate2Collection();

		public GString NactiXMLRUIAN(Stream data, GFileInfoDto fileDto, GBoolean AktChecked)
		{
			GNacistSouborZmenRUIANRetDto vysledek = new GNacistSouborZmenRUIANRetDto();
			NactiRuian(data, AktChecked.BaseValue, vysledek);
			return ZpravaRuian(fileDto.FileName, vysledek);
		}

		public GString NactiXMLZeZIP(Stream data, GFileInfoDto fileDto, GBoolean AktChecked)
		{
			GNacistSouborZmenRUIANRetDto vysledek = new GNacistSouborZmenRUIANRetDto();
			NactiZip(data, AktChecked.BaseValue, vysledek);
			return ZpravaRuian(fileDto.FileName, vysledek);
		}

		/// <summary>Načte změnový soubor (XML nebo ZIP); odkaz se hledá pod svým jménem v adresáři stažených souborů</summary>
		public GNacistSouborZmenRUIANRetDto AktualizujZmeny(GString soubor, GNacistSouborZmenRUIANInputDto dto)
		{
			GNacistSouborZmenRUIANRetDto vysledek = new GNacistSouborZmenRUIANRetDto();
			string cesta = string.IsNullOrEmpty(dto.Adresar) ? soubor.BaseValue : Path.Combine(dto.Adresar, Path.GetFileName(soubor.BaseValue));
			using (Stream data = File.OpenRead(cesta))
			{
				if (cesta.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
					NactiZip(data, true, vysledek);
				else
					NactiRuian(data, true, vysledek);
			}
			vysledek.Soubory.Add(soubor);
			return vysledek;
		}

		/// <summary>Seznam odkazů na změnové soubory, jeden na řádek: načte každý z nich</summary>
		public GNacistSouborZmenRUIANRetDto NactiUrl(Stream data, GFileInfoDto fileDto, GNacistSouborZmenRUIANInputDto dto)
		{
			GNacistSouborZmenRUIANRetDto vysledek = new GNacistSouborZmenRUIANRetDto();
			foreach (string odkaz in Radky(data).Where(r => r.Trim() != ""))
			{
				GNacistSouborZmenRUIANRetDto jeden = AktualizujZmeny(odkaz.Trim(), dto);
				vysledek.Soubory.AddRange(jeden.Soubory);
				vysledek.PocetNovych += jeden.PocetNovych;
				vysledek.PocetAktualizovanych += jeden.PocetAktualizovanych;
			}
			return vysledek;
		}

		public GString GetIszrCertSubject(GString hash)
		{
			X509Certificate2Collection nalezene = IszrCertifikaty.Find(X509FindType.FindByThumbprint, hash.BaseValueTrimmed, false);
			return nalezene.Count == 0 ? GString.Null : new GString(nalezene[0].Subject);
		}

		/// <summary>Soubor pro dávkové založení: hlavička se jmény sloupců, pak subjekty; hodnoty oddělené středníkem</summary>
		public DavkoveZalozeniEsuDto NactiSouborsDavkou(Stream data, GFileInfoDto fileDto)
		{
			DavkoveZalozeniEsuDto davka = new DavkoveZalozeniEsuDto { Soubor = fileDto.FileName };
			foreach (string radek in Radky(data).Where(r => r.Trim() != ""))
			{
				string[] hodnoty = radek.Split(';').Select(h => h.Trim()).ToArray();
				if (davka.Sloupce.Count == 0)
					davka.Sloupce.AddRange(hodnoty);
				else
					davka.Subjekty.Add(davka.Sloupce.Select((s, i) => new { s, h = i < hodnoty.Length ? hodnoty[i] : "" }).ToDictionary(p => p.s, p => p.h));
			}
			return davka;
		}

		private static List<string> Radky(Stream data)
		{
			List<string> radky = new List<string>();
			using (StreamReader reader = new StreamReader(data, Encoding.UTF8, true, 4096, true))
				for (string r = reader.ReadLine(); r != null; r = reader.ReadLine())
					radky.Add(r);
			return radky;
		}

		private static GString ZpravaRuian(string soubor, GNacistSouborZmenRUIANRetDto vysledek)
		{
			return soubor + ": nových adresních míst " + vysledek.PocetNovych + ", aktualizovaných " + vysledek.PocetAktualizovanych;
		}

		private void NactiZip(Stream data, bool aktualizovat, GNacistSouborZmenRUIANRetDto vysledek)
		{
			using (ZipArchive zip = new ZipArchive(data, ZipArchiveMode.Read, true))
				foreach (ZipArchiveEntry soubor in zip.Entries.Where(e => e.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)))
					using (Stream xml = soubor.Open())
						NactiRuian(xml, aktualizovat, vysledek);
		}

		/// <summary>
		/// Výměnný formát RÚIAN: adresní místa (Kod, CisloDomovni, CisloOrientacni, CisloOrientacniPismeno, Psc, Ulice/Kod)
		/// a ulice (Kod, Nazev). Existující adresní místo se přepíše jen při aktualizovat.
		/// </summary>
		private void NactiRuian(Stream data, bool aktualizovat, GNacistSouborZmenRUIANRetDto vysledek)
		{
			XDocument xml = XDocument.Load(data);
			Func<XElement, string, string> dite = (e, jmeno) => e?.Elements().FirstOrDefault(d => d.Name.LocalName == jmeno)?.Value;
			Dictionary<string, string> ulice = xml.Descendants().Where(e => e.Name.LocalName == "Ulice" && dite(e, "Nazev") != null)
				.ToDictionary(e => dite(e, "Kod"), e => dite(e, "Nazev"));
			foreach (XElement am in xml.Descendants().Where(e => e.Name.LocalName == "AdresniMisto"))
			{
				GInt32 kod = GInt32.Parse(dite(am, "Kod"));
				AdresniMistoRow r = AdresniMista.FirstOrDefault(a => a.kod_adm == kod);
				if (r != null && !aktualizovat)
					continue;
				if (r == null)
				{
					r = AdresniMista.NewRow();
					r.kod_adm = kod;
					AdresniMista.Rows.Add(r);
					vysledek.PocetNovych++;
				}
				else
					vysledek.PocetAktualizovanych++;
				string kodUlice = dite(am.Elements().FirstOrDefault(d => d.Name.LocalName == "Ulice"), "Kod");
				r.ulice = kodUlice == null ? GString.Null : ulice.TryGetValue(kodUlice, out string nazev) ? nazev : kodUlice;
				r.cis_dom = GInt32.Parse(dite(am, "CisloDomovni"));
				string cisOr = dite(am, "CisloOrientacni") + dite(am, "CisloOrientacniPismeno");
				r.cis_or = cisOr == "" ? GString.Null : cisOr;
				r.psc = dite(am, "Psc");
			}
		}
	}
}
