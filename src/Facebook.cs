/// <summary>
/// Opens the browser on Facebook's sharer page with url and text escaped into the u and t query
/// parameters.
/// </summary>
[System.Serializable]
public class Facebook : UnityEngine.MonoBehaviour
{
	public static void linkShare(string url, string text)
	{
		string facebookUri = "http://www.facebook.com/sharer.php" + "?u=" + UnityEngine.WWW.EscapeURL(url) + "&t=" + UnityEngine.WWW.EscapeURL(text);
		UnityEngine.Application.OpenURL(facebookUri);
		UnityEngine.Debug.Log("Post to Facebook");
	}
}
