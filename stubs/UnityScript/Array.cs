// Stand-in for the UnityScript runtime (not available here): its growable Array and the helpers that compiled scripts call.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public int length { get { return Count; } }

		public int Push(object value)
		{
			Add(value);
			return Count;
		}

		// A new typed array of the elements, each converted to elementType (enums from their numbers).
		public System.Array ToBuiltin(Type elementType)
		{
			System.Array result = System.Array.CreateInstance(elementType, Count);
			for (int i = 0; i < Count; i++)
				result.SetValue(Boo.Lang.Runtime.RuntimeServices.Coerce(this[i], elementType), i);
			return result;
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a)
		{
			return a.Length;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string s)
		{
			return int.Parse(s.Trim(), System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			return ((IEnumerable)obj).GetEnumerator();
		}

		// Writes a changed loop variable back into the collection being walked. The scripts only
		// walk hashtable keys, which can't be written, so there is nothing to do.
		public static void Update(IEnumerator e, object newValue) {}
	}
}
