// Stand-in for the vendor framework (Telvovio.General.ApplicationClient): typed data tables and rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using Telvovio.General;

namespace Telvovio.General.ApplicationClient
{
	public class GDataTable : DataTable
	{
		/// <summary>Typ sloupce tabulky pro hodnotu daného typu</summary>
		public static Type TypSloupce(Type typHodnoty)
		{
			for (Type t = typHodnoty; t != null; t = t.BaseType)
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(GDbValue<>))
					return t.GetGenericArguments()[0];
			return typeof(string);
		}

		/// <summary>Přenese do řádku hodnoty stejně pojmenovaných sloupců zdroje.</summary>
		public static void KopirujSloupce(DataRow zdroj, DataRow cil)
		{
			foreach (DataColumn sloupec in cil.Table.Columns)
				if (zdroj.Table.Columns.Contains(sloupec.ColumnName))
					cil[sloupec] = zdroj[sloupec.ColumnName];
		}
	}

	/// <summary>
	/// Řádek typové tabulky: vlastnosti čtou a zapisují sloupec svého jména.
	/// </summary>
	public class GDataRow : DataRow
	{
		protected GDataRow(DataRowBuilder builder) : base(builder) { }

		protected T Get<T>([CallerMemberName] string sloupec = null) where T : GDbType, new()
		{
			T hodnota = new T();
			hodnota.DbValue = this[sloupec];
			return hodnota;
		}

		protected void Set(GDbType hodnota, [CallerMemberName] string sloupec = null)
		{
			this[sloupec] = (object)hodnota == null ? DBNull.Value : hodnota.DbValue;
		}
	}

	/// <summary>
	/// Typová tabulka: sloupce jsou vlastnosti řádku TRow typů GString, GInt16, …
	/// </summary>
	public class GDataTable<TRow> : GDataTable, IEnumerable<TRow> where TRow : GDataRow
	{
		public GDataTable()
		{
			TableName = GetType().Name.Replace("DataTable", "");
			foreach (PropertyInfo p in typeof(TRow).GetProperties())
				if (typeof(GDbType).IsAssignableFrom(p.PropertyType) && p.DeclaringType != typeof(DataRow))
					Columns.Add(p.Name, TypSloupce(p.PropertyType));
		}

		public new GRowCollection<TRow> Rows { get { return new GRowCollection<TRow>(base.Rows); } }
		public TRow this[int index] { get { return (TRow)base.Rows[index]; } }
		public int Count { get { return base.Rows.Count; } }
		public new TRow NewRow() { return (TRow)base.NewRow(); }

		protected override Type GetRowType() { return typeof(TRow); }
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return (TRow)Activator.CreateInstance(typeof(TRow), builder);
		}

		public IEnumerator<TRow> GetEnumerator() { return Rows.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class GRowCollection<TRow> : IEnumerable<TRow> where TRow : DataRow
	{
		private readonly DataRowCollection m_oRows;

		public GRowCollection(DataRowCollection rows) { m_oRows = rows; }

		public TRow this[int index] { get { return (TRow)m_oRows[index]; } }
		public int Count { get { return m_oRows.Count; } }
		public void Add(DataRow row) { m_oRows.Add(row); }
		public void Clear() { m_oRows.Clear(); }
		public void Remove(DataRow row) { m_oRows.Remove(row); }

		public IEnumerator<TRow> GetEnumerator()
		{
			foreach (DataRow row in m_oRows)
				yield return (TRow)row;
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
