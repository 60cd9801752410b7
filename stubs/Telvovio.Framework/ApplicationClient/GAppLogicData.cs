// Stand-in for the vendor framework (Telvovio.General.ApplicationClient): data requests and answers of the readers, and the DTO/DataTable conversions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Telvovio.General;

namespace Telvovio.General.ApplicationClient
{
	public interface IGDto
	{
	}

	public interface IGAppLogicDataRequest
	{
	}

	public interface IGAppLogicData
	{
	}

	public class GAppLogicDataRequest<TFilter> : IGAppLogicDataRequest
	{
		public TFilter[] Filters { get; set; }
		public string FastFilter { get; set; }
	}

	public class GAppLogicData<TDto> : IGAppLogicData
	{
		public GAppLogicData(IGAppLogicDataRequest request, IList<TDto> data)
		{
			Data = data;
		}

		public IList<TDto> Data { get; private set; }
		public string FastFilterUsed { get; set; }
	}

	public static class GDataExtensions
	{
		/// <summary>Bez filtrů, které nic nepodmiňují (prázdná pole okna)</summary>
		public static GFilter<T>[] Shrink<T>(this GFilter<T>[] filters)
		{
			return (filters ?? new GFilter<T>[0]).Where(f => f != null && f.OperatorValueList.Length > 0).ToArray();
		}

		/// <summary>Tabulka se sloupcem za každou hodnotu DTO (GString, GInt16, …)</summary>
		public static DataTable ToDataTable<T>(this IEnumerable<T> list)
		{
			DataTable tabulka = new DataTable(typeof(T).Name);
			PropertyInfo[] hodnoty = Hodnoty(typeof(T));
			foreach (PropertyInfo p in hodnoty)
				tabulka.Columns.Add(p.Name, GDataTable.TypSloupce(p.PropertyType));
			foreach (T dto in list)
			{
				DataRow radek = tabulka.NewRow();
				foreach (PropertyInfo p in hodnoty)
				{
					GDbType hodnota = (GDbType)p.GetValue(dto);
					radek[p.Name] = hodnota == null ? DBNull.Value : hodnota.DbValue;
				}
				tabulka.Rows.Add(radek);
			}
			return tabulka;
		}

		/// <summary>DTO z řádku; hodnota bez sloupce je Null</summary>
		public static T ToDto<T>(this DataRow row) where T : new()
		{
			T dto = new T();
			foreach (PropertyInfo p in Hodnoty(typeof(T)))
			{
				GDbType hodnota = (GDbType)Activator.CreateInstance(p.PropertyType);
				if (row.Table.Columns.Contains(p.Name))
					hodnota.DbValue = row[p.Name];
				p.SetValue(dto, hodnota);
			}
			return dto;
		}

		private static PropertyInfo[] Hodnoty(Type typ)
		{
			return typ.GetProperties().Where(p => typeof(GDbType).IsAssignableFrom(p.PropertyType) && p.CanWrite).ToArray();
		}
	}
}
