// The string table reader of Localization.
public partial class Localization
{
	/// <summary>
	/// One "key=value" a line; blank lines, lines without "=" and lines starting with "#" are
	/// skipped, and "\n" in a value stands for a line break.
	/// </summary>
	public virtual System.Collections.Hashtable parseText(UnityEngine.TextAsset textAsset)
	{
		System.Collections.Hashtable table = new System.Collections.Hashtable();
		foreach (string line in textAsset.text.Split('\n'))
		{
			string entry = line.TrimEnd('\r');
			int separator = entry.IndexOf('=');
			if (entry.StartsWith("#") || separator < 1) continue;
			table[entry.Substring(0, separator).Trim()] = entry.Substring(separator + 1).Replace("\\n", "\n");
		}
		return table;
	}
}
