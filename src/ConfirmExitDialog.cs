/*
 * Exit confirmation built on ConfirmDialog. show creates the prefab and stores it in the shared
 * Dialog.instance. Start sets the message and labels the buttons as exit and cancel. clickExit
 * sends exitDialogExit to the delegate.
 */
using UnityEngine;

/**
 * OSのバックボタンを押してアプリケーションを終了するときのダイアログ
 */
public class ConfirmExitDialog : ConfirmDialog
{
	/// <summary>
	/// This replaces the base Start chains instead of calling them. It resets dead and plays the
	/// opening tween and sound itself.
	/// </summary>
	public override void Start(){
		message.text = (string)Localization.getString("confirm_exit");
		
		ButtonUtil.setLabel (okButton, (string)Localization.getString("exit"));
		ButtonUtil.setLabel (cancelButton, (string)Localization.getString("cancel"));
		
		dead = false;
		tween.Play(true);

		if(sound)NGUITools.PlaySound(sound, 1f);
	}
		
	/**
	 * 確認ダイアログを開く
	 * @param _delegate ボタン押下時のメッセージを処理するオブジェクト
	 */
	public static void show( UIPanel panel, GameObject _delegate ) {
		// Only one dialog exists at a time. While Dialog.instance is set, this call does nothing
		// and the delegate stays as it was.
		if(!Dialog.instance)
		{
			GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load("GUI/ConfirmExitDialog", typeof(GameObject)) );
			
			obj.transform.parent = panel.transform;
			obj.transform.localPosition = new Vector3(0, 0, -400);
			obj.transform.localScale = new Vector3(0,0,0);
			obj.transform.localRotation = Quaternion.identity;
		
			Dialog.instance = obj.GetComponent<ConfirmExitDialog>();

			Dialog.@delegate = _delegate;
		}
	}
	
	//OKボタンがクリック
	public virtual void clickExit () {
		// Setting dead makes a later animationEnd call clear Dialog.instance and destroy this
		// dialog.
		if(Dialog.@delegate) Dialog.@delegate.SendMessage("exitDialogExit", gameObject, SendMessageOptions.DontRequireReceiver);
		dead = true;
	}
}
