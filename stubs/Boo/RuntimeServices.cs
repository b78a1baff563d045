// Stand-in for the Boo runtime's RuntimeServices (not available here): the dynamic conversions and operators that compiled scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Converts value to type: as is when it already fits, strings by ToString, enums from numbers, numbers by Convert.
		public static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type == typeof(string)) return value.ToString();
			if (type.IsEnum) return Enum.ToObject(type, value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return Convert.ChangeType(value, type);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + type);
		}

		// Truth of a value: null and false, zero and the empty string are false.
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			if (value is string) return ((string)value).Length > 0;
			if (IsNumber(value)) return Convert.ToDouble(value) != 0;
			return true;
		}

		// Numbers compare by value whatever their boxed types; others by Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs))
				return lhs is float || lhs is double || rhs is float || rhs is double
					? Convert.ToDouble(lhs) == Convert.ToDouble(rhs) : Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
			return lhs.Equals(rhs);
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		static bool IsNumber(object o)
		{
			return o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint
				|| o is long || o is ulong || o is float || o is double || o is decimal;
		}
	}
}
