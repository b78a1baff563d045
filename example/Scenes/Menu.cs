// Host-built Menu scene (what the scene file held): title, buttons to Design, Upgrade and Help, back to Main.
using UnityEngine;

static partial class Scenes
{
	static void Build_Menu()
	{
		MenuGui();
	}

	/// <summary>
	/// Shared by Build_Menu and Build_Tutorial_Menu; the returned controller lets the tutorial
	/// build reach its buttons.
	/// </summary>
	static MenuSceneController MenuGui()
	{
		UIRoot root;
		Transform panel = GuiRoot("UI Root", out root);
		MenuSceneController menu = root.gameObject.AddComponent<MenuSceneController>();
		menu.fadeOutTexture = FadeTexture();
		GameObject go = root.gameObject;
		menu.titleLabel = TitleLabel(panel);
		// Each button targets the root object, where MenuSceneController sits, so the named
		// handler receives the click.
		menu.designButton = global::Build.Button("DesignButton", panel, go, "onDesignButtonClick", "");
		menu.designButton.transform.localPosition = new Vector3(0, 100, 0);
		menu.upgradeButton = global::Build.Button("UpgradeButton", panel, go, "onUpgradeButtonClick", "");
		menu.helpButton = global::Build.Button("HelpButton", panel, go, "onHelpButtonClick", "");
		// Design and Help sit 100 units above and below the centre; Upgrade keeps whatever place
		// Build.Button gives it.
		menu.helpButton.transform.localPosition = new Vector3(0, -100, 0);
		menu.backButton = BackButton(panel, go);
		return menu;
	}
}
