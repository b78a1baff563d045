/// <summary>
/// Pairs a language with the text asset Localization parses for it.
/// </summary>
[System.Serializable]
public class LocalStringSet
{
	public UnityEngine.SystemLanguage language;
	
	public UnityEngine.TextAsset localStrings;
}
