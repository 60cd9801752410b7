/*
 * Lists the items a GINSESU filter or registry comparison can name, many of them in several
 * spellings, and maps each item to its table column through the Sloupec extension. Aliases resolve
 * to one column, so TypEsu, Typ_esu and typ_esu all give "typ_esu", and IC, Ico and ico all give
 * "ico".
 */
namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Položky subjektu ESU (tabulka GINSESU) pro filtry a porovnání s registry; jeden sloupec má i více názvů.
	/// </summary>
	public enum ColGinsesu
	{
		Ixs, BylUspesneOvereno, AdresaKody,
		TypEsu, Typ_esu, typ_esu, TypOrganizace, TypAdr,
		Nazev, nazev, ObchodniJmeno, ob_jmeno, obchodnijmeno, Zkratka,
		Jmeno, jmeno, Prijmeni, prijmeni, doplnekprijmeni, rod_prijmeni,
		TitulPred, tit_pred, TitulZa, tit_za,
		IC, Ico, ico, DIC, RodneCislo, rodne_cislo, rodnecislo,
		DatNar, DatumNarozeni, dat_nar, misto_nar, rodnemisto,
		Mesto, Obec, obec, CastObce, cast_obce, castobce, Ulice, ulice,
		Cor, cor, CisloOrientacni, cisloorientacni, Cpop, cpop, CisloPopisne, cislopopisne,
		Psc, psc, stat, EMail, IdDs, id_ds, iddb, IdGex,
		IxsEko, IxsNad, StupenVerifikace, stupen_ver, UrPri, ur_pri
	}

	public static class ColGinsesuSloupec
	{
		/// <summary>Sloupec tabulky GINSESU pro položku (jinak její jméno malými písmeny); null pro příznak, který není podmínkou na sloupec</summary>
		public static string Sloupec(this ColGinsesu polozka)
		{
			// Explicit cases cover items whose lower-cased name differs from the column, plus some
			// that would match anyway, such as Ico and Obec.
			switch (polozka)
			{
				case ColGinsesu.Ixs: return "ixs_esu";
				// jen žádá doplnění výsledku ověření, řádky neomezuje
				case ColGinsesu.BylUspesneOvereno: return null;
				case ColGinsesu.AdresaKody: return "adresa_kod";
				case ColGinsesu.TypEsu: case ColGinsesu.Typ_esu: return "typ_esu";
				case ColGinsesu.TypOrganizace: return "typ_org";
				case ColGinsesu.TypAdr: return "typ_adr";
				case ColGinsesu.ObchodniJmeno: case ColGinsesu.obchodnijmeno: return "ob_jmeno";
				// doplnekprijmeni lands on the same column as rod_prijmeni, which reaches
				// "rod_prijmeni" through the default.
				case ColGinsesu.doplnekprijmeni: return "rod_prijmeni";
				case ColGinsesu.TitulPred: return "tit_pred";
				case ColGinsesu.TitulZa: return "tit_za";
				case ColGinsesu.IC: case ColGinsesu.Ico: return "ico";
				case ColGinsesu.RodneCislo: case ColGinsesu.rodnecislo: return "rodne_cislo";
				case ColGinsesu.DatNar: case ColGinsesu.DatumNarozeni: return "dat_nar";
				case ColGinsesu.rodnemisto: return "misto_nar";
				case ColGinsesu.Mesto: case ColGinsesu.Obec: return "obec";
				case ColGinsesu.CastObce: case ColGinsesu.castobce: return "cast_obce";
				case ColGinsesu.Cor: case ColGinsesu.CisloOrientacni: case ColGinsesu.cisloorientacni: return "cor";
				case ColGinsesu.Cpop: case ColGinsesu.CisloPopisne: case ColGinsesu.cislopopisne: return "cpop";
				// EMail would lower-case to "email", so it needs this case to reach "mail".
				case ColGinsesu.EMail: return "mail";
				case ColGinsesu.IdDs: case ColGinsesu.iddb: return "id_ds";
				case ColGinsesu.IdGex: return "id_gex";
				case ColGinsesu.IxsEko: return "ixs_eko";
				case ColGinsesu.IxsNad: return "ixs_nad";
				case ColGinsesu.StupenVerifikace: return "stupen_ver";
				case ColGinsesu.UrPri: return "ur_pri";
				// Names that already spell their column end here: Nazev gives "nazev", ulice stays
				// "ulice", misto_nar stays "misto_nar".
				default: return polozka.ToString().ToLower();
			}
		}
	}
}
