/*
 * Help screen that localizes its title and back button, then gives each renderer in helps a
 * localized material named help01, help02 and so on, in array order.
 */
using UnityEngine;

[System.Serializable]
public class HelpSceneController : AbstractSceneController {
	
	public UILabel titleLabel;
	public GameObject backButton;
	public MeshRenderer[] helps;
	
	public override void Start() {
		base.Start();

        titleLabel.text = (string) Localization.getString("title_help");
        ButtonUtil.setLabel(backButton, (string) Localization.getString("back"));
		
		int n = 1;
	    foreach(MeshRenderer help in helps) {
			help.material = Localization.getMaterial("help0" + n);
			n++;
	    }
	    
	}
	
	/// <summary>
	/// Ignored during the tutorial, whereas the click handler always returns to Menu.
	/// </summary>
	public override void onBackButtonPushed() {
		if (!app.isTutorial) chengeScene("Menu");
	}
	
	public virtual void onBackButtonClick(GameObject sender) {
		chengeScene("Menu");
	}
}
