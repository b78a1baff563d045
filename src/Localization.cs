[System.Serializable]
public partial class Localization : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// The one surviving instance; the static methods read through it, so an Awake must have run
	/// before they are called.
	/// </summary>
	[System.NonSerialized]
	private static Localization instance;
	
	/// <summary>
	/// Current language, always one that has a LocalStringSet, or defalutLanguage.
	/// </summary>
	[System.NonSerialized]
	private static UnityEngine.SystemLanguage language;
	
	public UnityEngine.SystemLanguage defalutLanguage;
	
	/// <summary>
	/// Used only in the editor; Unknown means follow the system language.
	/// </summary>
	public UnityEngine.SystemLanguage debugLanguage;
	
	[UnityEngine.HideInInspector]
	public System.Collections.Hashtable localStringHash;
	
	public LocalStringSet[] localStringSets;
	
	/// <summary>
	/// The first instance persists across scene loads and loads the strings; any later copy
	/// destroys its whole GameObject.
	/// </summary>
	public virtual void Awake()
	{
		if (instance == null)
		{
			instance = this;
			UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
			init();
		}
		else
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public static Localization getInstance()
	{
		return instance;
	}
	
	/// <summary>
	/// Only the singleton loads; a different instance returns early.
	/// </summary>
	public virtual void init()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			return;
		}

		if (UnityEngine.Application.isEditor && debugLanguage != UnityEngine.SystemLanguage.Unknown)
		{
			setLanguage(debugLanguage);
		}
		else
		{
			setLanguage(UnityEngine.Application.systemLanguage);
		}

		localStringHash = new System.Collections.Hashtable();
		for (int i = 0; i < localStringSets.Length; i++)
		{
			// Each set's text is parsed once and stored under its language name, the key getString
			// looks up.
			localStringHash[localStringSets[i].language.ToString()] = parseText(localStringSets[i].localStrings);
		}

	}
	
	public static object getString(string key)
	{
		System.Collections.Hashtable langHash = (System.Collections.Hashtable) instance.localStringHash[language.ToString()];
		// Missing or empty entries come back as empty strings.
		return string.IsNullOrEmpty(langHash[key] as string) ? string.Empty : langHash[key];
	}
	
	public static UnityEngine.SystemLanguage getLanguage()
	{
		return language;
	}
	
	/// <summary>
	/// Accepts a language only if a string set exists for it, otherwise falls back to
	/// defalutLanguage.
	/// </summary>
	public static void setLanguage(UnityEngine.SystemLanguage lang)
	{
		foreach (LocalStringSet localStringSet in instance.localStringSets)
		{
			if (localStringSet.language == lang)
			{
				language = lang;
				return;
			}
		}

		language = instance.defalutLanguage;
		return;
	}
	
	public static UnityEngine.Material getMaterial(string materialName)
	{
		// Loads from Resources under LocalizedMaterials, then the current language's name, then
		// materialName.
		return (UnityEngine.Material) UnityEngine.Resources.Load("LocalizedMaterials/" + language.ToString() + "/" + materialName, typeof(UnityEngine.Material));
	}
}
