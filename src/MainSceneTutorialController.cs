/*
 * Runs the main-scene tutorial as chapters 0 to 10 through the base TutorialController hooks.
 * riseTutorial unlocks the control a chapter needs, and completeTrigger polls scene and app state
 * for that chapter's goal. completeTutorial relocks the control before the base class advances.
 * init empties the machine's fuel and slots and disables the listed buttons, so only controls that
 * a chapter enables respond.
 */
using UnityEngine;
[System.Serializable]
public class MainSceneTutorialController:TutorialController
{
	public MainSceneController mainSceneController;
	public GameObject nejiko;
	public Animation naviAnim;
	public GameObject shippingButton;
	public GameObject menuButton;
	public GameObject machine;
	public GameObject settingPanel;
	public GameObject fuelPanel;
	public GameObject materialPanel;
	public GameObject selectedFuelButton;
	public GameObject selectedSlot1Button;
	public GameObject selectedSlot2Button;
	public GameObject okButton;
	public GameObject cancelButton;
	/// <summary>
	/// Holds mainSceneController.robotAcceleration while chapter 5 completes, so that chapter 6's
	/// riseTutorial can write it back.
	/// </summary>
	int tempRobotAcceleration;

     // Initialize tutorial scene
	public override void  init (){
		// This local is the Machine component on the scene object. app.machine, by contrast, is
		// the stored machine data that the following lines reset.
		Machine machine = (Machine)this.machine.GetComponent(typeof(Machine));
		app.machine.fuel = -1;
		app.machine.slot1 = (int)Recipe.Materials.None;
		app.machine.slot2 = -1;
		app.machine.slot3 = -1;
		// The machine stays Untagged until chapter 0 sets its Machine tag, and chapter 0's
		// completion clears the tag again. nejiko is never retagged here.
		machine.tag = "Untagged";
		nejiko.tag = "Untagged";
		menuButton.collider.enabled=false;
		shippingButton.collider.enabled=false;
		selectedFuelButton.collider.enabled=false;
		selectedSlot1Button.collider.enabled=false;
		selectedSlot2Button.collider.enabled=false;
		okButton.collider.enabled=false;
		cancelButton.collider.enabled=false;
        currentSentence = -1;
		nextSentence();
	}
	
	// for interval tutorial
	public override void  riseTutorial (){
		base.riseTutorial();
		var currentIndex = currentChapter;
		if(currentIndex == 0){
			machine.tag = "Machine";
		}else if(currentIndex == 1){
			selectedFuelButton.collider.enabled = true;
		}else if(currentIndex == 2){
			selectedSlot2Button.collider.enabled = true;
		}else if(currentIndex == 3){
			okButton.collider.enabled=true;
			messageWindow.SetActiveRecursively(false);
			((Machine)this.machine.GetComponent(typeof(Machine))).enabled = false;
		}else if(currentIndex == 4){
			app.machine.creationInterval = 4;
			((Machine)this.machine.GetComponent(typeof(Machine))).enabled=true;
		}else if(currentIndex == 5){
			shippingButton.collider.enabled=true;
			messageWindow.SetActiveRecursively(false);
		}else if(currentIndex == 6){
			mainSceneController.robotAcceleration = tempRobotAcceleration;
		}else if(currentIndex == 7){
		}else if(currentIndex == 8){
		}else if(currentIndex == 9){
		}else if(currentIndex == 10){
		}
	}
	
	// completing tutorial chapter
	public override void  completeTrigger (){
		var currentIndex = currentChapter;
		if(currentIndex == 0){
			if(settingPanel.active){
				// next sentence
				completeTutorial();
			}
		}else if(currentIndex == 1){
			if(fuelPanel.active){
				// The indicator is hidden while the fuel panel is open and shown again once the
				// panel closes.
				chapters[currentChapter].hideIndicator();
			}else{
				if(! chapters[currentChapter].indicator.active)
					chapters[currentChapter].showIndicator();
			}
			if(mainSceneController.tempSelectedFuel == (int)Recipe.Materials.None){
				completeTutorial();
			}
		}else if(currentIndex == 2){
			
			if(materialPanel.active){
				chapters[currentChapter].hideIndicator();
			}else{
				if(! chapters[currentChapter].indicator.active)
					chapters[currentChapter].showIndicator();
			}
			if(mainSceneController.tempSelectedSlot2 == (int)Recipe.Materials.None){
				completeTutorial();
			}
		}else if(currentIndex == 3){
			if(app.machine.isWork){
				// complete current chapter
				completeTutorial();
			}
		}else if(currentIndex == 4){
			// Both a nonzero factory count and a live object tagged Robot are required before the
			// chapter completes.
			if(app.factory.robotCount() > 0){
				
				var robot = GameObject.FindGameObjectWithTag("Robot");
				if(robot){
					completeTutorial();
				}
			}
		}else if(currentIndex == 5){
			if(mainSceneController.isShipping){
				completeTutorial();
			}
		}else if(currentIndex == 6){
			if(naviAnim.IsPlaying("sitsDown")){
				completeTutorial();
			}
		}else if(currentIndex == 7){
			if(app.factory.robotCount() == 0){
				completeTutorial();
			}
		}else if(currentIndex == 8){
			completeTutorial();
		}else if(currentIndex == 9){
			completeTutorial();
		}else if(currentIndex == 10){
			RaycastHit info;
			// The mask keeps every layer except Ignore Raycast. A tap counts only if the settings
			// panel is closed and the first hit is named Nejiko.
			var range = 1 << LayerMask.NameToLayer("Ignore Raycast");
			if (Input.GetButtonDown ("Tap") && !settingPanel.active) {
				if (Physics.Raycast(
								Camera.main.ScreenPointToRay(Input.mousePosition), 
								out info,
								Mathf.Infinity,
								~range)){
					if(info.transform.name == "Nejiko"){
						completeTutorial();
					}
				}
			}
		}
	}
	
	public override void  Update (){
		base.Update();
		// Forced on every frame of chapter 7, while the chapter waits for the factory's robot
		// count to reach zero.
		if(currentChapter == 7)
			onTutorial = true;
	}

	// Complete current chapter and step forwards to next chapter
	public override void  completeTutorial (){
		// Calls the base completeTrigger, not this class's override, before the chapter-specific
		// teardown.
		base.completeTrigger();
		var currentIndex = currentChapter;
		if(currentIndex == 0){
			machine.tag = "Untagged";
		}else if(currentIndex == 1){
			selectedFuelButton.collider.enabled=false;
		}else if(currentIndex == 2){
			selectedSlot2Button.collider.enabled=false;
		}else if(currentIndex == 3){
			okButton.collider.enabled=false;
			messageWindow.SetActiveRecursively(true);
		}else if(currentIndex == 4){
			((Machine)machine.GetComponent(typeof(Machine))).enabled=false;
		}else if(currentIndex == 5){
			messageWindow.SetActiveRecursively(true);
			shippingButton.collider.enabled=false;	

			// step shipping time
			tempRobotAcceleration = mainSceneController.robotAcceleration;
			mainSceneController.robotAcceleration = 0;

		}else if(currentIndex == 6){
		}else if(currentIndex == 7){
		}else if(currentIndex == 8){
			chapters[currentChapter+1].showIndicator();
		}else if(currentIndex == 9){
		}else if(currentIndex == 10){
		}
		
		base.completeTutorial();
	}
	
	
	public override void  exitTutorial (){
	    // Moves on to the Tutorial_Menu scene instead of destroying this controller.
	    mainSceneController.chengeScene("Tutorial_Menu");
	}

}
