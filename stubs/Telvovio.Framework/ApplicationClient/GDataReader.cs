// Stand-in for the vendor framework (Telvovio.General.ApplicationClient): base of the generated data readers (a list of DTOs read through the server, one of them held as the current record).
using System;
using System.Collections;
using System.Data;
using Telvovio.General;

namespace Telvovio.General.ApplicationClient
{
	public abstract class GDataReader : GAppLogicClient
	{
		protected bool m_bDataValid;

		protected GDataReader(GUserProcess userProcess) : base(userProcess) { }

		/// <summary>Drží čtečka platný záznam</summary>
		public bool DataValid { get { return m_bDataValid; } }

		public void Clear()
		{
			InternalClear();
			m_bDataValid = false;
		}

		/// <summary>Platný záznam je jediný přečtený; jinak se čtečka vyprázdní.</summary>
		protected bool SetValidData(IEnumerable list)
		{
			IGDto dto = null;
			int pocet = 0;
			foreach (IGDto d in list ?? new IGDto[0])
			{
				dto = d;
				pocet++;
			}
			if (pocet != 1)
			{
				Clear();
				return false;
			}
			InternalSetData(dto);
			m_bDataValid = true;
			return true;
		}

		// začátek a konec čtení hlásí klient uživatelskému rozhraní; tady ho nikdo nesleduje
		protected void OnDbReadStart() { }
		protected void OnDbReadEnd() { }

		protected GBaseFilter<T> CheckNullFilter<T>(GBaseFilter<T> filter) where T : IGDbType
		{
			return filter ?? new GBaseFilter<T>();
		}

		protected abstract void InternalClear();
		protected abstract DataTable ReadDbData();
		protected abstract void InternalSetData(DataRow row);
		protected abstract void InternalSetData(IGDto dto);
		public abstract object GetDto();
		public abstract IGAppLogicDataRequest CreateRequest();
		public abstract IGAppLogicData ReadData(IGAppLogicDataRequest c);
		public abstract void SetValidDataFromKeys(string[] keys);
		public abstract object Verify(object o);
	}

	/// <summary>Rozhraní aplikační logiky, DTO a výčet filtrů, ze kterých čtečka čte</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class DataSourceAttribute : Attribute
	{
		public DataSourceAttribute(Type appLogic, Type dto, Type filter) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
	public class FieldAttribute : Attribute
	{
		public FieldAttribute() { }
		public FieldAttribute(string fieldName) { FieldName = fieldName; }

		public string FieldName { get; set; }
		public bool IsKey { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class FastFilterAttribute : Attribute
	{
		public FastFilterAttribute(string filterColumn) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
	public class FilterAttribute : Attribute
	{
		public FilterAttribute() { }
		public FilterAttribute(string filterColumn) { FilterColumn = filterColumn; }

		public string FilterColumn { get; set; }
		public object DefaultValue { get; set; }
	}
}
