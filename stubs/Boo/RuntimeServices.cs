// Stand-in for the Boo runtime's RuntimeServices (not available here): the dynamic conversion that the script runtime's Array calls.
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
	}
}
