// Stand-in for the vendor framework (Telvovio.General): the nullable database value wrappers.
using System;
using System.Globalization;

namespace Telvovio.General
{
	public interface IGDbType
	{
		bool IsNull { get; }
	}

	/// <summary>
	/// Společný základ hodnot: Null je hodnota (IsNull), ne jen prázdný odkaz.
	/// </summary>
	public abstract class GDbType : IGDbType, ICloneable
	{
		public abstract bool IsNull { get; set; }

		/// <summary>Hodnota pro DataRow: DBNull pro Null.</summary>
		public abstract object DbValue { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override bool Equals(object obj)
		{
			GDbType jiny = obj as GDbType;
			if (jiny == null || jiny.GetType() != GetType())
				return false;
			return Equals(DbValue, jiny.DbValue);
		}

		public override int GetHashCode()
		{
			return DbValue.GetHashCode();
		}

		protected static bool Stejne(GDbType a, GDbType b)
		{
			if ((object)a == null || (object)b == null)
				return (object)a == (object)b;
			return a.Equals(b);
		}
	}

	/// <summary>
	/// Hodnota s obyčejným typem T; Null vrací v BaseValue výchozí hodnotu.
	/// </summary>
	public abstract class GDbValue<T> : GDbType where T : struct, IComparable<T>
	{
		protected T m_oValue;
		protected bool m_bIsNull = true;

		public override bool IsNull
		{
			get { return m_bIsNull; }
			set { m_bIsNull = value; if (value) m_oValue = default(T); }
		}

		public T Value
		{
			get
			{
				if (m_bIsNull)
					throw new GNullReferenceException(0);
				return m_oValue;
			}
			set { m_oValue = value; m_bIsNull = false; }
		}

		public T BaseValue
		{
			get { return m_bIsNull ? default(T) : m_oValue; }
		}

		public override object DbValue
		{
			get { return m_bIsNull ? (object)DBNull.Value : m_oValue; }
			set
			{
				if (value == null || value == DBNull.Value || (value is IGDbType && ((IGDbType)value).IsNull))
					IsNull = true;
				else
					Value = (T)Convert.ChangeType(value is GDbType ? ((GDbType)value).DbValue : value, typeof(T), CultureInfo.InvariantCulture);
			}
		}

		public override string ToString()
		{
			return m_bIsNull ? "" : Convert.ToString(m_oValue, CultureInfo.CurrentCulture);
		}

		/// <summary>Porovnání dvou hodnot; s Null se nedá porovnat.</summary>
		protected static bool Porovnej(GDbValue<T> a, GDbValue<T> b, Func<int, bool> vysledek)
		{
			if ((object)a == null || (object)b == null || a.IsNull || b.IsNull)
				return false;
			return vysledek(a.m_oValue.CompareTo(b.m_oValue));
		}

		protected static TW Parse<TW>(TW w, object value) where TW : GDbValue<T>
		{
			if (value is string && ((string)value).Trim() == "")
				value = null;
			w.DbValue = value;
			return w;
		}
	}

	public class GString : GDbType
	{
		private string m_sValue;
		private int m_nMaxLength;

		public GString() { }
		public GString(string value) { m_sValue = value; }
		public GString(int maxLength) { m_nMaxLength = maxLength; }
		public GString(string value, int maxLength) { m_sValue = value; m_nMaxLength = maxLength; }
		public GString(string value, bool createObject) { m_sValue = value; }
		public GString(int maxLength, bool isFixedLength) { m_nMaxLength = maxLength; }

		public static GString Null { get { return new GString(); } }

		public override bool IsNull
		{
			get { return m_sValue == null; }
			set { if (value) m_sValue = null; else if (m_sValue == null) m_sValue = ""; }
		}

		/// <summary>Text hodnoty; Null se čte jako prázdný text.</summary>
		public string Value
		{
			get { return m_sValue ?? ""; }
			set { m_sValue = value; }
		}

		public string BaseValue { get { return m_sValue ?? ""; } }
		public string BaseValueTrimmed { get { return BaseValue.Trim(); } }
		public GString Trimmed { get { return Trim(); } }
		public bool IsNullOrEmpty { get { return string.IsNullOrEmpty(m_sValue); } }

		public override object DbValue
		{
			get { return m_sValue == null ? (object)DBNull.Value : m_sValue; }
			set
			{
				if (value == null || value == DBNull.Value || (value is IGDbType && ((IGDbType)value).IsNull))
					m_sValue = null;
				else if (value is IFormattable)
					m_sValue = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
				else
					m_sValue = value.ToString();
			}
		}

		public GString Trim()
		{
			return new GString(m_sValue == null ? null : m_sValue.Trim(), m_nMaxLength);
		}

		public bool IsBlank(bool trim)
		{
			return m_sValue == null || (trim ? m_sValue.Trim() : m_sValue) == "";
		}

		public static GString Left(string value, ushort length)
		{
			if (value == null)
				return Null;
			return new GString(value.Length > length ? value.Substring(0, length) : value);
		}

		public static GString Create(string value)
		{
			return new GString(value);
		}

		public static GString Parse(object value)
		{
			GString s = new GString();
			s.DbValue = value;
			return s;
		}

		public static GString Parse(object value, int maxLength)
		{
			GString s = Parse(value);
			s.m_nMaxLength = maxLength;
			return s;
		}

