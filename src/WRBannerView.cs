/*
 * Removes this banner unless the language is Japanese and the local time is not yet past
 * displayLimit. A click opens the appStoreURL link on iPhone and the playStoreURL link otherwise.
 * Only in the second case does it log a click event with the current machine grade.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Hashtable = System.Collections.Hashtable;

[Serializable]
public class WRBannerView : MonoBehaviour
{
	[NonSerialized]
	private const string playStoreURL = "http://promo.example/app/rd_a.html";

	[NonSerialized]
	private const string appStoreURL = "http://promo.example/app/rd_i.html";

	[NonSerialized]
	private static readonly DateTime displayLimit = DateTime.Parse("2013/12/31 23:59");

	public WRBannerView()
	{
	}

	public virtual void Start()
	{
		if (Localization.getLanguage() != SystemLanguage.Japanese)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// Compared with local time, so the cutoff depends on the device's clock and time zone.
		if (System.DateTime.Now > displayLimit)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnButtonClick()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL(appStoreURL);
		}
		else
		{
			Application.OpenURL(playStoreURL);
			string eventName = "Warurobo Banner Click";
			Hashtable parameters = new Hashtable();
			parameters.Add("machine grade", string.Empty + ApplicationController.getInstance().machine.grade);
			FlurryManager.logEvent(eventName, parameters);
		}
	}
}
