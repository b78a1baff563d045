using UnityEngine;

/**
 * 確認ダイアログ
 */
public class ConfirmDialog : Dialog
{
	public GameObject cancelButton;

	public override void Start(){
		ButtonUtil.setLabel (cancelButton, (string)Localization.getString("cancel"));
				
		base.Start();
	}
		
	/**
	 * 確認ダイアログを開く
	 * @param titleText ダイアログのタイトルテキスト
	 * @param messageText ダイアログのメッセージ
	 * @param _delegate ボタン押下時のメッセージを処理するオブジェクト
	 */
	public static new void show( UIPanel panel, string titleText, string messageText, GameObject _delegate ) {
		// Only one dialog can be open at a time through the shared Dialog.instance; while one
		// exists this call is silently ignored.
		if(!Dialog.instance)
		{
			GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load("GUI/ConfirmDialog", typeof(GameObject)) );
			
			obj.transform.parent = panel.transform;
			obj.transform.localPosition = new Vector3(0, 0, -400);
			// Starts at zero scale so the TweenScale started in Start grows it open.
			obj.transform.localScale = new Vector3(0,0,0);
			obj.transform.localRotation = Quaternion.identity;
		
			Dialog.instance = obj.GetComponent<ConfirmDialog>();
			Dialog.instance.title.text = titleText;
			Dialog.instance.message.text = messageText;
			// A null delegate clears the previous one, so no message goes to an earlier dialog's object.
			Dialog.@delegate = _delegate;
		}
	}
	
	//キャンセルボタンがクリック
	public virtual void clickCancel () {
		if(Dialog.@delegate) Dialog.@delegate.SendMessage("dialogCancelClicked", gameObject, SendMessageOptions.DontRequireReceiver);
		// Setting dead lets animationEnd destroy the dialog once the closing tween ends.
		dead = true;
	}
}
