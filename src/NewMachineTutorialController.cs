/*
 * Runs a tutorial in which the player confirms paying a repair charge for a new machine. init
 * turns off saving, hides the shipping and menu buttons, computes the charge and writes it into
 * chapter 0's sentence 7. While chapters 0–2 are active and the typewriter has finished, Update
 * opens a confirm dialog showing the same charge and passes it this GameObject. dialogOKClicked
 * deducts the charge and moves on, and dialogCancelClicked steps back or advances. exitTutorial
 * turns saving back on, records completion, saves and returns to the Main scene.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class NewMachineTutorialController : TutorialController{

	public MainSceneController				mainSceneController;
	public AudioClip						registerSE;


	private int								repareValue;


	public override void init() {
		base.init();
		ReservableData.ignoreSave = true;
		mainSceneController.shippingButton.SetActiveRecursively(false);
		mainSceneController.menuButton.SetActiveRecursively(false);
		// The charge is everything above 1000G. For example, money 1500 gives 500, while money of
		// 1000 or less gives 1.
		if(app.user.money > 1000) repareValue = app.user.money-1000;
		else repareValue = 1;
		// Runs after Start has initialised the chapters, so this edited text is what gets shown
		// later; sentence index 7 must exist. For example, $REPARE becomes "500G".
		chapters[0].sentences[7] = Format.replace(chapters[0].sentences[7], (new Hashtable{{"$REPARE", repareValue + "G"}}));
	}

	public override void riseTutorial(){
		base.riseTutorial();
		switch(currentChapter){ 
		case 0:		
			break;
		case 1:		
			break;
		case 2:
			break;
		case 3: 	
			break;
		}
	}


	public override void Update () {
		base.Update();
		switch(currentChapter){
		case 0:	case 1: case 2:
			// This is checked every frame. The dialog reopens whenever Dialog.instance is null, so
			// it keeps appearing until onTutorial is cleared or the chapter moves past 2.
			if(onTutorial && Dialog.instance==null && typeWriter.isCompText()){
				string message = (string)Localization.getString("new_machine_confirm_message");
				message = Format.replace(message, (new Hashtable{{"$REPARE", repareValue + "G"}}) );
				ConfirmDialog.show((UIPanel)(tutorialGUI.gameObject.GetComponentInChildren(typeof(UIPanel))) , (string)Localization.getString("new_machine_confirm_title") , message , gameObject );
			}
			break;
		}
	}


	public override void completeTrigger(){
		base.completeTrigger();
		switch(currentChapter){
		case 0:		
			break;
		case 1:		
			break;
		case 2:
			break;
		// Chapter 3 completes on the first trigger, which is the first Update after riseTutorial
		// sets onTutorial.
		case 3: 
			completeTutorial();
			break;
		}
	}

	public override void completeTutorial() {
		switch(currentChapter){ 
		case 0:		
			break;
		case 1:		
			break;
		case 2:	   
			break;
		case 3:
			break;
		}
		base.completeTutorial();
	}

	public override void exitTutorial () {
		ReservableData.ignoreSave = false;
		app.user.completeVintageMachineTutorial();
		app.user.save();
		mainSceneController.chengeScene("Main");
	}

	/// <summary>
	/// Overrides the base exit dialog, so Escape does nothing during this tutorial.
	/// </summary>
	public override void onBackButtonPushed () {
	}

	public virtual void dialogOKClicked () {
		onTutorial = false;
		// Setting the chapter to 2 makes nextChapter move to chapter 3, or exit if 2 is the last
		// chapter.
		currentChapter = 2;
		nextChapter();
		app.user.decreaseMoney( repareValue );
		mainSceneController.updateMoneyLabel(true);
		NGUITools.PlaySound (registerSE, 1f);
	}

	public virtual void dialogCancelClicked () {
		// In chapter 2, setting 1 makes nextChapter land on chapter 2 again and restart its
		// sentences. In other chapters it advances through completeTutorial.
		if( currentChapter == 2 ){
			currentChapter = 1;
			onTutorial = false;		
			nextChapter();
		}else{
			completeTutorial();
		}
	}
}
