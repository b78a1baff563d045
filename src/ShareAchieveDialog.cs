/*
 * A dialog for sharing an achievement. show creates it like Dialog.show but sets only the message
 * and the achievement name. Start chooses an Android or non-Android format string. Each click
 * handler fills $ACHIEVEMENT in that format and passes the text with the app URL to Twitter or
 * Facebook.
 */
using UnityEngine;
using System.Collections;

/**
 * 達成実績シェアダイアログ
 */
public class ShareAchieveDialog : Dialog
{
	public string achievement;					//投稿する実績名
	public string robotName;
	//プラットフォームごとに文章を変える
	public string shareAchievementFormat;
	
	public override void Start(){
		// base.Start runs first, so the OK label, tween and sound start before the format is
		// chosen. Any format set in the inspector is overwritten here.
		base.Start();
	
		//プラットフォームごとに文章を変える
		if (Application.platform == RuntimePlatform.Android)
		{
			shareAchievementFormat = (string)Localization.getString("share_achievement_android");
		} else
		{
			shareAchievementFormat = (string)Localization.getString("share_achievement_ios");
		}
	}

	/**
	 * ダイアログを開く
	 * @param message 投稿の文章
	 * @param _achievement 投稿する実績名
	 * @param _delegate ボタン押下時のメッセージを処理するオブジェクト
	 */
	public static new void show( UIPanel panel, string message, string _achievement, GameObject _delegate ) {
		// As in Dialog.show, nothing happens while another dialog is open, so the achievement name
		// is not replaced.
		if(!Dialog.instance)
		{
			GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load("GUI/ShareAchieveDialog", typeof(GameObject)) );
			
			obj.transform.parent = panel.transform;
			obj.transform.localPosition = new Vector3(0, 0, -400);
			obj.transform.localScale = new Vector3(0,0,0);
			obj.transform.localRotation = Quaternion.identity;
		
			Dialog.instance = obj.GetComponent<ShareAchieveDialog>();
			Dialog.instance.message.text = message;
			(Dialog.instance as ShareAchieveDialog).achievement = _achievement;
			Dialog.@delegate = _delegate;
		}
	}
	
	//Twitter投稿ボタンがクリック
	public virtual void onClickTwitter () {
		string url = (string)Localization.getString("app_url");
		Hashtable replacements = new Hashtable();
		replacements.Add("$ACHIEVEMENT", achievement);
		// Only the Twitter text gets a space and the hash tag appended. Facebook gets the
		// formatted text alone.
		string message = Format.replace(shareAchievementFormat, replacements) + " " + Localization.getString("hash_tag");
		
		// ツイート時に使用する言語
		string twitterLang = (string)Localization.getString("twitter_lang");
    	
		Twitter.linkShare(url, message, null, twitterLang);
	}
	
	//Facebook投稿ボタンがクリック
	public virtual void onClickFacebook () {
		string url = (string)Localization.getString("app_url");
		Hashtable replacements = new Hashtable();
		replacements.Add("$ACHIEVEMENT", achievement);
		string message = Format.replace(shareAchievementFormat, replacements);
		
		Facebook.linkShare( url, message );
	}
}
