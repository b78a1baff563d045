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
		string @ref;
		foreach (string key in str.Keys)
		{
			// Keys are regex patterns with only "$" escaped; values come from the table, cast to
			// string.
			@ref = System.Text.RegularExpressions.Regex.Replace(key, "\\$", "\\$");
			ret = System.Text.RegularExpressions.Regex.Replace(ret, @ref, str[key] as string);
		}

		return ret;
	}
}
