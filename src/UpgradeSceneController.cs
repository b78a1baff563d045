using UnityEngine;
using System.Collections;

[System.Serializable]
public class UpgradeSceneController : AbstractSceneController {
	
	public UILabel titleLabel;
	public GameObject backButton;
	public GameObject itemsPanel;
	public GameObject pagersPanel;
	public Carousel carousel;
	
	// The price of the next grade at each grade; the top grade is the length (Normal 7, Vintage 3).
	public int[] gradePrices;
	public int[] gradePricesVintage;
	
	private UpgradePanel[] panels;
	
	public override void Start() {
		base.Start();
		
		titleLabel.text = (string) Localization.getString("title_upgrade");
		ButtonUtil.setLabel(backButton, (string) Localization.getString("back"));
		
		makePanels();
		updatePanels();
	}
	
	// One page per machine kind, named after it.
	public virtual void makePanels() {
		MachineKinds[] kinds = (MachineKinds[]) System.Enum.GetValues(typeof(MachineKinds));
		Transform[] pages = new Transform[kinds.Length];
		GameObject[] pagers = new GameObject[kinds.Length];
		panels = new UpgradePanel[kinds.Length];
		
		for(int p = 0; p < kinds.Length; p++) {
			GameObject native = NGUIHelper.addToParentFromResources(itemsPanel, "GUI/" + "UpgradePanel");
			native.name = kinds[p].ToString();
			
			UpgradePanel panel = (UpgradePanel) native.GetComponent(typeof(UpgradePanel));
			panel.setCarouselObject(carousel.gameObject);
			panel.setButtonMessageTarget(gameObject);
			panels[p] = panel;
			
			GameObject pager = NGUIHelper.addToParentFromResources(pagersPanel, "GUI/" + "Pager");
			ButtonUtil.setLabel(pager, (p + 1) + "");
			pager.name = p + "";
			pager.GetComponent<UIButtonMessage>().target = carousel.gameObject;
			
			pages[p] = native.transform;
			pagers[p] = pager;
		}
		
		carousel.setPanel(pages, pagers);
		itemsPanel.GetComponent<UIGrid>().Reposition();
	}
	
	// Each page: the machine's name, its grade and the price of the next grade (items), grade up and use (buttons).
	public virtual void updatePanels() {
		for(int p = 0; p < panels.Length; p++) {
			MachineKinds kind = (MachineKinds) p;
			int[] prices = getPrices(kind);
			int grade = getGrade(kind);
			bool top = grade >= prices.Length;
			bool active = kind == app.machine.activeMachine;
			
			setText(panels[p].items[0], (string) Localization.getString("machine_name_" + p));
			setText(panels[p].items[1], Format.replace((string) Localization.getString("machine_grade"), new Hashtable{{"$GRADE", (grade + 1) + ""}}));
			setText(panels[p].items[2], top ? (string) Localization.getString("grade_top") : Format.replace((string) Localization.getString("grade_price"), new Hashtable{{"$PRICE", prices[grade] + "G"}}));
			
			// Only the active machine is raised, below its top grade and when the player can pay.
			setButton(panels[p].buttons[0], "grade_up", active && !top && app.user.checkDecreaseMoney(prices[grade]));
			setButton(panels[p].buttons[1], "use", !active);
		}
	}
	
	public virtual int[] getPrices(MachineKinds kind) {
		return kind == MachineKinds.Normal ? gradePrices : gradePricesVintage;
	}
	
	public virtual int getGrade(MachineKinds kind) {
		return kind == MachineKinds.Normal ? app.machine.grade : app.machine.grade_vin;
	}
	
	private void setText(GameObject item, string text) {
		item.GetComponent<UILabel>().text = text;
	}
	
	// Greyed as setCost greys OK.
	private void setButton(GameObject button, string label, bool enabled) {
		if(enabled) {
			ButtonUtil.enable(button, Color.white, false);
			ButtonUtil.setLabelWithColor(button, (string) Localization.getString(label), Color.white);
		} else {
			ButtonUtil.disable(button, ButtonUtil.DisableColor, false);
			ButtonUtil.setLabelWithColor(button, (string) Localization.getString(label), new Color(0.5f, 0.5f, 0.5f, 1));
		}
	}
	
	// The page a button sits on is named after its machine kind.
	private MachineKinds getKind(GameObject button) {
		return (MachineKinds) System.Enum.Parse(typeof(MachineKinds), button.transform.parent.name);
	}
	
	public virtual void onGradeUpButtonClick() {
		app.user.decreaseMoney(getPrices(app.machine.activeMachine)[app.machine.activeMachineGrade()]);
		app.machine.upgrade();
		app.user.save();
		app.machine.save();
		updatePanels();
	}
	
	public virtual void onUseButtonClick(GameObject sender) {
		MachineKinds kind = getKind(sender);
		app.machine.chengeMachine(kind);
		if(kind == MachineKinds.Vintage && !app.user.checkVintageMachineTutorial) {
			// The tutorial charges the repair fee; it saves nothing until it ends, so quitting midway leaves the saved machine as it was.
			chengeScene("Tutorial_NewMachine");
		} else {
			app.machine.save();
			chengeScene("Main");
		}
	}
	
	public override void onBackButtonPushed() {
		if (!app.isTutorial) chengeScene("Menu");
	}
	
	public virtual void onBackButtonClick() {
		chengeScene("Menu");
	}
}
