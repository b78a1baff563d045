using UnityEngine;

public class AbstractSceneController : MonoBehaviour
{
	//デフォルトでの描画の優先度（GUI.depthのこと)
	public static int drawDepth = -1000;
	
	//フェードインのスピード
	public static float fadeInSpeed = 0.8f;
	//フェードアウトのスピード
	public static float fadeOutSpeed = 1.5f;
	
	public Texture2D fadeOutTexture;	// 画面遷移時のフェードアウト用のテクスチャ

	/// <summary>
	/// Starts fully covered with fadeDir -1, so each scene fades in from the texture.
	/// </summary>
	private float alpha = 1.0f;
	private int fadeDir = -1;
	private string nextScene;						//次のシーンスクリプトのシーン

	protected ApplicationController app;			//アプリケーションシングルトン
	
	public virtual void Start () {
		app = ApplicationController.getInstance();
		fadeIn();
	}
	
	//backが押された
	public virtual void onBackButtonPushed()
	{
		//終了ボタン
	}
	
	public virtual void OnGUI () {
		
 		// OnGUI runs several times a frame, so the key is checked on the repaint event alone.
 		if(Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint) onBackButtonPushed();
		
 		// Once the fade-in is finished nothing is drawn.
 		if( alpha == 0 && fadeDir == -1 )return;
 		
 		// The next scene loads only after the fade-out reaches full opacity.
 		if( alpha == 1 && fadeDir == 1 && !string.IsNullOrEmpty(nextScene) )Application.LoadLevel(nextScene);
		
		//テクスチャをセットしていない場合は、フェードアウト不要
		if(!fadeOutTexture) return;
		
		// Fade-in takes about 1.25 seconds at 0.8 per second; fade-out about 0.67 seconds at 1.5
		// per second. The alpha moves once a frame, on the repaint event.
		if( Event.current.type == EventType.Repaint ){
			if( fadeDir == -1) alpha += fadeDir * fadeInSpeed * Time.deltaTime;
			else alpha += fadeDir * fadeOutSpeed * Time.deltaTime;
		}
			
		alpha = Mathf.Clamp01(alpha);	

		Color _color = GUI.color;
		_color.a = alpha;
		GUI.color = _color;
		GUI.depth = drawDepth;

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	public virtual void fadeIn(){ fadeDir = -1; }
	public virtual void fadeOut(){ fadeDir = 1; }
	
	//シーンを移動する
	public virtual void chengeScene(string scene){
		// Once a scene change has started, further requests are ignored until the new scene loads.
		if(!string.IsNullOrEmpty(nextScene))return;
		
		fadeOut();
		nextScene = scene;
	}
}
