/*
 * Controller for the menu screen. Start runs the base setup first, then sets the title and the
 * captions of the four buttons from localized strings. Each click handler switches to one named
 * scene through chengeScene. The back button always goes to Main, while the hardware back key does
 * so only outside the tutorial.
 */
using UnityEngine;

[System.Serializable]
public class MenuSceneController : AbstractSceneController {
	
	public UILabel titleLabel;
	public GameObject designButton;
	public GameObject upgradeButton;
	public GameObject helpButton;
	public GameObject backButton;
	
	public override void Start() {
		base.Start();

		titleLabel.text = (string) Localization.getString("title_menu");
		ButtonUtil.setLabel(designButton, (string) Localization.getString("title_design"));
		ButtonUtil.setLabel(upgradeButton, (string) Localization.getString("title_upgrade"));
		ButtonUtil.setLabel(helpButton, (string) Localization.getString("title_help"));
		ButtonUtil.setLabel(backButton, (string) Localization.getString("back"));
	}
	
	// As in Design and Help, the hardware back key does nothing during the tutorial.
	public override void onBackButtonPushed() {
		if (!app.isTutorial) chengeScene("Main");
	}
	
	public virtual void onDesignButtonClick() {
		chengeScene("Design");
	}
	
	public virtual void onUpgradeButtonClick() {
		chengeScene("Upgrade");
	}
	
	public virtual void onHelpButtonClick() {
		chengeScene("Help");
	}
	
	public virtual void onBackButtonClick() {
		chengeScene("Main");
	}
}
