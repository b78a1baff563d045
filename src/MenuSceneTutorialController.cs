/*
 * Runs the menu-scene tutorial. init disables the design, upgrade and help buttons and sends
 * design-button clicks to completeTutorial on this object. Chapter 0 re-enables only the design
 * button, and exitTutorial loads Tutorial_Design.
 */
using UnityEngine;
[System.Serializable]
public class MenuSceneTutorialController:TutorialController
{
	public MenuSceneController menuSceneController;
	public GameObject designButton;
	public GameObject upgradeButton;
	public GameObject helpButton;

	// Initialize tutorial scene
	public override void  init (){
		designButton.collider.enabled = false;
		upgradeButton.collider.enabled = false;
		helpButton.collider.enabled = false;
		UIButtonMessage button = (UIButtonMessage)designButton.GetComponent(typeof(UIButtonMessage));
		// Redirecting the UIButtonMessage means a design click completes the chapter through this
		// controller.
		button.target = this.gameObject;
		button.functionName = "completeTutorial";
		currentSentence = -1;
		nextSentence();
	}
	
	// for interval tutorial
	public override void  riseTutorial (){
		base.riseTutorial();
		var currentIndex = currentChapter;
		if(currentIndex == 0){
			designButton.collider.enabled=true;
		}
	}
	
	// completing tutorial chapter
	public override void  completeTrigger (){
		base.completeTrigger();
		var currentIndex = currentChapter;
		if(currentIndex == 0){
		}
	}

	// Complete current chapter and step forwards to next chapter
	public override void  completeTutorial (){
		var currentIndex = currentChapter;
		if(currentIndex == 0){
		}
		base.completeTutorial();
	}
	
	public override void  exitTutorial (){
		menuSceneController.chengeScene("Tutorial_Design");
	}
}
