// Stand-in for the vendor framework (Telvovio.General.ApplicationClient): filter conditions passed to the application server.
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;

namespace Telvovio.General.ApplicationClient
{
	public enum OperatorEnum
	{
		Equal,
		Equals = Equal,
		OpEq = Equal,
		NotEqual,
		NotEquals = NotEqual,
		Contains,
		In,
		LikeIgnoreCase,
		OpGe
	}

	public class GOperatorValue<T>
	{
		public GOperatorValue(OperatorEnum op, T value) { Operator = op; Value = value; }

		public OperatorEnum Operator { get; private set; }
		public T Value { get; private set; }
	}

	/// <summary>
	/// Podmínka na sloupec T; více hodnot jednoho filtru platí kteroukoli, filtry navzájem všechny.
	/// </summary>
	public class GFilter<T>
	{
		public GFilter(T column, params IGDbType[] values)
		{
			FilterId = column;
			OperatorValueList = values.Select(v => new GOperatorValue<IGDbType>(OperatorEnum.Equal, v)).ToArray();
		}

		public GFilter(T column, OperatorEnum op, IGDbType value)
		{
			FilterId = column;
			OperatorValueList = new[] { new GOperatorValue<IGDbType>(op, value) };
		}

		public GFilter(T column, OperatorEnum op, IGDbType value, bool caseSensitive) : this(column, op, value)
		{
			IgnoreCase = !caseSensitive;
		}

		public T FilterId { get; private set; }
		/// <summary>Texty se porovnávají bez ohledu na velikost písmen</summary>
		public bool IgnoreCase { get; private set; }
		public GOperatorValue<IGDbType>[] OperatorValueList { get; protected set; }

		public static GFilter<T>[] JoinFilters(GFilter<T>[] first, params GFilter<T>[] more)
		{
			return (first ?? new GFilter<T>[0]).Concat(more ?? new GFilter<T>[0]).ToArray();
		}
	}

	/// <summary>Filtr z pole okna: rovnost s hodnotou pole, je-li vyplněné</summary>
	public class GFilter<T, TValue> : GFilter<T> where TValue : IGDbType
	{
		public GFilter(T column, GBaseFilter<TValue> filter)
			: base(column, filter.DefaultValue == null || filter.DefaultValue.IsNull ? new IGDbType[0] : new IGDbType[] { filter.DefaultValue }) { }
	}

	/// <summary>Rychlý filtr: text, který hodnota obsahuje</summary>
	public class GFastFilter<T> : GFilter<T>
	{
		public GFastFilter(T column, string fastFilter) : base(column, OperatorEnum.Contains, new GString(fastFilter))
		{
			Value = new GString(fastFilter);
		}

		public GString Value { get; private set; }
	}

	public class GBaseFilter<T> where T : IGDbType
	{
		public GBaseFilter() { }
		public GBaseFilter(T defaultValue) { DefaultValue = defaultValue; }

		public T DefaultValue { get; private set; }
	}
}
