using UnityEngine;

// The setting panel half of MainSceneController: opening and closing the setting, fuel and
// material panels, and the robot sensor notice.
public partial class MainSceneController
{
    #region settingPanel open/close Methods

    // 機体をタップした時: machine の現在の設定で setting panel を開く
    public virtual void showSettingPanel()
    {
        // Picks stay temporary until OK, so the panel starts from what the machine holds now.
        tempSelectedFuel = app.machine.fuel;
        tempSelectedSlot1 = app.machine.slot1;
        tempSelectedSlot2 = app.machine.slot2;
        tempSelectedSlot3 = app.machine.slot3;
        settingPanel.SetActiveRecursively(true);
        setFuelButton(selectedFuelButton, tempSelectedFuel);
        setMaterialButton(selectedSlot1Button, tempSelectedSlot1);
        setMaterialButton(selectedSlot2Button, tempSelectedSlot2);
        setMaterialButton(selectedSlot3Button, tempSelectedSlot3);
        notificationPanel.SetActiveRecursively(false);
        if(app.machine.isActiveRobotSenser()) checkRobotSenser();
        setCost();
        // With no fuel there is nothing to start, so OK takes no click until a fuel is picked.
        if(tempSelectedFuel == -1) okButton.collider.enabled = false;

        // The menu and shipping buttons move away while the panel is open; OK and Cancel bring
        // them back.
        menuButtonAnim.Play(true);
        shippingButtonAnim.Play(true);
        NGUITools.PlaySound(popupSE, 1f);
    }

    // OK と Cancel の後に setting panel を閉じる
    public virtual void closeSettingPanel()
    {
        settingPanel.SetActiveRecursively(false);
        notificationPanel.SetActiveRecursively(false);
    }

    // 燃料ボタン: fuel panel を開く
    public virtual void onSelectedFuelButtonClick()
    {
        fuelPanel.SetActiveRecursively(true);
        NGUITools.PlaySound(popupSE, 1f);
    }

    // 燃料の選択・Cancel の後に fuel panel を閉じる
    public virtual void closeFuelPanel()
    {
        fuelPanel.SetActiveRecursively(false);
    }

    // スロットボタン: そのスロットの material panel を開く
    public virtual void onSelectedSlotButtonClick(GameObject sender)
    {
        // The pressed slot button decides the slot that a pick or removal changes: 0, 1 or 2.
        if(sender == selectedSlot1Button) targetSlot = 0;
        else if(sender == selectedSlot2Button) targetSlot = 1;
        else targetSlot = 2;
        materialPanel.SetActiveRecursively(true);
        NGUITools.PlaySound(popupSE, 1f);
    }

    // 原料の選択・取り外し・Cancel の後に material panel を閉じる
    public virtual void closeMaterialPanel()
    {
        materialPanel.SetActiveRecursively(false);
    }

    // 未所持のロボットが作れる組み合わせなら通知を出す
    public virtual void checkRobotSenser()
    {
        notificationPanel.SetActiveRecursively(machine.calcRobotSenser(tempSelectedSlot1, tempSelectedSlot2, tempSelectedSlot3));
    }

    #endregion
}
