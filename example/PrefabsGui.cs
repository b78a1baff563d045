// Host-built GUI prefabs (what the editor's prefab assets under Resources/GUI held): dialogs, receipt, notice, icons, design page, pager, indicator.
using UnityEngine;

static partial class Prefabs
{
	// A tween that waits disabled (its owner enables or plays it) and reports its end to receiver.
	static T Tween<T>(GameObject go, float duration, GameObject receiver, string call) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.eventReceiver = receiver;
		tween.callWhenFinished = call;
		tween.enabled = false;
		return tween;
	}

	// The parts every dialog has: scale tween (opens forward, a button plays it back to close), title, message, OK button.
	static T DialogBase<T>(string name, string okName, string okFunction) where T : Dialog
	{
		GameObject root = Build.Go(name);
		T dialog = root.AddComponent<T>();
		Build.SlicedSprite("Background", root.transform, "dialog");
		TweenScale tween = Tween<TweenScale>(root, 0.3f, root, "animationEnd");
		tween.from = Vector3.zero;
		tween.to = Vector3.one;
		dialog.tween = tween;
		dialog.sound = new AudioClip();
		dialog.title = Build.Label("DialogTitle", root.transform, "");
		dialog.message = Build.Label("DialogMessage", root.transform, "");
		dialog.okButton = DialogButton(okName, root, okFunction);
		return dialog;
	}

	// A dialog button: sends its function to the dialog and shrinks it.
	static GameObject DialogButton(string name, GameObject dialog, string function)
	{
		return Build.CloseButton(name, dialog.transform, dialog, function, dialog);
	}

	static void Register_GuiDialogs()
	{
		Resources.Register("GUI/Dialog", DialogBase<Dialog>("Dialog", "DialogOK", "clickOK").gameObject);

		ConfirmDialog confirm = DialogBase<ConfirmDialog>("ConfirmDialog", "DialogOK", "clickOK");
		confirm.cancelButton = DialogButton("DialogCancel", confirm.gameObject, "clickCancel");
		Resources.Register("GUI/ConfirmDialog", confirm.gameObject);

		ConfirmExitDialog exit = DialogBase<ConfirmExitDialog>("ConfirmExitDialog", "DialogExit", "clickExit");
		exit.cancelButton = DialogButton("DialogCancel", exit.gameObject, "clickCancel");
		Resources.Register("GUI/ConfirmExitDialog", exit.gameObject);

		ShareAchieveDialog share = DialogBase<ShareAchieveDialog>("ShareAchieveDialog", "DialogOK", "clickOK");
		Build.Button("DialogTwitter", share.transform, share.gameObject, "onClickTwitter", "Twitter");
		Build.Button("DialogFacebook", share.transform, share.gameObject, "onClickFacebook", "Facebook");
		Resources.Register("GUI/ShareAchieveDialog", share.gameObject);
	}

	static void Register_GuiNotices()
	{
		// Receipt: slides in, waits, then slides to the money label's height while its text fades.
		GameObject receiptGo = Build.Go("Receipt");
		Receipt receipt = receiptGo.AddComponent<Receipt>();
		receipt.appearAnim = Tween<TweenPosition>(receiptGo, 0.3f, receiptGo, "onEndAppear");
		receipt.dissapearAnim = Tween<TweenPosition>(receiptGo, 0.5f, receiptGo, "onEndDisappearAnim");
		receipt.text = Build.Label("ReceiptText", receiptGo.transform, "");
		receipt.tweenColor = Tween<TweenColor>(receipt.text.gameObject, 0.5f, null, null);
		receipt.tweenColor.to = new Color(1, 1, 1, 0);
		Resources.Register("GUI/Receipt", receiptGo);

		// Achievement notice: slides in, stays, fades out and removes itself.
		GameObject noteGo = Build.Go("AchievementNotification");
		AchievementNotification note = noteGo.AddComponent<AchievementNotification>();
		note.sound = new AudioClip();
		Build.SlicedSprite("Background", noteGo.transform, "notification");
		note.appearAnim = Tween<TweenPosition>(noteGo, 0.3f, noteGo, "onEndAppearAnim");
		note.text = Build.Label("NotificationText", noteGo.transform, "");
		note.fadeOutAnim = Tween<TweenColor>(note.text.gameObject, 0.5f, noteGo, "onEndFadeOutAnim");
		note.fadeOutAnim.to = new Color(1, 1, 1, 0);
		Resources.Register("GUI/AchievementNotification", noteGo);
	}

	static void Register_GuiIcons()
	{
		Resources.Register("GUI/LockIcon", Build.Sprite("LockIcon", null, "icon_lock").gameObject);
		Resources.Register("GUI/NGIcon", Build.Sprite("NGIcon", null, "icon_ng").gameObject);
		Resources.Register("GUI/NewIcon", Build.Sprite("NewIcon", null, "icon_new").gameObject);
		GameObject indicator = Build.Sprite("Indicator", null, "indicator").gameObject;
		indicator.AddComponent<Indicator>();
		Resources.Register("GUI/Indicator", indicator);
		Resources.Register("GUI/Pager", Pager("Pager", null, null));
	}

	// A page dot with its number: clicking it sends toPage to the carousel.
	public static GameObject Pager(string name, Transform parent, GameObject carousel)
	{
		GameObject pager = Build.Button(name, parent, carousel, "toPage", "");
		pager.GetComponent<BoxCollider>().size = new Vector3(30, 30, 1);
		return pager;
	}

	// A widget that drags the carousel camera and forwards presses to the carousel (DesignPanel wires both).
	static GameObject Draggable(GameObject go)
	{
		go.AddComponent<UIDragCamera>();
		go.AddComponent<UIForwardEvents>().onPress = true;
		return go;
	}

	// A page's background: dragging it moves the carousel.
	static GameObject PageBackground(GameObject page)
	{
		GameObject background = Draggable(Build.Box("Background", page.transform, new Vector3(0, 0, 10), new Vector3(600, 600, 1)));
		Build.SlicedSprite("Sprite", background.transform, "panel");
		return background;
	}

	// One catalogue page: six items (2 x 3), each a robot view with its number and name.
	static void Register_GuiDesignPanel()
	{
		GameObject root = Build.Go("DesignPanel");
		DesignPanel panel = root.AddComponent<DesignPanel>();
		panel.backgound = PageBackground(root);
		panel.items = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject item = Draggable(Build.Button("Item" + i, root.transform, null, "onClickItem"));
			item.transform.localPosition = new Vector3((i % 2) * 280 - 140, 180 - (i / 2) * 180, 0);
			item.GetComponent<BoxCollider>().size = new Vector3(260, 160, 1);
			Transform view = Build.Go("RobotView", item.transform, new Vector3(0, -20, -50)).transform;
			view.localScale = new Vector3(40, 40, 40);
			Build.Label("NoLabel", item.transform, "").transform.localPosition = new Vector3(-100, 60, -1);
			Build.Label("NameLabel", item.transform, "").transform.localPosition = new Vector3(0, -60, -1);
			panel.items[i] = item;
		}
		Resources.Register("GUI/DesignPanel", root);
	}

	// One upgrade page: the machine's name, grade and next price, and its grade up and use buttons.
	static void Register_GuiUpgradePanel()
	{
		GameObject root = Build.Go("UpgradePanel");
		UpgradePanel panel = root.AddComponent<UpgradePanel>();
		panel.backgound = PageBackground(root);
		panel.items = new GameObject[3];
		string[] labels = { "NameLabel", "GradeLabel", "PriceLabel" };
		for (int i = 0; i < 3; i++)
		{
			panel.items[i] = Build.Label(labels[i], root.transform, "").gameObject;
			panel.items[i].transform.localPosition = new Vector3(0, 200 - i * 80, 0);
		}
		panel.buttons = new GameObject[] {
			Build.Button("GradeUpButton", root.transform, null, "onGradeUpButtonClick", ""),
			Build.Button("UseButton", root.transform, null, "onUseButtonClick", "")
		};
		panel.buttons[0].transform.localPosition = new Vector3(-120, -150, 0);
		panel.buttons[1].transform.localPosition = new Vector3(120, -150, 0);
		Resources.Register("GUI/UpgradePanel", root);
	}
}
