// Host-built Title scene. No script of the game belongs to it: TitleSceneController is the host's stand-in for the
// scene's own start logic (a first start enters the tutorial, later ones the factory).
using UnityEngine;

static partial class Scenes
{
	static void Build_Title()
	{
		UIRoot root;
		Transform panel = GuiRoot("UI Root", out root);
		TitleSceneController title = root.gameObject.AddComponent<TitleSceneController>();
		title.fadeOutTexture = FadeTexture();
		global::Build.Label("TitleLabel", panel, "Robot Factory").transform.localPosition = new Vector3(0, 250, 0);
		global::Build.Button("StartButton", panel, root.gameObject, "onStartButtonClick", "Start").transform.localPosition = new Vector3(0, -100, 0);
		global::Build.Button("ExitButton", panel, root.gameObject, "onExitButtonClick", "Exit").transform.localPosition = new Vector3(0, -250, 0);
	}
}

public class TitleSceneController : AbstractSceneController
{
	// Nothing saved yet (ApplicationController started the tutorial): the main tutorial; else the factory.
	public virtual void onStartButtonClick()
	{
		chengeScene(app.isTutorial ? "Tutorial_Main" : "Main");
	}

	public virtual void onExitButtonClick()
	{
		Application.Quit();
	}

	public override void onBackButtonPushed()
	{
		Application.Quit();
	}
}
