// Host-built Tutorial_NewMachine scene: the Main scene with the new-machine tutorial over it (the repair fee confirm).
using UnityEngine;

static partial class Scenes
{
	static void Build_Tutorial_NewMachine()
	{
		MainSceneController main = MainScene(false);
		NewMachineTutorialController tutorial = Tutorial<NewMachineTutorialController>("newmachine", Sentences("newmachine", 4),
			// Chapters 0-2 end in the confirm dialog once their last sentence is typed; chapter 3 ends at once, so it waits for a tap.
			new bool[] { false, false, false, true });
		tutorial.mainSceneController = main;
		tutorial.registerSE = new AudioClip { name = "register" };
	}
}
