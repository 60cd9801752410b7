// Stand-in for the ESU application server: the one evaluator of GFilter conditions over stored rows, and the conditions of register searches.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public static class GFiltr
	{
		/// <summary>
		/// Řádky tabulky, které splňují všechny filtry. Sloupec filtru je jméno jeho členu výčtu, nebo co vrátí mapování.
		/// </summary>
		public static List<DataRow> Vyber<T>(DataTable tabulka, GFilter<T>[] filtry, Func<T, string> sloupec = null)
		{
			return tabulka.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && Vyhovuje(r, filtry, sloupec)).ToList();
		}

		/// <summary>Kopie tabulky jen s řádky, které splňují filtry</summary>
		public static TTable VyberKopii<TTable, T>(TTable tabulka, GFilter<T>[] filtry, Func<T, string> sloupec = null) where TTable : DataTable
		{
			return VyberDo((TTable)tabulka.Clone(), tabulka, filtry, sloupec);
		}

		/// <summary>Řádky, které splňují filtry, přidá do cílové tabulky (např. tabulky datasetu)</summary>
		public static TTable VyberDo<TTable, T>(TTable cil, DataTable tabulka, GFilter<T>[] filtry, Func<T, string> sloupec = null) where TTable : DataTable
		{
			foreach (DataRow r in Vyber(tabulka, filtry, sloupec))
				cil.ImportRow(r);
			return cil;
		}

		/// <summary>Přidá podmínku hledání na sloupec, jen když je hodnota zadaná (ne null, ne Null, ne prázdný text).</summary>
		public static void Pridej(List<GFilter<string>> filtry, string sloupec, IGDbType hodnota, OperatorEnum op = OperatorEnum.Equal)
		{
			if (hodnota == null || hodnota.IsNull || (hodnota is GString && ((GString)hodnota).BaseValueTrimmed == ""))
				return;
			filtry.Add(new GFilter<string>(sloupec, op, hodnota));
		}

		public static bool Vyhovuje<T>(DataRow radek, GFilter<T>[] filtry, Func<T, string> sloupec = null)
		{
			foreach (GFilter<T> filtr in filtry ?? new GFilter<T>[0])
			{
				if (filtr == null)
					continue;
				string jmeno = sloupec != null ? sloupec(filtr.FilterId) : filtr.FilterId.ToString();
				if (jmeno == null)
					continue;
				if (!radek.Table.Columns.Contains(jmeno))
					throw new GException("Filtr " + filtr.FilterId + ": tabulka " + radek.Table.TableName + " nemá sloupec " + jmeno);
				object hodnota = radek[jmeno];
				if (filtr.OperatorValueList.Length == 0)
				{
					if (!Pravdive(hodnota))
						return false;
				}
				else if (!filtr.OperatorValueList.Any(ov => Splnuje(hodnota, ov.Operator, ov.Value == null ? DBNull.Value : ((GDbType)ov.Value).DbValue, filtr.IgnoreCase)))
					return false;
			}
			return true;
		}

		private static bool Pravdive(object hodnota)
		{
			if (hodnota == DBNull.Value)
				return false;
			if (hodnota is bool)
				return (bool)hodnota;
			if (hodnota is string)
				return ((string)hodnota).Trim() != "" && ((string)hodnota).Trim() != "0";
			return Convert.ToDecimal(hodnota, CultureInfo.InvariantCulture) != 0;
		}

		private static bool Splnuje(object hodnota, OperatorEnum op, object pozadovana, bool bezVelikosti)
		{
			switch (op)
			{
				case OperatorEnum.NotEqual:
					return !Rovno(hodnota, pozadovana, bezVelikosti);
				case OperatorEnum.Contains:
					return Text(hodnota).IndexOf(Text(pozadovana), StringComparison.CurrentCultureIgnoreCase) >= 0;
				case OperatorEnum.LikeIgnoreCase:
					string vzor = "^" + Regex.Escape(Text(pozadovana)).Replace("%", ".*").Replace("_", ".") + "$";
					return Regex.IsMatch(Text(hodnota), vzor, RegexOptions.IgnoreCase | RegexOptions.Singleline);
				case OperatorEnum.OpGe:
					return hodnota != DBNull.Value && pozadovana != DBNull.Value
						&& Comparer<object>.Default.Compare(hodnota, Convert.ChangeType(pozadovana, hodnota.GetType(), CultureInfo.InvariantCulture)) >= 0;
				case OperatorEnum.In:
					return Text(pozadovana).Split(',').Any(p => Rovno(hodnota, p.Trim().Trim('\''), bezVelikosti));
				default:
					return Rovno(hodnota, pozadovana, bezVelikosti);
			}
		}

		private static string Text(object hodnota)
		{
			return hodnota == DBNull.Value ? "" : Convert.ToString(hodnota, CultureInfo.InvariantCulture).Trim();
		}

		private static bool Rovno(object hodnota, object pozadovana, bool bezVelikosti)
		{
			if (hodnota == DBNull.Value || pozadovana == DBNull.Value)
				return hodnota == DBNull.Value && pozadovana == DBNull.Value;
			if (hodnota is string || pozadovana is string)
				return string.Equals(Text(hodnota), Text(pozadovana), bezVelikosti ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal);
			if (hodnota is DateTime || pozadovana is DateTime)
				return Convert.ToDateTime(hodnota) == Convert.ToDateTime(pozadovana);
			if (hodnota is bool || pozadovana is bool)
				return Convert.ToBoolean(hodnota) == Convert.ToBoolean(pozadovana);
			return Convert.ToDecimal(hodnota, CultureInfo.InvariantCulture) == Convert.ToDecimal(pozadovana, CultureInfo.InvariantCulture);
		}
	}
}