		public override string ToString()
		{
			return m_sValue ?? "";
		}

		public static implicit operator GString(string value) { return new GString(value); }
		public static implicit operator string(GString value) { return (object)value == null ? null : value.m_sValue; }
		public static bool operator ==(GString a, GString b) { return Stejne(a, b); }
		public static bool operator !=(GString a, GString b) { return !Stejne(a, b); }
		public static GString operator +(GString a, GString b)
		{
			return new GString(((object)a == null ? "" : a.ToString()) + ((object)b == null ? "" : b.ToString()));
		}
	}

	public class GInt16 : GDbValue<short>
	{
		public GInt16() { }
		public GInt16(short value) { Value = value; }
		public GInt16(int value) { Value = (short)value; }

		public static GInt16 Null { get { return new GInt16(); } }

		public static GInt16 Parse(string value) { return Parse(new GInt16(), value); }
		public static GInt16 Parse(object value) { return Parse(new GInt16(), value); }

		public static implicit operator short(GInt16 value) { return value.BaseValue; }
		public static implicit operator GInt16(short value) { return new GInt16(value); }
		public static implicit operator GInt16(int value) { return new GInt16(value); }
		public static explicit operator GInt32(GInt16 value) { return value.IsNull ? GInt32.Null : new GInt32(value.BaseValue); }
		/// <summary>Hodnota výčtu (číselníky registrů)</summary>
		public static explicit operator GInt16(Enum value) { return new GInt16(Convert.ToInt16(value)); }
		public static bool operator ==(GInt16 a, GInt16 b) { return Stejne(a, b); }
		public static bool operator !=(GInt16 a, GInt16 b) { return !Stejne(a, b); }
		public static bool operator >(GInt16 a, GInt16 b) { return Porovnej(a, b, r => r > 0); }
		public static bool operator <(GInt16 a, GInt16 b) { return Porovnej(a, b, r => r < 0); }
	}

	public class GInt32 : GDbValue<int>
	{
		public GInt32() { }
		public GInt32(int value) { Value = value; }

		public static GInt32 Null { get { return new GInt32(); } }

		public static GInt32 Parse(object value) { return Parse(new GInt32(), value); }

		public static implicit operator int(GInt32 value) { return value.BaseValue; }
		public static implicit operator GInt32(int value) { return new GInt32(value); }
		public static bool operator ==(GInt32 a, GInt32 b) { return Stejne(a, b); }
		public static bool operator !=(GInt32 a, GInt32 b) { return !Stejne(a, b); }
		public static bool operator >=(GInt32 a, GInt32 b) { return Porovnej(a, b, r => r >= 0); }
		public static bool operator <=(GInt32 a, GInt32 b) { return Porovnej(a, b, r => r <= 0); }
		public static GInt32 operator +(GInt32 a, GInt32 b) { return a.IsNull || b.IsNull ? Null : new GInt32(a.BaseValue + b.BaseValue); }
	}

	public class GDecimal : GDbValue<decimal>
	{
		public GDecimal() { }
		public GDecimal(decimal value) { Value = value; }

		public static GDecimal Null { get { return new GDecimal(); } }

		public static explicit operator decimal(GDecimal value) { return value.BaseValue; }
		public static implicit operator GDecimal(decimal value) { return new GDecimal(value); }
	}

	public class GDate : GDbValue<DateTime>
	{
		public GDate() { }
		public GDate(DateTime value) { Value = value.Date; }

		public static GDate Null { get { return new GDate(); } }

		public static GDate Parse(string value) { return Parse(new GDate(), value == null || value.Trim() == "" ? null : (object)DateTime.Parse(value)); }
		public static GDate Parse(object value) { return value is string ? Parse((string)value) : Parse(new GDate(), value); }

		public string ToString(string format) { return IsNull ? "" : m_oValue.ToString(format); }
		public override string ToString() { return IsNull ? "" : m_oValue.ToShortDateString(); }

		public static implicit operator GDate(DateTime value) { return new GDate(value); }
		public static implicit operator DateTime(GDate value) { return value.BaseValue; }
	}

	public class GDateTime : GDbValue<DateTime>
	{
		public GDateTime() { }
		public GDateTime(DateTime value) { Value = value; }
		public GDateTime(GDateTime value) { DbValue = value.DbValue; }

		public static GDateTime Null { get { return new GDateTime(); } }

		public string ToString(string format) { return IsNull ? "" : m_oValue.ToString(format); }

		public static implicit operator GDateTime(DateTime value) { return new GDateTime(value); }
		public static implicit operator DateTime(GDateTime value) { return value.BaseValue; }
		public static bool operator >(GDateTime a, GDateTime b) { return Porovnej(a, b, r => r > 0); }
		public static bool operator <(GDateTime a, GDateTime b) { return Porovnej(a, b, r => r < 0); }
	}

	public class GBoolean : GDbValue<bool>
	{
		public GBoolean() { }
		public GBoolean(bool value) { Value = value; }

		public static GBoolean Null { get { return new GBoolean(); } }

		public static GBoolean Parse(object value) { return Parse(new GBoolean(), value); }

		public static implicit operator GBoolean(bool value) { return new GBoolean(value); }
		public static implicit operator bool(GBoolean value) { return value.BaseValue; }
	}
}
