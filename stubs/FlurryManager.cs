// Stand-in for the analytics service's client (no service here): it prints each event it was asked to log.
public static class FlurryManager
{
	public static void logEvent(string eventName, System.Collections.Hashtable parameters)
	{
		string s = "";
		if (parameters != null)
			foreach (System.Collections.DictionaryEntry e in parameters) s += " " + e.Key + "=" + e.Value;
		System.Console.WriteLine("[FlurryManager] logEvent " + eventName + s);
	}
}
