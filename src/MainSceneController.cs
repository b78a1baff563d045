/*
 * Runs the main scene. It builds the active machine from a resource and respawns the robots
 * counted in the factory. Each frame it turns taps into actions by raycast: opening the menu,
 * opening the setting panel, dragging a robot or dragging a gate handle. While the gate is open
 * (isShipping), device tilt pushes every robot. The setting panel holds a pending fuel and three
 * material slots in the temp fields; each change recomputes the cost and enables OK only when it
 * is affordable, and OK charges the money and activates the machine. User, machine and factory
 * data are saved on pause, on destroy and after activation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class MainSceneController : AbstractSceneController
{
    #region private variables

    /// <summary>
    /// The robot held by the current drag. It is set when a tap hits a "Robot" object and cleared
    /// by resetDraggingItem, which also sends the robot "removeHandler".
    /// </summary>
    private Transform draggingItem = null;
    /// <summary>
    /// World position the dragged robot eases toward. Each frame it moves by the change in the
    /// ray's hit point and is pinned to y = 0.5.
    /// </summary>
    private Vector3 draggingPosition;
    /// <summary>
    /// Last hit point on the "Raycast Target" layer. A z of 99999 marks that there is no previous
    /// point yet, so the first drag frame adds a zero delta.
    /// </summary>
    private Vector3 prevRayPosition;
    /// <summary>
    /// True while a gate handle is dragged. On tap release the gate's openRate decides whether
    /// shipping mode is entered or left.
    /// </summary>
    private bool dragGard = false;
    /// <summary>
    /// Material slot (0, 1 or 2) that onMaterialButtonClick and removeMaterial write to. Any other
    /// value makes both methods leave every slot unchanged.
    /// </summary>
    private int targetSlot = 0;
    /// <summary>
    /// Drawn size of the fuel bar: width 330 at a fuel rate of 1, height 24. updateFuelLabel moves
    /// it toward its target.
    /// </summary>
    private Vector3 barScale = new Vector3(330, 24, 1);

    [HideInInspector]
    public bool isShipping = false;
    [HideInInspector]
    public int tempSelectedFuel;
    [HideInInspector]
    public int tempSelectedSlot1;
    [HideInInspector]
    public int tempSelectedSlot2;
    [HideInInspector]
    public int tempSelectedSlot3;

    #endregion
    #region public variables

    public AudioClip gardOpenSE;
    public AudioClip popupSE;
    public AudioClip tapSE;

    /// <summary>
    /// A robot whose squared speed has reached this value gets no more push from rollRobots.
    /// </summary>
    public float robotMaxVelocity = 25;
    /// <summary>
    /// Force per second along each axis at full tilt in rollRobots. A value of zero or less also
    /// keeps the navigator on its idle animation.
    /// </summary>
    public int robotAcceleration = 2500;

    public Transform nejiko;
    public Animation nabiAnm;
    public BgAnm_Gard bgGard_Anime;

    public MainCamerawork mainCamera;
    public Machine machine;
    public Transform machinePosition;

    public Transform gardOpenHandle;
    public Transform gardCloseHandle;

    public GameObject informationPanel;
    public GameObject settingPanel;
    public GameObject fuelPanel;
    public GameObject materialPanel;
    public GameObject notificationPanel;
    public GameObject topLeft;

    public GameObject selectedFuelButton;
    public GameObject selectedSlot1Button;
    public GameObject selectedSlot2Button;
    public GameObject selectedSlot3Button;

    public GameObject[] fuelButtons;
    public GameObject[] materialButtons;

    public GameObject removeButton;
    public GameObject fuelPanelCancelButton;
    public GameObject materialPanelCancelButton;

    public UILabel moneyLabel;
    public UILabel totalCostLabel;

    public GameObject okButton;
    public GameObject cancelButton;
    public GameObject shippingButton;
    public GameObject menuButton;

    public UITiledSprite fuelBar;

    public TweenPosition menuButtonAnim;
    public TweenPosition shippingButtonAnim;


    // GUI
    public UILabel settingPanelTitleLabel;
    public UILabel fuelLabel;
    public UILabel costLabel;
    public UILabel robotSenserNotificationLabel;

    public GameObject totalShippingButton;
    public UILabel totalShippingLabel;

    #endregion

    #region MonoBehaviour & AbstractSceneController Methods

    // Use this for initialization
    public override void Start () 
    {
        base.Start();

        Debug.Log("Main Scene Start");

        // loadMachine must run before GUISetup and reStoreRobot, because both check machine. The
        // panels are hidden only after GUISetup has written their labels.
        loadMachine();
        GUISetup();
        settingPanel.SetActiveRecursively(false);
        fuelPanel.SetActiveRecursively(false);
        materialPanel.SetActiveRecursively(false);
        notificationPanel.SetActiveRecursively(false);

        // The gate starts closed, so only the open handle can be hit.
        if(gardCloseHandle) gardCloseHandle.collider.enabled = false;

        if(machine) reStoreRobot();
    }

    public virtual void OnApplicationPause(bool paused)
    {
        // Without the app object there is nothing to save.
        if(!app) return;

        if(paused){
            // The same data is written when the application is paused, on destroy and after
            // setMachine, so progress survives the app being killed in the background.
            app.machine.updateLastLogin();
            app.user.save();
            app.machine.save();
            app.factory.save();
        }
    }

    public virtual void OnDestroy()
    {
        app.machine.updateLastLogin();
        app.user.save();
        app.machine.save();
        app.factory.save();
    }

    /* すでに配置されている機体の状態を復元する */
    public virtual void loadMachine()
    {
        // Without a placeholder, machine keeps whatever value it already had, and Start skips
        // reStoreRobot if that value is null.
        if(!machinePosition) return;

		string resourcePath = app.getActiveMachineResourcePath();

        // The new machine takes the placeholder's position and rotation. The placeholder is then
        // destroyed, so a second call returns at the check above.
        Transform machineInstance = Instantiate(Resources.Load(resourcePath, typeof(Transform)), machinePosition.position, machinePosition.rotation) as Transform;
        machineInstance.name = "Machine";
        machine = (Machine)machineInstance.gameObject.GetComponent(typeof(Machine));
        Destroy(machinePosition.gameObject);
    }

    public virtual void reStoreRobot()
    {
        // app.factory.robots holds one count per robot kind. For each positive count, that many
        // copies of recipeBookVintage.robots(i) are placed at random positions and rotations from
        // the machine. Example: counts {0, 3} spawn three robots of kind 1 and none of kind 0.
        for(int i=0; i<app.factory.robots.Length; i++){
            if(app.factory.robots[i] <= 0) continue;
            Transform newRobot = app.recipeBookVintage.robots(i);
            for(int j=0; j<app.factory.robots[i]; j++) Instantiate(newRobot, machine.getRandomPosition(), machine.getRandomRotation());

            // すでにロボットを持っていた時に実績を解除する
            if(app.checkUnifiedPoolAhievement(i)){
                RobotData rd = (RobotData)newRobot.GetComponent("RobotData");
                // The localized template has $ROBOTS replaced with the kind's plural name before
                // it is shown as a notification.
                string s = (string)Localization.getString("unify_achievement_notification");
                Boo.Lang.Hash replaceList = new Boo.Lang.Hash();
                replaceList.Add("$ROBOTS", rd.getRobotPluralName());
                string message = Format.replace(s, replaceList);
                achieveNotification(message);
            }
        }
    }

    public override void onBackButtonPushed()
    {
        // The back button does nothing during the tutorial. Otherwise the exit dialog is attached
        // to the first UIPanel found under this object.
        if(app.isTutorial) return;
        else ConfirmExitDialog.show((UIPanel)GetComponentInChildren(typeof(UIPanel)), gameObject);
    }

	public virtual void exitDialogExit()
	{
		Debug.Log("Application Exit");
		Application.Quit();
	}

    // Update is called once per frame
    public virtual void Update () 
    {
        // Nothing in the scene reacts until a machine exists.
        if(!machine) return;

        #region handle raycast touch

        Ray ray = new Ray();
        RaycastHit hit = new RaycastHit();
        int mask = 0;

        // Taps are ignored while the setting panel or any Dialog is open.
        if (Input.GetButtonDown("Tap") && !settingPanel.active && !Dialog.isActive()) 
        {
            // The mask is inverted in the Raycast call, so this ray hits every layer except
            // "Ignore Raycast".
            mask = 1 << LayerMask.NameToLayer("Ignore Raycast");
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit, Mathf.Infinity, ~mask))
            {
                Debug.DrawLine(ray.origin, hit.point);

                // The checks are separate ifs, so one hit runs every branch whose tag or name
                // matches.
                if(hit.transform.tag == "Assistant" && !isShipping) {
                    Debug.Log ("Touch Assictance");
                    NGUITools.PlaySound(tapSE, 1f);
                    this.chengeScene("Menu");
                }

                if(hit.transform.tag == "Machine" && !isShipping) {
                    Debug.Log ("Touch Machine");

                    showSettingPanel();
                }

                if(hit.transform.tag == "Robot") {
                    Debug.Log("Touch Robot");
                    draggingItem = (hit.transform);
                    // This controller is given to the robot as its handler. resetDraggingItem
                    // undoes this with "removeHandler".
                    draggingItem.SendMessage("setHandler", this.gameObject);
                    draggingPosition = hit.transform.position;
                    prevRayPosition.z = 99999;
                }

                // The open handle only counts while the gate is closed, and the close handle only
                // while it is open.
                if(!isShipping && hit.transform.name == "GardOpenHandle") dragGard = true;
                else if(isShipping && hit.transform.name == "GardCloseHandle") dragGard = true;
            }
        }

        #endregion

        #region handle robot dragging
        if(draggingItem)
        {
            // Drag rays hit only the "Raycast Target" layer, so the robot follows the touch across
            // that surface instead of across other objects.
            mask = 1 << LayerMask.NameToLayer("Raycast Target");
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            
            if(Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
            {
                Debug.DrawLine(ray.origin, hit.point);
                if(prevRayPosition.z == 99999) prevRayPosition = hit.point;
                // Example: a previous hit of (1,0,2) and a new hit of (1.5,0,2) move the target
                // 0.5 along x. The robot then moves a 20*deltaTime fraction of the way there, and
                // its velocity is zeroed so physics does not pull it away during the drag.
                draggingPosition += hit.point - prevRayPosition;
                draggingPosition.y = 0.5f;
                draggingItem.position = Vector3.Lerp(draggingItem.position, draggingPosition, 20 * Time.deltaTime);
                draggingItem.rigidbody.velocity = Vector3.zero;
                prevRayPosition = hit.point;
            }else{
                // If the ray misses the target layer, the drag ends.
                resetDraggingItem();
            }
        }
        #endregion
        
        #region handle panel switching
        if(dragGard)
        {
            mask = 1 << LayerMask.NameToLayer("Raycast Target");
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if(Physics.Raycast(ray, out hit, Mathf.Infinity, mask)){
                // The hit's x is mapped to openRate and clamped to the range -1 to 0.9. Example: x
                // = -1.35 gives 0.5, which opens the gate on release; x = 2.7 gives -1, fully
                // closed.
                bgGard_Anime.openRate = -(hit.point.x/2.7f);
                if(bgGard_Anime.openRate < -1) bgGard_Anime.openRate = -1;
                if(bgGard_Anime.openRate > 0.9f) bgGard_Anime.openRate = 0.9f;
            }
        }else if(isShipping){
            // When no gate drag is in progress, shipping mode holds the gate fully open and rolls
            // the robots every frame; otherwise the gate is held closed and the navigator idles.
            rollRobots();
			mainCamera.isShipping = true;
			bgGard_Anime.openRate = 0.9f;
        }else{
            mainCamera.isShipping = false;
            bgGard_Anime.openRate = -1;
            nabiAnm.CrossFade("idle", 0.5f);
        }
        #endregion

        #region reset(finish) drag events
        if(Input.GetButtonUp("Tap"))
        {
            resetDraggingItem();
            if(dragGard)
            {
                dragGard = false;
                // A release with openRate above 0 opens the gate. A gate dragged to exactly 0
                // closes.
                if(bgGard_Anime.openRate > 0) enterShippingMode();
                else if(bgGard_Anime.openRate <= 0) exitShippingMode();

                NGUITools.PlaySound(gardOpenSE, 1f);
            }
        }
        #endregion

        // Called every frame with easing, so the fuel bar moves smoothly toward the current fuel
        // rate.
        updateFuelLabel(true);
    }
    #endregion

    #region abstract Methods

    public virtual void enterShippingMode()
    {
        this.isShipping = true;
        menuButtonAnim.Play(true);
        ButtonUtil.setLabel(shippingButton, (string)Localization.getString("gate_close"));
        // Only the close handle can be hit while the gate is open; exitShippingMode swaps this
        // back.
        if(gardOpenHandle)  gardOpenHandle.collider.enabled = false;
        if(gardCloseHandle) gardCloseHandle.collider.enabled = true;
    }

    public virtual void exitShippingMode()
    {
        this.isShipping = false;
        menuButtonAnim.Play(false);
        ButtonUtil.setLabel(shippingButton, (string)Localization.getString("gate_open"));
        if(gardOpenHandle)  gardOpenHandle.collider.enabled = true;
        if(gardCloseHandle) gardCloseHandle.collider.enabled = false;
    }

    /* 出荷モードのとき robot の姿勢と距離を調整する */
    public virtual void rollRobots()
    {
        GameObject[] robots = null;
        Vector3 direction = Vector3.zero;

        // With no robots in the factory, shipping mode is left, but the rest of this method still
        // runs for this frame.
        if(app.factory.robotCount() <= 0) exitShippingMode();

        robots = GameObject.FindGameObjectsWithTag("Robot");

        // Tilt is mapped per platform. Android uses the other acceleration axis for each direction
        // compared with iPhone. Other platforms read the negated Horizontal and Vertical input
        // axes.
        if(Application.platform == RuntimePlatform.IPhonePlayer){
            direction.x = -Input.acceleration.x;
            direction.z = -Input.acceleration.y;
        }else if(Application.platform == RuntimePlatform.Android){
            direction.x = Input.acceleration.y;
            direction.z = -Input.acceleration.x;
        }else{
            direction.x = -Input.GetAxis("Horizontal");
            direction.z = -Input.GetAxis("Vertical");
        }

        foreach(GameObject r in robots){
            if(r.rigidbody.velocity.sqrMagnitude >= robotMaxVelocity) continue;
            // The force is scaled by deltaTime and has a y of 0, so robots are pushed only across
            // the floor.
            r.rigidbody.AddForce(new Vector3(direction.x * robotAcceleration * Time.deltaTime, 0, direction.z * robotAcceleration * Time.deltaTime));
        }

        // Example: x = 0.1 and z = 0.05 sum to 0.15, so the navigator idles; x = 0.3 and z = 0
        // switch it to "sitsDown".
        if(Mathf.Abs(direction.x + direction.z) <= 0.2f || robotAcceleration <= 0) nabiAnm.CrossFade("idle", 0.5f);
        else nabiAnm.CrossFade("sitsDown", 0.25f);
    }

    public virtual void robotCollide(Collision other)
    {
        // A dragged robot that touches anything other than another robot is dropped.
        if(other.gameObject.tag != "Robot") resetDraggingItem();
    }

    public virtual void resetDraggingItem()
    {
        if(draggingItem){
            draggingItem.SendMessage("removeHandler");
            draggingItem = null;
        }
    }

    // setting panel の値を machine に反映させる
	public virtual void setMachine()
	{
        int cost = calcTotalCost(tempSelectedFuel, tempSelectedSlot1, tempSelectedSlot2, tempSelectedSlot3);
        // If decreaseMoney refuses the cost, the machine, the saved data and the money label all
        // stay unchanged.
        if(!app.user.decreaseMoney(cost)) return;
        machine.activate(tempSelectedFuel, tempSelectedSlot1, tempSelectedSlot2, tempSelectedSlot3);
        app.user.save();
        app.machine.save();
        app.factory.save();
        updateMoneyLabel(false);
	}

    // 新実績開放の通知
    public virtual void achieveNotification(string message)
    {
        // The notification is parented to the topLeft anchor, with its local position, scale and
        // rotation reset so that the parent's transform does not distort it.
        GameObject notification = (GameObject)GameObject.Instantiate(Resources.Load("GUI/AchievementNotification", typeof(GameObject)));
        notification.transform.parent = topLeft.transform;
        notification.transform.localPosition = new Vector3(0, 0, -300);
        notification.transform.localScale = Vector3.one;
        notification.transform.localRotation = Quaternion.identity;
        notification.SendMessage("setNotification", message);
    }
	#endregion

	#region settingPanel Methods

    // GUIの言語設定
    public virtual void GUISetup()
    {
        updateMoneyLabel(false);
        // Without a machine, the fuel bar is drawn empty.
        if(machine) updateFuelLabel(false);
        else updateFuelLabel(0, false);
        updateTotalShippingLabel(false);

        // Button i is labelled from app.fuels[i] or app.materials[i], so button order must match
        // those arrays and neither array of buttons may be longer.
        for(int i=0; i<fuelButtons.Length; i++){
            ButtonUtil.setLabel(fuelButtons[i], (string)app.fuels[i].getDisplayName());
        }

        for(int i=0; i<materialButtons.Length; i++){
            ButtonUtil.setLabel(materialButtons[i], (string)app.materials[i].getDisplayName());
        }

        ButtonUtil.setLabel(okButton, (string)Localization.getString("ok"));
        ButtonUtil.setLabel(cancelButton, (string)Localization.getString("cancel"));
        ButtonUtil.setLabel(shippingButton, (string)Localization.getString("gate_open"));
        ButtonUtil.setLabel(menuButton, (string)Localization.getString("title_menu"));
        ButtonUtil.setLabel(fuelPanelCancelButton, (string)Localization.getString("cancel"));
        ButtonUtil.setLabel(materialPanelCancelButton, (string)Localization.getString("cancel"));
        ButtonUtil.setLabel(removeButton, (string)Localization.getString("remove"));

        settingPanelTitleLabel.text = (string)Localization.getString("setting_panel_title");
        fuelLabel.text = (string)Localization.getString("fuel");
        costLabel.text = (string)Localization.getString("cost");
        robotSenserNotificationLabel.text = (string)Localization.getString("robot_senser_notification");

        // For a Normal machine, grade 0 locks material 2, fuel 2, materials 3 to 5 and slot 3.
        // Each grade unlocks more: 1 frees material 2; 2 frees fuel 2 and material 3; 3 frees slot
        // 3; 4 frees material 4; 5 frees material 5. Locking slot 3 also clears app.machine.slot3
        // to -1.
        if(app.machine.activeMachine == MachineKinds.Normal){
            if(app.machine.grade < 1) ButtonUtil.@lock(materialButtons[2]);
            if(app.machine.grade < 2){
                ButtonUtil.@lock(fuelButtons[2]);
                ButtonUtil.@lock(materialButtons[3]);
            }
            if(app.machine.grade < 3){
                ButtonUtil.@lock(selectedSlot3Button);
                app.machine.slot3 = -1;
            }
            if(app.machine.grade < 4) ButtonUtil.@lock(materialButtons[4]);
            if(app.machine.grade < 5) ButtonUtil.@lock(materialButtons[5]);
        }else if(app.machine.activeMachine == MachineKinds.Vintage){
            if(app.machine.grade_vin < 1){
                ButtonUtil.@lock(selectedSlot3Button);
                app.machine.slot3 = -1;
            }
            if(app.machine.grade_vin < 2) ButtonUtil.@lock(materialButtons[0]);
        }
    }

    // コストの合計値を返す
    public virtual int calcTotalCost(int fuel, int slot1, int slot2, int slot3)
    {
        int cost = 0;
        // Empty selections (-1) add nothing. Example: a fuel costing 30 plus one material costing
        // 5, with the other slots empty, totals 35.
        if(fuel != -1) cost += app.fuels[fuel].cost;
        if(slot1 != -1) cost += app.materials[slot1].cost;
        if(slot2 != -1) cost += app.materials[slot2].cost;
        if(slot3 != -1) cost += app.materials[slot3].cost;
        return cost;
    }

    public virtual void setCost()
    {
        int cost = calcTotalCost(tempSelectedFuel, tempSelectedSlot1, tempSelectedSlot2, tempSelectedSlot3);
        updateCostLabel(cost);
        // OK is disabled and its label greyed when checkDecreaseMoney rejects the cost. setMachine
        // still charges through decreaseMoney on its own.
        if(!app.user.checkDecreaseMoney(cost)){
            ButtonUtil.disable(okButton, ButtonUtil.DisableColor, true);
            ButtonUtil.setLabelWithColor(okButton, (string)Localization.getString("ok"), new Color(0.5f, 0.5f, 0.5f, 1));
        }else{
            ButtonUtil.enable(okButton, Color.white, true);
            ButtonUtil.setLabelWithColor(okButton, (string)Localization.getString("ok"), Color.white);
        }
    }

    public virtual void updateCostLabel(int cost)
    {
        totalCostLabel.text = cost + string.Empty;
    }
    #endregion

    #region GUI Labels
    public virtual void updateTotalShippingLabel(bool animation)
    {
        // The non-coroutine overloads only start the coroutine below with a quantity and an
        // animation flag.
        StartCoroutine(updateTotalShippingLabel(app.user.totalShippedRobotQuantity, animation));
    }

    public virtual void updateTotalShippingLabel(int quantity)
    {
        StartCoroutine(updateTotalShippingLabel(quantity, false));
    }

    public virtual void updateTotalShippingLabelWithAnim(int quantity)
    {
        StartCoroutine(updateTotalShippingLabel(quantity, true));
    }

    public virtual IEnumerator updateTotalShippingLabel(int quantity, bool animation)
    {
        // The shown count is capped at 9999999.
        totalShippingLabel.text = Mathf.Min(quantity, 9999999) + string.Empty;
        if(animation){
            // Sending OnPress true and then false 0.2 seconds later plays the label's press effect
            // once as feedback.
            totalShippingLabel.gameObject.SendMessage("OnPress", true);
            yield return new WaitForSeconds(0.2f);
            totalShippingLabel.gameObject.SendMessage("OnPress", false);
        }
    }

    public virtual void updateMoneyLabel(bool animation)
    {
        StartCoroutine(updateMoneyLabel(app.user.money, animation));
    }

    public virtual void updateMoneyLabelWithAnim(int money)
    {
        StartCoroutine(updateMoneyLabel(money, true));
    }

    public virtual IEnumerator updateMoneyLabel(int money, bool animation)
    {
        moneyLabel.text = money + string.Empty;
        if(animation){
            moneyLabel.gameObject.SendMessage("OnPress", true);
            yield return new WaitForSeconds(0.2f);
            moneyLabel.gameObject.SendMessage("OnPress", false);
        }
    }

    public virtual void updateFuelLabel(bool animation)
    {
        // A fuel index of -1 means no fuel is loaded, so the bar is set to empty at once.
        if(app.machine.fuel == -1){ updateFuelLabel(0, false); return; }
        // The rate is the remaining fuel divided by the endurance of the loaded fuel; the overload
        // below turns it into a bar width.
        float fuelRate = app.machine.remainingFuel/app.fuels[app.machine.fuel].endurance;
        updateFuelLabel(fuelRate, animation);
    }

    public virtual void updateFuelLabel(float f, bool animation)
    {
        // Example: f = 0.5 gives a width of 165. With animation, barScale covers a deltaTime
        // fraction of the gap each frame, so it moves toward the target gradually.
        Vector3 scale = new Vector3(f*330, 24, 1);
        if(animation) barScale = Vector3.Lerp(barScale, scale, Time.deltaTime);
        else barScale = scale;
        // The transform is written only when the whole-number part of the width changes, so
        // sub-unit easing steps leave it untouched.
        if(Mathf.Floor(barScale.x) != Mathf.Floor(fuelBar.transform.localScale.x))
            fuelBar.transform.localScale = barScale;
    }

    #endregion
    #region setButtonMethods

    public virtual void setFuelButton(GameObject selectedFuelButton, int index)
    {
        string text = null;
        string icon = null;
        // Index -1 shows the plain "button" sprite with an empty label; setMaterialButton follows
        // the same rule.
        if(index != -1){
            icon = app.fuels[index].iconName;
            text = (string)app.fuels[index].getDisplayName();
        }else{
            icon = "button";
            text = string.Empty;
        }

        ButtonUtil.setLabel(selectedFuelButton, text);
        // The icon goes on the first UISlicedSprite found under the button.
        UISlicedSprite sprite = (UISlicedSprite)selectedFuelButton.GetComponentInChildren(typeof(UISlicedSprite));
        sprite.spriteName = icon;
    }

    public virtual void setMaterialButton(GameObject selectedSlotButton, int index)
    {
        string text = null;
        string icon = null;
        if(index != -1){
            icon = app.materials[index].iconName;
            text = (string)app.materials[index].getDisplayName();
        }else{
            icon = "button";
            text = string.Empty;
        }

        ButtonUtil.setLabel(selectedSlotButton, text);
        UISlicedSprite sprite = (UISlicedSprite)selectedSlotButton.GetComponentInChildren(typeof(UISlicedSprite));
        sprite.spriteName = icon;
    }

    #endregion
    #region button callback Methods

    public virtual void onOKButtonClick()
    {
        // OK applies the pending choices only if they are affordable, but the buttons are animated
        // back either way.
        setMachine();
        menuButtonAnim.Play(false);
        shippingButtonAnim.Play(false);
        Debug.Log("Close SettingPanel");
    }

    public virtual void onCancelButtonClick()
    {
        Debug.Log("Close SettingPanel");
        menuButtonAnim.Play(false);
        shippingButtonAnim.Play(false);
    }

    public virtual void onMenuButtonClick()
    {
        this.chengeScene("Menu");
    }

    public virtual void onSellsButtonClick()
    {
        // The same button opens and closes the gate by switching the mode.
        if(isShipping) exitShippingMode();
        else enterShippingMode();
    }

    public virtual void onFuelButtonClick(GameObject sender)
    {
        // Each button's GameObject name must be its integer index; int.Parse throws on any name
        // that is not an integer.
        int index = int.Parse(sender.name);
        setFuelButton(selectedFuelButton, index);
        tempSelectedFuel = index;
        setCost();
    }

    public virtual void onMaterialButtonClick(GameObject sender)
    {
        int index = int.Parse(sender.name);

        // targetSlot picks which pending slot and which slot button are changed; other values
        // change neither.
        switch(targetSlot)
        {
            case 0:
                tempSelectedSlot1 = index;
                setMaterialButton(selectedSlot1Button, index);
                break;
            case 1:
                tempSelectedSlot2 = index;
                setMaterialButton(selectedSlot2Button, index);
                break;
            case 2:
                tempSelectedSlot3 = index;
                setMaterialButton(selectedSlot3Button, index);
                break;
        }

        // The robot sensor check runs after the slot is written, so it sees the new choice.
        if(app.machine.isActiveRobotSenser()) checkRobotSenser();

        // fuel や material の変更があるたびに cost を計算する
        setCost();
    }

    /// <summary>
    /// Clearing the targeted slot to -1 drops that material's cost on the following setCost.
    /// </summary>
    public virtual void removeMaterial()
    {
        switch(targetSlot)
        {
            case 0:
                tempSelectedSlot1 = -1;
                setMaterialButton(selectedSlot1Button, -1);
                break;
            case 1:
                tempSelectedSlot2 = -1;
                setMaterialButton(selectedSlot2Button, -1);
                break;
            case 2:
                tempSelectedSlot3 = -1;
                setMaterialButton(selectedSlot3Button, -1);
                break;
        }

        if(app.machine.isActiveRobotSenser()) checkRobotSenser();
        setCost();
    }
    #endregion
}
