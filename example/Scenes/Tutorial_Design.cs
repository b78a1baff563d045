// Host-built Tutorial_Design scene: the Design scene with its tutorial (open a robot, look, go on to Main where it ends).
using UnityEngine;

static partial class Scenes
{
	static void Build_Tutorial_Design()
	{
		DesignSceneController design = DesignGui();
		DesignSceneTutorialController tutorial = Tutorial<DesignSceneTutorialController>("design",
			Sentences("design", 4), new bool[] { false, true, true, true });
		tutorial.designSceneController = design;
		tutorial.detailPanel = design.detailPanel;
		tutorial.backButton = design.backButton;
		tutorial.closeButton = design.detailPanelCloseButton;
		Transform detail = design.detailPanel.transform;
		tutorial.twitterButton = detail.Find("TwitterButton").gameObject;
		tutorial.facebookButton = detail.Find("FacebookButton").gameObject;
	}
}
