// Host-built Tutorial_Menu scene: the Menu with its tutorial, which leads to the design button and on to Tutorial_Design.
using UnityEngine;

static partial class Scenes
{
	static void Build_Tutorial_Menu()
	{
		MenuSceneController menu = MenuGui();
		// The scene's back button is off during the tutorial (leaving for Main here would skip the rest with saving off).
		menu.backButton.collider.enabled = false;
		MenuSceneTutorialController tutorial = Tutorial<MenuSceneTutorialController>("menu", Sentences("menu", 1), new bool[] { false });
		tutorial.menuSceneController = menu;
		tutorial.designButton = menu.designButton;
		tutorial.helpButton = menu.helpButton;
		tutorial.upgradeButton = menu.upgradeButton;
		tutorial.chapters[0].indicator = IndicatorAt(menu.designButton, new Vector3(-160, 0, -10));
	}
}
