// Host-built Main scene (what the scene file held): the factory floor with its walls, gate, belt, shipping trigger and
// assistant, the cameras, and the GUI of MainSceneController (labels, setting, fuel and material panels).
using UnityEngine;

static partial class Scenes
{
	static void Build_Main()
	{
		MainScene(false);
	}

	// Layout (world units, y up; the camera looks down from the front, -z):
	// floor 30x30 with its top at y 0 (layer Raycast Target: drags hit it); walls 6 high around x,z in [-6.5, 6.5]
	// (tag Background; a robot put back from height 10 floats down slowly and must not drift over them); the gate is the whole front wall, its door hinged at x 6 and swinging out;
	// beyond it the shipping trigger; the machine in the centre; the belt along the back wall; the assistant at the back left.
	static MainSceneController MainScene(bool tutorial)
	{
		Transform world = global::Build.Go("Factory").transform;

		GameObject camera = global::Build.Go("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 22, -5);
		camera.transform.LookAt(new Vector3(0, 0, -1));
		Camera cam = camera.AddComponent<Camera>();
		cam.fieldOfView = 60;
		camera.AddComponent<GameViewport>();
		MainCamerawork work = camera.AddComponent<MainCamerawork>();
		Transform shippingView = global::Build.Go("ShippingCamera", world, new Vector3(0, 16, -18)).transform;
		shippingView.LookAt(new Vector3(0, 0, -6));
		work.shippingCamera = shippingView;
		work.positionDamping = 2;
		work.rotationDamping = 2;
		GameObject ad = global::Build.Go("AdCamera");
		ad.AddComponent<Camera>().depth = 2;
		ad.AddComponent<AdViewport>();

		GameObject floor = global::Build.Box("Floor", world, new Vector3(0, -0.5f, 0), new Vector3(30, 1, 30));
		floor.layer = LayerMask.NameToLayer("Raycast Target");
		Wall("BackWall", world, new Vector3(0, 3, 6.5f), new Vector3(14, 6, 1));
		Wall("LeftWall", world, new Vector3(-6.5f, 3, 0), new Vector3(1, 6, 14));
		Wall("RightWall", world, new Vector3(6.5f, 3, 0), new Vector3(1, 6, 14));

		// The gate is the front wall: its door, hinged at the right, swings out as it opens.
		GameObject gard = global::Build.Go("Gard", world, new Vector3(6, 0, -6.5f));
		BgAnm_Gard gardAnim = gard.AddComponent<BgAnm_Gard>();
		GameObject door = global::Build.Box("GardDoor", gard.transform, new Vector3(-6, 3, 0), new Vector3(12, 6, 1));
		door.tag = "Background";
		door.AddComponent<GateDoor>().gard = gardAnim;
		Transform openHandle = global::Build.Box("GardOpenHandle", world, new Vector3(7.5f, 1, -8), new Vector3(0.8f, 2, 0.8f)).transform;
		Transform closeHandle = global::Build.Box("GardCloseHandle", world, new Vector3(7.5f, 1, -10), new Vector3(0.8f, 2, 0.8f)).transform;

		// Low triggers: a robot's body reaches them, its AI sensor (above 0.5) does not.
		GameObject shipping = global::Build.Box("Shipping", world, new Vector3(0, 0.2f, -10), new Vector3(14, 0.4f, 5), true);
		Shipping ship = shipping.AddComponent<Shipping>();
		ship.shipmentSE = new AudioClip { name = "shipment" };
		GameObject belt = global::Build.Box("BeltConveyor", world, new Vector3(0, 0.15f, 5.2f), new Vector3(12, 0.3f, 1.4f), true);
		belt.AddComponent<BeltConveyor>().conveySpeed = 1;

		global::Build.Go("Belt", world, new Vector3(0, 0.01f, 5.2f)).AddComponent<BgAnm_Belt_move>();
		global::Build.Go("BeltRoller", world, new Vector3(-6, 0.1f, 5.2f)).AddComponent<BgAnm_Belt_roll>();
		global::Build.Go("GearLeft", world, new Vector3(-4, 3, 7)).AddComponent<BgAnm_Gear>().rollSwitch = false;
		global::Build.Go("GearRight", world, new Vector3(4, 3, 7)).AddComponent<BgAnm_Gear>().rollSwitch = true;
		global::Build.Go("SidePlate", world, new Vector3(-7, 1, 0)).AddComponent<BgAnm_SidePlate>();
		global::Build.Go("UpPlate", world, new Vector3(0, 4, 7)).AddComponent<BgAnm_UpPlate>();

		GameObject nejiko = global::Build.Box("Nejiko", world, new Vector3(-5.3f, 0.75f, 4), new Vector3(1, 1.5f, 1));
		nejiko.tag = "Assistant";
		Animation naviAnim = nejiko.AddComponent<Animation>();
		naviAnim["idle"].wrapMode = WrapMode.Loop;
		naviAnim.Play("idle");

		// The GUI; MainSceneController sits on its root (the machine finds it by name, dialogs go under its panel).
		UIRoot root;
		Transform panel = GuiRoot("MainSceneController", out root);
		GameObject ctrl = root.gameObject;
		MainSceneController main = ctrl.AddComponent<MainSceneController>();
		main.fadeOutTexture = FadeTexture();
		main.gardOpenSE = new AudioClip { name = "gardOpen" };
		main.popupSE = new AudioClip { name = "popup" };
		main.tapSE = new AudioClip { name = "tap" };
		main.nejiko = nejiko.transform;
		main.nabiAnm = naviAnim;
		main.bgGard_Anime = gardAnim;
		main.mainCamera = work;
		main.gardOpenHandle = openHandle;
		main.gardCloseHandle = closeHandle;
		if (tutorial)
		{
			// The tutorial points at the machine itself, so it stands in the scene from the start.
			ApplicationController app = ApplicationController.getInstance();
			string path = app ? app.getActiveMachineResourcePath() : "Machines/Machine01";
			GameObject machine = (GameObject)Object.Instantiate(Resources.Load(path, typeof(GameObject)), Vector3.zero, Quaternion.identity);
			machine.name = "Machine";
			main.machine = machine.GetComponent<Machine>();
		}
		else main.machinePosition = global::Build.Go("MachinePosition", world).transform;

		GameObject topLeft = global::Build.Go("TopLeft", panel, new Vector3(-220, 380, 0));
		main.topLeft = topLeft;
		main.moneyLabel = global::Build.Label("MoneyLabel", topLeft.transform, "");
		main.moneyLabel.gameObject.AddComponent<PressPulse>();
		main.totalShippingButton = global::Build.Go("TotalShippingButton", topLeft.transform, new Vector3(0, -40, 0));
		main.totalShippingLabel = global::Build.Label("TotalShippingLabel", main.totalShippingButton.transform, "");
		main.totalShippingLabel.gameObject.AddComponent<PressPulse>();
		main.fuelBar = global::Build.Go("FuelBar", panel, new Vector3(-165, 320, 0)).AddComponent<UITiledSprite>();
		main.fuelBar.spriteName = "fuel_bar";
		main.fuelBar.transform.localScale = new Vector3(330, 24, 1);
		main.informationPanel = global::Build.Go("InformationPanel", panel, new Vector3(0, 0, -20));

		main.shippingButton = global::Build.Button("ShippingButton", panel, ctrl, "onSellsButtonClick", "");
		main.shippingButtonAnim = SlideAway(main.shippingButton, new Vector3(-180, -350, 0));
		main.menuButton = global::Build.Button("MenuButton", panel, ctrl, "onMenuButtonClick", "");
		main.menuButtonAnim = SlideAway(main.menuButton, new Vector3(180, -350, 0));

		GameObject setting = global::Build.Go("SettingPanel", panel, new Vector3(0, 0, -10));
		main.settingPanel = setting;
		main.settingPanelTitleLabel = global::Build.Label("SettingTitleLabel", setting.transform, "");
		main.fuelLabel = global::Build.Label("FuelLabel", setting.transform, "");
		main.costLabel = global::Build.Label("CostLabel", setting.transform, "");
		main.totalCostLabel = global::Build.Label("TotalCostLabel", setting.transform, "");
		main.selectedFuelButton = global::Build.Button("FuelButton", setting.transform, ctrl, "onSelectedFuelButtonClick", "");
		main.selectedSlot1Button = global::Build.Button("Slot1Button", setting.transform, ctrl, "onSelectedSlotButtonClick", "");
		main.selectedSlot2Button = global::Build.Button("Slot2Button", setting.transform, ctrl, "onSelectedSlotButtonClick", "");
		main.selectedSlot3Button = global::Build.Button("Slot3Button", setting.transform, ctrl, "onSelectedSlotButtonClick", "");
		main.okButton = Button2("OKButton", setting.transform, ctrl, "onOKButtonClick", "closeSettingPanel");
		main.cancelButton = Button2("CancelButton", setting.transform, ctrl, "onCancelButtonClick", "closeSettingPanel");

		main.notificationPanel = global::Build.Go("NotificationPanel", panel, new Vector3(0, 200, -12));
		main.robotSenserNotificationLabel = global::Build.Label("RobotSenserLabel", main.notificationPanel.transform, "");

		// Pick buttons are named by their index (the controller parses it).
		main.fuelPanel = global::Build.Go("FuelPanel", panel, new Vector3(0, 0, -30));
		int fuels = global::Build.ReadRecords("Fuels.txt").Count;
		main.fuelButtons = new GameObject[fuels];
		for (int i = 0; i < fuels; i++)
			main.fuelButtons[i] = Button2(i.ToString(), main.fuelPanel.transform, ctrl, "onFuelButtonClick", "closeFuelPanel");
		main.fuelPanelCancelButton = global::Build.Button("FuelCancelButton", main.fuelPanel.transform, ctrl, "closeFuelPanel", "");

		main.materialPanel = global::Build.Go("MaterialPanel", panel, new Vector3(0, 0, -30));
		int materials = global::Build.ReadRecords("Materials.txt").Count;
		main.materialButtons = new GameObject[materials];
		for (int i = 0; i < materials; i++)
			main.materialButtons[i] = Button2(i.ToString(), main.materialPanel.transform, ctrl, "onMaterialButtonClick", "closeMaterialPanel");
		main.removeButton = Button2("RemoveButton", main.materialPanel.transform, ctrl, "removeMaterial", "closeMaterialPanel");
		main.materialPanelCancelButton = global::Build.Button("MaterialCancelButton", main.materialPanel.transform, ctrl, "closeMaterialPanel", "");

		GameObject banner = global::Build.Button("Banner", panel, null, "OnButtonClick");
		banner.transform.localPosition = new Vector3(0, 420, 0);
		banner.AddComponent<WRBannerView>();

		ship.informationPanel = main.informationPanel;
		ship.moneyLabel = main.moneyLabel.gameObject;
		ship.mainSceneController = ctrl;
		return main;
	}

	static GameObject Wall(string name, Transform parent, Vector3 position, Vector3 size)
	{
		GameObject wall = global::Build.Box(name, parent, position, size);
		wall.tag = "Background";
		return wall;
	}

	// A button that sends two messages on click (a pick, then closing its panel).
	static GameObject Button2(string name, Transform parent, GameObject target, string first, string second)
	{
		GameObject button = global::Build.Button(name, parent, target, first, "");
		UIButtonMessage then = button.AddComponent<UIButtonMessage>();
		then.target = target;
		then.functionName = second;
		return button;
	}

	// The tween that moves a bottom button off screen while a panel is open or shipping goes on (played forward and back).
	static TweenPosition SlideAway(GameObject button, Vector3 position)
	{
		button.transform.localPosition = position;
		TweenPosition tween = button.AddComponent<TweenPosition>();
		tween.from = position;
		tween.to = position + new Vector3(0, -200, 0);
		tween.duration = 0.3f;
		tween.enabled = false;
		return tween;
	}
}

// Host stand-in for the gate door's physical shape: the plain physics has only axis-aligned boxes, so instead of
// turning, the door's box blocks while the gate is closed (open rate at or below 0) and lets robots through while open.
public class GateDoor : MonoBehaviour
{
	public BgAnm_Gard gard;

	void FixedUpdate()
	{
		collider.enabled = gard.openRate <= 0;
	}
}

// Host stand-in for a label's press effect (NGUI's button scale): the label grows while pressed.
public class PressPulse : MonoBehaviour
{
	void OnPress(bool pressed)
	{
		transform.localScale = pressed ? new Vector3(1.2f, 1.2f, 1) : Vector3.one;
	}
}
