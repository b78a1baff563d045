// Stand-in for the UnityScript runtime (not available here): its growable Array.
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
}
