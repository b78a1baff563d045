/// <summary>
/// Opens the browser on a Twitter share page with url and text escaped into the query; via is
/// added, escaped, only when non-empty, and lang is appended as given.
/// </summary>
[System.Serializable]
public class Twitter : UnityEngine.MonoBehaviour
{
	public static void linkShare(string url, string text, string via, string lang)
	{
		string twitterUrl = "http://twitter.com/share" + "?url=" + UnityEngine.WWW.EscapeURL(url) + "&text=" + UnityEngine.WWW.EscapeURL(text) + "&lang=" + lang;
		if (!string.IsNullOrEmpty(via)) twitterUrl = twitterUrl + "&via=" + UnityEngine.WWW.EscapeURL(via);
		UnityEngine.Application.OpenURL(twitterUrl);
		UnityEngine.Debug.Log("Post to Twitter");
	}
}
