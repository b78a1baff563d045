/*
 * Drives a catalogue screen of robot designs. On start it localizes labels, hides the complete and
 * detail panels, and builds 5 or 7 carousel pages of six slots each, depending on the user's
 * completion level. updateRobotList then fills every slot with a frozen copy of a recipe-book
 * robot, showing a silhouette and "Unknown" for designs the user lacks. Clicking a slot parses its
 * numeric name, copies that slot's robot into the detail view, and fills name, value, shipped
 * count, badges and materials. Dragging spins and tilts the detail robot through the look target,
 * Update eases the spin down, and the badge and share handlers read the robot shown in detail.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class DesignSceneController : AbstractSceneController {
	/// <summary>
	/// Set in Start when a completion popup is shown on this visit. It makes owned robots in the
	/// list play their action animation and puts the action button in its disabled state in the
	/// detail panel.
	/// </summary>
	private bool completed = false;
	/// <summary>
	/// Localized share text, chosen per platform in Start. Its $ROBOT placeholder is filled with
	/// the detail robot's name when posting.
	/// </summary>
	private string shareString;
	
	public Material silhouetteMaterial;
	public AudioClip popupSE;
	/// <summary>
	/// Spin applied to the look target each frame. OnDrag adds to it, Update shrinks it by 5% per
	/// frame, and updateDetailView resets it.
	/// </summary>
	private Vector3 rotateVector;
	/// <summary>
	/// Scales drag deltas to a 640-unit-wide layout. For example, on a 1280-pixel-wide screen it is
	/// 0.5, so drags move half as far.
	/// </summary>
	private float windowRatio;
	/// <summary>
	/// Replaced by makePanels with page*6 entries. Slot i shows design i and is named i so a click
	/// can map back to it.
	/// </summary>
	public GameObject[] indexItems;
	public GameObject detailPanel;
	public Transform detailRobotView;
	/// <summary>
	/// Target that detailRobotView turns to face, so moving it around the view's parent rotates the
	/// shown robot.
	/// </summary>
	public Transform look;
	public UILabel nameLabel;
	public UILabel valueLabel;
	public UILabel totalLabel;
	public UILabel descriptionLabel;
	public UILabel materialsLabel;
	public GameObject completePanel;
	public GameObject itemsPanel;
	public GameObject pagersPanel;
	public Carousel carousel;
	public UILabel titleLabel;
	public GameObject backButton;
	public GameObject actionButton;
	public UILabel materialLabel;
	public GameObject detailPanelCloseButton;
	
	public UILabel completeMessageLabel;
	public GameObject completePanelCloseButton;
	
	private WaraWaraAI detailAI;
	/// <summary>
	/// Copy currently shown in the detail panel. It stays null until the first item click, which
	/// the badge handlers check for.
	/// </summary>
	private Transform detailRobot;
	
	public GameObject shippingBadge;
	public GameObject unifyBadge;
	public GameObject completeImageButton;
	
	public override void Start() {
		base.Start();

	        if (Application.platform == RuntimePlatform.Android) {
	        	shareString = (string) Localization.getString("share_string_android");
	        } else {
	        	shareString = (string) Localization.getString("share_string_ios");
	        }

	        // ラベル類
	        titleLabel.text = (string) Localization.getString("title_design");
	        materialLabel.text = (string) Localization.getString("material");
	        completeMessageLabel.text = (string) Localization.getString("complete_message");
	        
	        // フッター
	        ButtonUtil.setLabel(backButton, (string) Localization.getString("back"));
			ButtonUtil.setLabel(actionButton, (string) Localization.getString("action"));
	        ButtonUtil.setLabel(detailPanelCloseButton, (string) Localization.getString("close"));
			
			// コンプリートパネル(非表示)
	        ButtonUtil.setLabel(completePanelCloseButton, (string) Localization.getString("close"));
	        // The complete panel starts inactive at zero scale and is activated below only when a
	        // completion message has not been seen yet.
	        completePanel.transform.localPosition = new Vector3(0, 0, -250);
			completePanel.transform.localScale = new Vector3(0, 0, 0);
			completePanel.SetActiveRecursively(false);
			completeImageButton.SetActiveRecursively(false);
	        
	        // 詳細パネル(非表示)
	        detailPanel.transform.localPosition = new Vector3(0, 0, -100);
	        // Zero Y scale collapses the detail panel so its TweenScale can grow it open on an
	        // item click.
	        detailPanel.transform.localScale = new Vector3(1, 0, 1);
	        detailPanel.SetActiveRecursively(false);

	        // パネル生成
	        int v = app.user.completedVersion();
	        if (v == 0) {
	        	makePanels(5);
	        } else if (v == 1) {
	        	// 暫定コンプリート
        		if (!app.user.checkCompleteMessage) {
					completePanel.SetActiveRecursively(true);		        			
			        NGUITools.PlaySound(popupSE);
	        		app.user.checkCompleteMessage = true;
					app.user.save();
					completed = true;
        		}
				// ビンテージ生成機能解放
	        	if (app.user.checkVintageMachineTutorial) {
	        		makePanels(7);
	        	}else {
	        		makePanels(5);
	        	}
	        } else if (v == 2) {
	        	// 完全コンプリート
	        	if (!app.user.checkCompleteMessage_2) {
					completePanel.SetActiveRecursively(true);		        			
			        NGUITools.PlaySound(popupSE);
	        		app.user.checkCompleteMessage_2 = true;
					app.user.save();
					completed = true;
	        	}
	        	makePanels(7);
	        	completeImageButton.SetActiveRecursively(true);
	        }

	        // Must run after makePanels, because it walks the indexItems array built there.
	        updateRobotList();
	        windowRatio = 640f / Screen.width;
    }
    
    /// <summary>
    /// Instantiates page DesignPanel prefabs under itemsPanel and a numbered pager for each. It
    /// collects each panel's six items into indexItems under global names, then hands the panels
    /// and pagers to the carousel and re-lays the grid.
    /// </summary>
    public virtual void makePanels(int page) {
    	Transform[] panels = new Transform[page];
    	GameObject[] pagers = new GameObject[page];
    	
    	indexItems = new GameObject[page*6];

		for(int p = 0; p < page; p++) {
			GameObject panelObject = NGUIHelper.addToParentFromResources(itemsPanel, "GUI/" + "DesignPanel");
			panelObject.name = p + "";
			
			DesignPanel panel = (DesignPanel) panelObject.GetComponent(typeof(DesignPanel));
			panel.setCarouselObject(carousel.gameObject);
			panel.setButtonMessageTarget(gameObject);
			
			// アイテムリストにindexItemsにお気に入りのリストをセットして行く
			for(int i = 0; i < 6; i++) {
				// The global slot index is p*6+i. For example, page 2, item 3 becomes slot 15, and
				// the item is named "15" so onClickItem can parse it.
				indexItems[p*6+i] = panel.items[i];
				panel.items[i].name = (p*6+i) + "";
			}
			
			// pager作成
			GameObject pager = NGUIHelper.addToParentFromResources(pagersPanel, "GUI/" + "Pager");
			// The pager label is 1-based while its name stays the 0-based page index.
			ButtonUtil.setLabel(pager, (p + 1) + "");
			pager.name = p + "";
			pager.GetComponent<UIButtonMessage>().target = carousel.gameObject;
			
			panels[p] = panelObject.transform;
			pagers[p] = pager;
			
			// pagerレイアウト
			int pagerX = 15 + (-30 * page / 2);
			pagersPanel.transform.localPosition = new Vector3(pagerX, pagersPanel.transform.localPosition.y, pagersPanel.transform.localPosition.z);
		}
		
		carousel.setPanel(panels, pagers);
		itemsPanel.GetComponent<UIGrid>().Reposition();
    }

	public override void onBackButtonPushed() {
		if (!app.isTutorial) chengeScene("Menu");
	}
	public virtual void onBackButtonClick() {
		chengeScene("Menu");
	}
	
	/// <summary>
	/// Slot i shows recipe-book robot i. An owned design gets a live copy, its name, an enabled
	/// collider, and a new icon if it has not been viewed yet. Any other slot gets a silhouette of
	/// robot i (or robot 0 when i has none), the label Unknown, and a disabled collider so it
	/// cannot be clicked.
	/// </summary>
	public virtual void updateRobotList() {
		for(int i = 0, l = indexItems.Length; i < l; i++) {
			Transform item = indexItems[i].transform;
			Transform robotView = item.Find("RobotView");
			
			Transform robot = app.recipeBookVintage.robots(i);
			
			if (app.user.isHavingDesign(i) && robot != null) {
				// 判明ロボは
				Transform view = updateRobotView(robotView, robot, false);
				RobotData data = (RobotData) robot.gameObject.GetComponent(typeof(RobotData));
				
				updateRobotListLabel(indexItems[i], (i + 1), (string)data.getRobotName());
				
				indexItems[i].collider.enabled = true;
				
				// After a completion popup, every owned robot in the list plays its action
				// animation.
				if (completed) {
					ensureAction(view);
				}
				
				if (!app.user.isCheckedDesign(i)) {
					ButtonUtil.newIcon(indexItems[i], new Vector2(25, 25));
				}
			}else {
				// 不明ロボは
				if (robot == null) robot = app.recipeBookVintage.robots(0);
				updateRobotView(robotView, robot, true);
				updateRobotListLabel(indexItems[i], (i + 1), "Unknown");
				indexItems[i].collider.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Replaces any child named Robot under robotView with a fresh stripped copy at local origin,
	/// unit scale and no rotation. The copy is renamed Robot so the next call, and onClickItem's
	/// RobotView/Robot lookup, can find it.
	/// </summary>
	public virtual Transform updateRobotView(Transform robotView, Transform robot, bool silhouette) {
		Transform old = robotView.Find("Robot");
		if (old != null)
			Destroy(old.gameObject); // 既存のデータは消す
		
		Transform copy = (Transform)Instantiate(robot, Vector3.zero, Quaternion.identity);
		inactivateRobot(copy);
		copy.parent = robotView;
		copy.localScale = new Vector3(1,1,1);
		copy.localRotation = Quaternion.identity;
		copy.localPosition = Vector3.zero;
		copy.name = "Robot";
		
		if (silhouette) toSilhouette(copy);
		
		return copy;
	}
	
	public virtual void updateRobotListLabel(GameObject item, int robotNo, string robotName) {
		UILabel nameLabel = (UILabel)item.transform.Find("NameLabel").GetComponent(typeof(UILabel));
		UILabel noLabel = (UILabel)item.transform.Find("NoLabel").GetComponent(typeof(UILabel));
		
		nameLabel.text = robotName;
		noLabel.text = "Type." + robotNo;
	}
	
	/// <summary>
	/// Strips the collider, movement motor, rigidbody, shadow and steering behaviours from a
	/// display copy so it stays still in the UI. Wander, Seek and Flee remove their whole child
	/// objects, while the AI child loses only its collider.
	/// </summary>
	public virtual void inactivateRobot(Transform robot) {
		if (robot.collider)
			Destroy(robot.collider);
		
		MovementMotor motor = (WaraWaraMovementMotor)robot.GetComponent(typeof(WaraWaraMovementMotor));
		if (motor) {
			Destroy(motor);
		}

		if (robot.rigidbody)
			Destroy(robot.rigidbody);
		
		Transform shadow = robot.Find("Shadow");
		if (shadow) {
			Destroy(shadow.gameObject);
		}
		
		Wander wander = (Wander)robot.GetComponentInChildren(typeof(Wander));
		if (wander) {
			Destroy(wander.gameObject);
		}
		
		Seek seek = (Seek)robot.GetComponentInChildren(typeof(Seek));
		if (seek) {
			Destroy(seek.gameObject);
		}
		
		Flee flee = (Flee)robot.GetComponentInChildren(typeof(Flee));
		if (flee) {
			Destroy(flee.gameObject);
		}

		Transform ai = robot.Find("AI");
		if (ai.collider)
			Destroy(ai.collider);
	}
	/// <summary>
	/// Disables the robot's AI component first, then plays the action clip while stopping all other
	/// animations.
	/// </summary>
	public virtual void ensureAction(Transform robot) {
		Animation anim = robot.animation;
		
		WaraWaraAI ai = (WaraWaraAI)robot.gameObject.GetComponentInChildren(typeof(WaraWaraAI));
		ai.enabled = false;
		
		anim.clip = robot.animation["action"].clip;
		anim.Play("action", PlayMode.StopAll);
	}
	
	/// <summary>
	/// For designs the user lacks, swaps the first skinned mesh's shared material for the
	/// silhouette material and removes the AI child.
	/// </summary>
	public virtual void toSilhouette(Transform robot) {
		SkinnedMeshRenderer smr = (SkinnedMeshRenderer)robot.GetComponentInChildren(typeof(SkinnedMeshRenderer));
		smr.sharedMaterial = silhouetteMaterial;
		if (robot.Find("AI").gameObject)
			Destroy(robot.Find("AI").gameObject);
	}
	
	/// <summary>
	/// robot is a slot's display copy. It is copied again into detailRobotView, so the detail robot
	/// is separate from the list item.
	/// </summary>
	public virtual void updateDetailView(Transform robot) {
		// 元データのビジュアルを取ってくる
		detailRobot = updateRobotView(detailRobotView, robot, false);
		
		// ロボットの高さ調整
		detailRobot.localPosition = new Vector3(detailRobot.localPosition.x, -0.7f, detailRobot.localPosition.z);
		
		// ロボ情報を持ってくる
		RobotData data = (RobotData) robot.gameObject.GetComponent(typeof(RobotData));
		
		nameLabel.text = (string) data.getRobotName();
		valueLabel.text = "" + data.robotValue + "G";
		descriptionLabel.text = (string) data.getDescription();
		// The shipped count is capped at 999999 for display.
		totalLabel.text = Localization.getString("shipping_quantity") + " " + Mathf.Min(app.user.shippedRobotQuantity[data.robotId], 999999);
		
		if (app.user.shippingQuantityAchievement[data.robotId]) {
			ButtonUtil.chengeSprite(shippingBadge, "icon_BadgeS_true");
		} else {
			ButtonUtil.chengeSprite(shippingBadge, "icon_BadgeS_false");
		}
		
		if (app.user.unifiedPoolAhievement[data.robotId]) {
			ButtonUtil.chengeSprite(unifyBadge, "icon_BadgeU_true");
		} else {
			ButtonUtil.chengeSprite(unifyBadge, "icon_BadgeU_false");
		}
		
		string materialsStr = "";
		
		// Robot id 0 shows a localized default text instead of a recipe lookup. Any other id lists
		// the materials of the first recipe found, joined by "/", so three materials give A/B/C.
		if (data.robotId != 0) {
			
			Recipe[] recipes = (Recipe[])app.recipeBookVintage.findRecipe(data.robotId);
			
			foreach(Recipe recipe in recipes) {
				for(int m = 0; m < recipe.materials.Length; m++) {
					Recipe.Materials material = recipe.materials[m];
					materialsStr += app.materials[(int) material].getDisplayName();
					if (m != recipe.materials.Length-1) materialsStr += "/";
				}
				break;
			}
	
		}else {
			materialsStr = (string) Localization.getString("default_robot_material");
		}	

		materialsLabel.text = materialsStr;

		// ローテーションとか合わせる
		detailRobotView.rotation = Quaternion.identity;
		// Resetting the view rotation, the look position and the spin makes each opened robot
		// start facing forward and still.
		look.localPosition = new Vector3(0,0,-100);
		rotateVector = Vector3.zero;

	}
	
	/// <summary>
	/// Left-pads value with zeros to digit characters, with c counting decimal digits by repeated
	/// division by 10. For example, value 42 with digit 4 gives c = 2 and returns "0042". When c
	/// already reaches digit, the text is returned unchanged.
	/// </summary>
	public virtual string intFormat(int value, int digit) {
		string s = "" + value;
		int c;
		for(c = 0; value > 0; value /= 10, c++) {};
		
		if (digit <= c) {
			return s;
		}else {
			for(int d = 0; d < digit - c; d++) {
				s = "0" + s;
			}
			return s;
		}
	}
	
	/// <summary>
	/// The sender's name is the global slot index set in makePanels. The detail view copies that
	/// slot's Robot child, and the first viewing clears the new mark and saves the user.
	/// </summary>
	public virtual void onClickItem(GameObject sender) {
		int index = int.Parse(sender.name);
	
		Transform item = indexItems[index].transform.Find("RobotView/Robot");

		detailPanel.SetActiveRecursively(true);
		updateDetailView(item);
		((TweenScale)detailPanel.GetComponent(typeof(TweenScale))).Play(true);
		
		if (!app.user.isCheckedDesign(index)) {
			app.user.checkNewDesign(index);
			app.user.save();
			ButtonUtil.removeNew(indexItems[index]);
		}

		NGUITools.PlaySound(popupSE);
		
		detailPanel.SetActiveRecursively(true);
		((TweenScale)detailPanel.GetComponent(typeof(TweenScale))).Play(true);

		if (completed) ButtonUtil.disable(actionButton, ButtonUtil.DisableColor, false);
	}

	/// <summary>
	/// While a robot is shown and spin remains, this rotates look around the view's parent about
	/// the negated spin axis by the spin's magnitude in degrees. It then shrinks the spin by 5% (2
	/// becomes 1.9) and turns the view to face look.
	/// </summary>
	public virtual void Update() {
		if (detailRobotView.transform.Find("Robot") != null && rotateVector != Vector3.zero) {
			look.RotateAround(detailRobotView.parent.position, -rotateVector, rotateVector.magnitude);
			rotateVector *= 0.95f;
			detailRobotView.LookAt(look);
		}
	}
	
	public virtual void OnDrag(Vector2 delta) {
		// Horizontal drag adds Y-axis spin; for example, on a 640-pixel screen a 10-pixel drag
		// adds 0.75. Vertical drag moves look up or down, clamped to ±50, which tilts the robot.
		rotateVector += new Vector3 (0, delta.x * windowRatio*0.075f, 0);
		float yPos = look.localPosition.y + delta.y * windowRatio;
		look.localPosition = new Vector3(look.localPosition.x, yPos, look.localPosition.z);
		
		if (look.localPosition.y >= 50) {
			look.localPosition = new Vector3(look.localPosition.x, 50, look.localPosition.z);
		}else if (look.localPosition.y <= -50) {
			look.localPosition = new Vector3(look.localPosition.x, -50, look.localPosition.z);
		}
	}
	/// <summary>
	/// Both share methods fill $ROBOT in shareString with the name shown in the detail panel.
	/// Twitter also appends the hash tag and passes a language.
	/// </summary>
	public virtual void postToTwitter() {
        string url = (string) Localization.getString("app_url");
		string baseStr = shareString;
		string message = Format.replace(baseStr, new Hashtable {{"$ROBOT", nameLabel.text}});
        Twitter.linkShare(url, message + " " + Localization.getString("hash_tag"), null, (string) Localization.getString("twitter_lang"));
	}
	public virtual void postToFacebook() {
        string url = (string) Localization.getString("app_url");
		string baseStr = shareString;
		string message = Format.replace(baseStr, new Hashtable {{"$ROBOT", nameLabel.text}});
        Facebook.linkShare(url, message);
	}
	
	public virtual void onActionButtonPress() {
		Debug.Log("Action");
		// BroadcastMessage calls actionNow on every component of the detail robot and its
		// children.
		detailRobot.BroadcastMessage("actionNow");
	}
	
	/// <summary>
	/// Returns without doing anything before any robot has been opened. An earned badge opens a
	/// share dialog with the unlock text; otherwise a plain dialog shows the lock text with the
	/// required shipping quantity.
	/// </summary>
	public virtual void onClickShippingBadge() {
		if (!detailRobot) return;
		int robotId = ((RobotData)detailRobot.GetComponent(typeof(RobotData))).robotId;
		string robotName = ((string)((RobotData)detailRobot.GetComponent(typeof(RobotData))).getRobotPluralName());
		string achievementText = app.getShippingAchievementString (robotId);
		
		string message = null;
		
		if (app.user.shippingQuantityAchievement[robotId]) {
			string tmp = (string) Localization.getString("shipping_badge_unlock");
			message = Format.replace(tmp, new Hash { {"$ROBOTS", robotName},{"$NUMBER", app.getAchievementShippingQuantity(robotId) + ""}});
			ShareAchieveDialog.show((UIPanel)GetComponentInChildren(typeof(UIPanel)), message, achievementText, null);
		}else {
			string tmp = (string) Localization.getString("shipping_badge_lock");
			message = Format.replace(tmp, new Hash { {"$ROBOTS", robotName},{"$NUMBER", app.getAchievementShippingQuantity(robotId) + ""}});
			Dialog.show((UIPanel)GetComponentInChildren(typeof(UIPanel)), (string) Localization.getString("achievement_title"), message, null);
		}
	}
	
	/// <summary>
	/// Same flow as the shipping badge, except that the unlocked text fills only the plural robot
	/// name.
	/// </summary>
	public virtual void onClickUnifyBadge() {
		if (!detailRobot) return;
		int robotId = ((RobotData)detailRobot.GetComponent(typeof(RobotData))).robotId;
		string robotName = ((string)((RobotData)detailRobot.GetComponent(typeof(RobotData))).getRobotPluralName());
		string achievementText = app.getUnifyAchievementString (robotId);
		
		string message = null;
		
		if (app.user.unifiedPoolAhievement[robotId]) {
			string tmp = (string) Localization.getString("unify_badge_unlock");
			message = Format.replace(tmp, new Hash { { "$ROBOTS", robotName } });
			ShareAchieveDialog.show((UIPanel)GetComponentInChildren(typeof(UIPanel)), message, achievementText, null);
		}else {
			string tmp = (string) Localization.getString("unify_badge_lock");
			message = Format.replace(tmp, new Hash { {"$ROBOTS", robotName},{"$NUMBER", app.getAchievementUnifiedQuantity(robotId) + ""}});
			Dialog.show((UIPanel)GetComponentInChildren(typeof(UIPanel)), (string) Localization.getString("achievement_title"), message, null);
		}
	}

	public virtual void onCompleteImageButtonClick() {
		NativePlugin.showCompleteImage();
	}
}
