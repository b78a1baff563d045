[System.Serializable]
public class Format
{
	public static string replace(string f, string[] str)
	{
		// Each "%s" takes the next array item in order; if the counts differ, f comes back
		// unchanged.
		string[] texts = System.Text.RegularExpressions.Regex.Split(f, "%s");
		string ret = null;
		if (texts.Length - 1 != str.Length) return f;
		int i;
		for (i = 0; i < texts.Length - 1; i++)
		{
			// A null ret joins as empty here, so the first pass works.
			ret = ret + texts[i] + str[i];
		}
		ret = ret + texts[i];
		return ret;
	}
	
	public static string replace(string f, System.Collections.Hashtable str)
	{
		string ret = f;
		string key;
		string @ref;
		System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(str.Keys);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is string)) current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(string));
			key = (string) current;
			// Keys are regex patterns with only "$" escaped; values come from the table, cast to
			// string.
			@ref = System.Text.RegularExpressions.Regex.Replace(key, "\\$", "\\$");
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, key);
			ret = System.Text.RegularExpressions.Regex.Replace(ret, @ref, str[key] as string);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, key);
		}

		return ret;
	}
}
