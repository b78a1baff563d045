/*
 * Save data for the production machine: the machine kind that is set, a grade for each kind, fuel
 * and three material slots. Grade queries read grade for Normal and grade_vin for Vintage, and
 * fall back to a fixed value for any other kind. It is stored through ReservableData's XML save.
 */
using UnityEngine;
using System;

/**
 * マシンデータ
 */
[Serializable]
public class MachineData : ReservableData
{

	public bool isWork;					// マシン稼働中か
	public float remainingFuel;			// 残り燃料
	public float creationInterval;		// 生産時間の残り
	public int grade;					// マシングレード
	public int grade_vin;				// マシングレード
	
	public MachineKinds activeMachine;	// 現在セットされているマシン
	
	public int fuel;					// 残燃料
	public int slot1;					// マテリアルスロット1
	public int slot2;					// マテリアルスロット2
	public int slot3;					// マテリアルスロット3
	public DateTime lastLogin;			// 最終ログイン時間

	public MachineData ()
	{
	}
	
	// マシングレードを更新
	public virtual void upgrade(){
		if(activeMachine == MachineKinds.Normal)
		{
			grade ++;
		}
		else if(activeMachine == MachineKinds.Vintage)
		{
			grade_vin++;
		}
	}
	
	/// <summary>
	/// Resets all run state for the new machine. A slot value of -1 marks an empty slot, which
	/// getMaterials skips. A Vintage machine with grade_vin below 2 starts with slot1 = 1 instead
	/// of 0.
	/// </summary>
	public virtual void chengeMachine(MachineKinds m){
		activeMachine = m;
		//すでに動作しているLineを無しにする
		isWork = false;
		//残りの燃料
		remainingFuel = 0;
		//生産時間の残り
		creationInterval = 0;
		//燃料数
		fuel = 0;
		//原料1(全ての条件の作業に使用)
		slot1 = 0;
		//原料2(特定条件で使用)
		slot2 = -1;
		//原料3(特定条件で使用)
		slot3 = -1;
	
		//ビンテージ最初は1にする。
		if(activeMachine == MachineKinds.Vintage && grade_vin < 2) slot1 = 1;
	}
	
	//スリットに入っている原料一覧
	public virtual Array getMaterials(){
		UnityScript.Lang.Array arr = new UnityScript.Lang.Array();

		if(slot1 != -1)
		{
			arr.Push(slot1);		
		}
		
		if(slot2 != -1)
		{
			arr.Push(slot2);
		}
		
		if(slot3 != -1)
		{
			arr.Push(slot3);
		}

		// Example: slot1 = 0, slot2 = -1 and slot3 = 4 give the two-element array {0, 4} as
		// Recipe.Materials.
		return arr.ToBuiltin(typeof( Recipe.Materials ) );
	}
	
	//アクティブ同期を見て値を返す
	public virtual int activeMachineGrade()
	{
		if(activeMachine == MachineKinds.Normal)
		{
			return grade;
		}
		else if(activeMachine == MachineKinds.Vintage)
		{
			return grade_vin;
		}
			
		return 0;
	}
	
	//残燃料センサー機能有り
	public virtual bool isActiveRobotSenser()
	{
		//グレードがゴルフバックまで上がれば、残り燃料をチェック可能
		if(activeMachine == MachineKinds.Normal)
		{
			return grade > 6;
		}
		else if(activeMachine == MachineKinds.Vintage)
		{
			return grade_vin > 2;
		}
		return false;
	}
	
	//2倍創生機か1倍か
	public virtual int creationRate()
	{
		if(activeMachine == MachineKinds.Normal)
		{
			// Normal doubles its rate from grade 6 and gets the fuel sensor from grade 7. Vintage
			// gets both from grade_vin 3.
			if(grade > 5) return 2;
		}
		else if(activeMachine == MachineKinds.Vintage)
		{
			if(grade_vin > 2) return 2;
		}
			
		return 1;
	}
	
	//最終ログインを現時点
	public virtual void updateLastLogin()
	{
		lastLogin = DateTime.Now;
	}
}
