/// <summary>
/// Template helpers: positional %s substitution from an array, and keyed substitution from a
/// Hashtable.
/// </summary>
[System.Serializable]
public class Format
{
	public static string replace(string f, string[] values)
	{
		// "a%sb%s" splits into a, b and an empty tail; with values 1 and 2 this yields a1b2.
		string[] texts = System.Text.RegularExpressions.Regex.Split(f, "%s");
		string ret = null;
		// When placeholder and value counts differ, the template comes back untouched.
		if (texts.Length - 1 != values.Length) return f;
		int i;
		for (i = 0; i < texts.Length - 1; i++)
		{
			ret = ret + texts[i] + values[i];
		}
		ret = ret + texts[i];
		return ret;
	}
	
	public static string replace(string f, System.Collections.Hashtable replacements)
	{
		string ret = f;
		string pattern;
		foreach (string key in replacements.Keys)
		{
			// Escapes $ so keys like $name match literally; other regex characters in a key still
			// act as pattern syntax.
			pattern = System.Text.RegularExpressions.Regex.Replace(key, "\\$", "\\$");
			ret = System.Text.RegularExpressions.Regex.Replace(ret, pattern, replacements[key] as string);
		}

		return ret;
	}
}
