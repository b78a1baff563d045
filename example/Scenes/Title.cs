// Host-built Title scene (what the scene file held): the title and the Start button for the game's TitleSceneController.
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
	}
}
