using UnityEngine;

[System.Serializable]
public class TitleSceneController : AbstractSceneController {
	
	// Nothing saved yet (ApplicationController started the tutorial): the main tutorial; else the factory.
	public virtual void onStartButtonClick() {
		chengeScene(app.isTutorial ? "Tutorial_Main" : "Main");
	}
	
	public override void onBackButtonPushed() {
		Application.Quit();
	}
}
