/*
 * Drives step-by-step tutorials made of chapters of sentences that are typed out through a
 * Typewriter. Reaching a chapter's last sentence raises that chapter's task. Start initialises
 * every chapter and then calls init, which shows sentence 0. While onTutorial is set, Update calls
 * completeTrigger each frame, and subclasses decide when to call completeTutorial.
 * completeTutorial hides the indicator and moves to the next chapter, or exits after the last one.
 */
using UnityEngine;
using System;

[Serializable]
public class TutorialController : MonoBehaviour{
	protected ApplicationController 		app;

	protected bool							onTutorial				= false;
	protected int							currentChapter			= 0;
	protected int							currentSentence			= 0;
	protected float							processTime				= 0;

	public GameObject						tutorialGUI;
	public GameObject						messageWindow;
	public Typewriter						typeWriter;
	public TutorialChapter[]				chapters;



	public virtual void Start(){
		app = ApplicationController.getInstance();
		for(int i=0; i<chapters.Length; i++){ chapters[i].init(); }
		init();
	}

	public virtual void init( ){ 
		// Starting at -1 means the increment in nextSentence lands on sentence 0.
		currentSentence = -1;
		nextSentence();
	}


	public virtual void riseTutorial(){
		Debug.Log("Tutorial Rise!");
		onTutorial = true;
		processTime = 0;
		chapters[currentChapter].showIndicator();
	}

	public virtual void completeTrigger(){
		// Adds up the time spent on the active task; riseTutorial resets it to 0.
		processTime += Time.deltaTime;
	}

	public virtual void completeTutorial() {
		chapters[currentChapter].hideIndicator();
		onTutorial = false;
		nextChapter();
		Debug.Log("Tutorial Complete!");
	}

	public virtual void exitTutorial() {
	}

	public virtual void onBackButtonPushed() {
		ConfirmExitDialog.show((UIPanel)(tutorialGUI.GetComponentInChildren(typeof(UIPanel))) , gameObject );
	}

	public virtual void exitDialogExit(){
		Debug.Log("Application Exit");
		Application.Quit ();
	}

	public virtual void Update(){
		if(onTutorial){ completeTrigger(); }
		if(Input.GetKeyDown (KeyCode.Escape)){ onBackButtonPushed(); }
	}



	public virtual void onMessageBoxClick(GameObject sender){
		// On the last sentence a click only finishes the typing, because onTutorial is already
		// true and blocks advancing. On other sentences the first click finishes the text and a
		// second click advances.
		if( chapters[currentChapter].isLastSentence(currentSentence) ) typeWriter.compText();
		if( !onTutorial && typeWriter.compText() ) nextSentence();
	}

	public virtual void nextSentence(){
		currentSentence ++;
		if( chapters[currentChapter].isLastSentence(currentSentence) ){
			riseTutorial();
			typeWriter.showNextIcon = false;
			typeWriter.refreshText( chapters[currentChapter].getSentence(currentSentence) );
		}else{
			typeWriter.showNextIcon = true;
			typeWriter.refreshText( chapters[currentChapter].getSentence(currentSentence) );
		}
	}

	public virtual void nextChapter(){
		// After the last chapter, exitTutorial runs instead, so currentChapter never goes out of
		// range.
		if( currentChapter == chapters.Length-1 ){
			exitTutorial();
			return;
		}
		currentChapter ++;
		currentSentence = -1;
		nextSentence();
	}
}
