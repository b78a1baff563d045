/*
 * Runs the design-scene tutorial through the base TutorialController hooks. init locks the back,
 * close, sharing and badge buttons. riseTutorial prepares each chapter as it starts,
 * completeTrigger checks whether that chapter's condition is met, and completeTutorial undoes the
 * chapter's setup before the base class advances. Chapter 0 points an indicator at the first index
 * item and waits for the detail panel to open. Chapter 1 hides the message window for two seconds.
 * Chapter 2 switches to Main and waits for that scene to load.
 */
using UnityEngine;
[System.Serializable]
public class DesignSceneTutorialController:TutorialController
{
	bool initRobotItem;
	
	public DesignSceneController designSceneController;
	public GameObject detailPanel;
	public GameObject backButton;
	public GameObject closeButton;
	public GameObject twitterButton;
	public GameObject facebookButton;
	public GameObject machine;
	
	
	// Initialize tutorial scene
	public override void  init (){
		// The controller and its GUI are kept across scene loads because chapter 2 only completes
		// after Main has loaded. exitTutorial destroys both.
		DontDestroyOnLoad(this.gameObject);
		DontDestroyOnLoad(tutorialGUI);
		backButton.collider.enabled = false;
		closeButton.collider.enabled = false;
		twitterButton.collider.enabled = false;
		facebookButton.collider.enabled = false;
		designSceneController.shippingBadge.collider.enabled = false;
		designSceneController.unifyBadge.collider.enabled = false;
		currentSentence = -1;
		nextSentence();
	}
	
	// for interval tutorial
	public override void  riseTutorial (){
		base.riseTutorial();
		int currentIndex = currentChapter;
		if(currentIndex == 0){
			designSceneController.indexItems[0].collider.enabled=true;
			
			var indicator = NGUIHelper.addToParentFromResources(designSceneController.indexItems[0], "GUI/Indicator");
			indicator.transform.localScale = new Vector3(35,50,1);
			indicator.transform.localPosition = new Vector3(-60,10,-200);
			Quaternion rotation = indicator.transform.localRotation;
			Vector3 angles = rotation.eulerAngles;
			angles.z = 90;
			rotation.eulerAngles = angles;
			indicator.transform.localRotation = rotation;
			chapters[0].indicator = indicator;
			chapters[0].indicator.SetActiveRecursively(true);
			
			
			
		}else if(currentIndex == 1){
			messageWindow.SetActiveRecursively(false);
		}else if(currentIndex == 2){
			designSceneController.chengeScene("Main");
		}else if(currentIndex == 3){
		}
	}
	
	// completing tutorial chapter
	public override void  completeTrigger (){
		base.completeTrigger();
		var currentIndex = currentChapter;
		if(currentIndex == 0){
			if(detailPanel.active){
				// next sentence
				completeTutorial();
			}
		}else if(currentIndex == 1){
			if(processTime >= 2.0){
				completeTutorial();
			}
		}else if(currentIndex == 2){
			if(Application.loadedLevelName == "Main"){
				completeTutorial();
			}
		}else if(currentIndex == 3){
			completeTutorial();
		}
	}

	// Complete current chapter and step forwards to next chapter
	public override void  completeTutorial (){
		var currentIndex = currentChapter;
		if(currentIndex == 0){
			// Removes the indicator that chapter 0's riseTutorial created, and hides the next
			// chapter's indicator.
			Destroy(chapters[currentChapter].indicator);
			chapters[currentChapter+1].hideIndicator();
		}else if(currentIndex == 1){
			messageWindow.SetActiveRecursively(true);
		}else if(currentIndex == 2){
			;
		}else if(currentIndex == 3){
		}
		base.completeTutorial();
	}
	
	public override void  Update (){
		base.Update();
		// The flag starts false, so the first index item's collider is turned off once, on the
		// first Update. Only chapter 0's riseTutorial turns it back on.
		if(!initRobotItem){
			designSceneController.indexItems[0].collider.enabled = false;
			initRobotItem = true;
		}
	}
	
	public override void  exitTutorial (){
		app.completeTutorial();
		Destroy(this.gameObject);
		Destroy(tutorialGUI);
	}
}
