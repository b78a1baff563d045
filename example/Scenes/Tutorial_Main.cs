// Host-built Tutorial_Main scene: the Main scene with its machine in place, and the main tutorial (11 chapters) over it.
using UnityEngine;

static partial class Scenes
{
	static void Build_Tutorial_Main()
	{
		MainSceneController main = MainScene(true);
		// Chapters 8 and 9 complete at once, so they wait for a tap after their last sentence.
		bool[] waitTap = new bool[11];
		waitTap[8] = waitTap[9] = true;
		MainSceneTutorialController tutorial = Tutorial<MainSceneTutorialController>("main", Sentences("main", 11), waitTap);
		tutorial.mainSceneController = main;
		tutorial.nejiko = main.nejiko.gameObject;
		tutorial.naviAnim = main.nabiAnm;
		tutorial.shippingButton = main.shippingButton;
		tutorial.menuButton = main.menuButton;
		tutorial.machine = main.machine.gameObject;
		tutorial.settingPanel = main.settingPanel;
		tutorial.fuelPanel = main.fuelPanel;
		tutorial.materialPanel = main.materialPanel;
		tutorial.selectedFuelButton = main.selectedFuelButton;
		tutorial.selectedSlot1Button = main.selectedSlot1Button;
		tutorial.selectedSlot2Button = main.selectedSlot2Button;
		tutorial.okButton = main.okButton;
		tutorial.cancelButton = main.cancelButton;
		// What each chapter points at: the machine, the fuel button, slot 2, OK, the gate button, the money, the assistant.
		tutorial.chapters[0].indicator = IndicatorAt(main.machine.gameObject, new Vector3(0, 3, 0));
		tutorial.chapters[1].indicator = IndicatorAt(main.selectedFuelButton, new Vector3(0, 50, 0));
		tutorial.chapters[2].indicator = IndicatorAt(main.selectedSlot2Button, new Vector3(0, 50, 0));
		tutorial.chapters[3].indicator = IndicatorAt(main.okButton, new Vector3(0, 50, 0));
		tutorial.chapters[5].indicator = IndicatorAt(main.shippingButton, new Vector3(0, 50, 0));
		tutorial.chapters[9].indicator = IndicatorAt(main.topLeft, new Vector3(0, -80, 0));
		tutorial.chapters[10].indicator = IndicatorAt(main.nejiko.gameObject, new Vector3(0, 2, 0));
	}

	// Sentence counts of a tutorial's chapters: how many "tutorial_<scene>_<chapter>_<i>" the English string table holds.
	static int[] Sentences(string scene, int chapters)
	{
		string text = global::Build.ReadText("Strings_English.txt");
		int[] counts = new int[chapters];
		for (int i = 0; i < chapters; i++)
			while (text.Contains("\ntutorial_" + scene + "_" + i + "_" + counts[i] + "=")) counts[i]++;
		return counts;
	}
}
