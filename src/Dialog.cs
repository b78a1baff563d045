/*
 * A single shared popup with an OK button. show loads the prefab under a panel and records it in
 * the static instance. Start labels the button and plays the opening scale tween and sound.
 * clickOK sends dialogOKClicked to the static delegate and marks the dialog dead. animationEnd
 * then clears instance and destroys the object. Subclasses share the same instance and delegate,
 * so only one dialog of any kind can be open.
 */
using UnityEngine;

/**
 * ダイアログパネル
 */
public class Dialog : MonoBehaviour
{
	public static Dialog instance;			//インスタンス参照
	public static GameObject @delegate;		//ボタン選択時のデリゲート

	protected bool dead;
	
	public AudioClip sound;
	
	public UILabel title;
	public UILabel message;
	public GameObject okButton;
	public TweenScale tween;
	
	public virtual void Start () {
			
		ButtonUtil.setLabel (okButton, (string)Localization.getString("ok"));

		dead = false;
		tween.Play(true);

		if(sound)NGUITools.PlaySound(sound, 1f);
	}

	/**
	 * ダイアログを開く
	 * @param titleText ダイアログのタイトルテキスト
	 * @param messageText ダイアログのメッセージ
	 * @param delegate ボタン押下時のメッセージを処理するオブジェクト
	 */
	public static void show( UIPanel panel, string titleText, string messageText, GameObject _delegate ) {
		// While any dialog exists, a new request is dropped, not queued.
		if(!Dialog.instance)
		{
			GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load("GUI/Dialog", typeof(GameObject)) );
			
			obj.transform.parent = panel.transform;
			obj.transform.localPosition = new Vector3(0, 0, -400);
			// The dialog starts at zero scale, so it is invisible until the scale tween plays.
			obj.transform.localScale = new Vector3(0,0,0);
			obj.transform.localRotation = Quaternion.identity;
			
			Dialog.instance = obj.GetComponent<Dialog>();
			Dialog.instance.title.text = titleText;
			Dialog.instance.message.text = messageText;
			Dialog.@delegate = _delegate;
		}
	}
	
	//ダイアログパネルが有効かどうか
	public static bool isActive() {
		// Returns false when no dialog exists.
		return Dialog.instance ? Dialog.instance.gameObject.active : false;
	}
	
	public virtual void animationEnd() {
		if(dead)
		{
		    Debug.Log("Remove Dialog Panel");
		    
		    Dialog.instance = null;
		    
			Destroy(gameObject);
		}
	}

	//OKボタンがクリック
	public virtual void clickOK () {
		if(Dialog.@delegate) Dialog.@delegate.SendMessage("dialogOKClicked", gameObject, SendMessageOptions.DontRequireReceiver);
		dead = true;
	}
}
