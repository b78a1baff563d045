/*
 * Player save data: money, arrays indexed by robot for owned designs, seen designs, shipped counts
 * and two achievement flag sets, plus tutorial and message flags. The constructor gives 100 money
 * and arrays of ApplicationController.ROBOT_VARIETY length. update pads loaded arrays that are
 * shorter than that. increaseMoney caps money at MAX_MONEY, and decreaseMoney refuses to drop
 * below zero.
 */
using System;
using UnityEngine;

//ゲーム内で使用するユーザーに関する情報
[Serializable]
public class UserData : ReservableData
{

	public int money;				//所持金

	public bool[] possessionsDesign;

	public int[] shippedRobotQuantity;	// 出荷数を記録する

	public bool[] checkDesign;			//デザインを確認したかどうか。

	public int totalShippedRobotQuantity;			// 総出荷数

	public bool[] shippingQuantityAchievement;		// 実績チェック

	public bool[] unifiedPoolAhievement;			// 実績チェック

	public bool checkCompleteMessage;	// 完成場面を見たか

	public bool checkVintageMachineTutorial;	// ビンテージマシンのチュートリアルをみたかどうか

	public bool checkCompleteMessage_2;

	public int tryDragon;

	public UserData()
	{
	    money = 100;
		possessionsDesign = new bool[ApplicationController.ROBOT_VARIETY];
		
		shippedRobotQuantity = new int[ApplicationController.ROBOT_VARIETY];
		
		checkDesign = new bool[ApplicationController.ROBOT_VARIETY];
		
		shippingQuantityAchievement = new bool[ApplicationController.ROBOT_VARIETY];
		
		unifiedPoolAhievement = new bool[ApplicationController.ROBOT_VARIETY];
	}

	/// <summary>
	/// XmlSerializer writes no static field, so the cap is never stored in the file.
	/// </summary>
	[NonSerialized]
	public static int MAX_MONEY = 9999999;		// 最大貯金可能額
	
	//古いユーザーデータをアップデート
	public override void update(){
	
		// Each array shorter than ROBOT_VARIETY is copied into a new full-length array. Old
		// entries are kept and new ones start as false or 0. For example, a saved length of 10
		// against 12 keeps indices 0 to 9 and adds two entries. Longer arrays are left as they
		// are.
		if(  possessionsDesign.Length < ApplicationController.ROBOT_VARIETY )
		{
			bool[] temp = new bool[ApplicationController.ROBOT_VARIETY];
			
			for(int i = 0; i < possessionsDesign.Length; ++ i)
			{
				temp[i] = possessionsDesign[i];
			}
			possessionsDesign = temp;
			
			Debug.Log("UserData.possessionsDesign Update");
		}
		
		if(  checkDesign.Length < ApplicationController.ROBOT_VARIETY )
		{
			bool[] temp = new bool[ApplicationController.ROBOT_VARIETY];
			
			for(int i = 0; i < checkDesign.Length; ++ i)
			{
				temp[i] = checkDesign[i];
			}
			checkDesign = temp;
			
			Debug.Log("UserData.checkDesign Update");
		}
		
		if( shippedRobotQuantity.Length < ApplicationController.ROBOT_VARIETY )
		{
			int[] temp = new int[ApplicationController.ROBOT_VARIETY];
			
			for(int i = 0; i < shippedRobotQuantity.Length; ++ i)
			{
				temp[i] = shippedRobotQuantity[i];
			}
			shippedRobotQuantity = temp;
			
			Debug.Log("UserData.shippedRobotQuantity Update");
		}
		
		if (shippingQuantityAchievement.Length < ApplicationController.ROBOT_VARIETY)
		{
			bool[] temp = new bool[ApplicationController.ROBOT_VARIETY];
			
			for (int i = 0; i < shippingQuantityAchievement.Length; ++i)
			{
				temp[i] = shippingQuantityAchievement[i];
			}
			shippingQuantityAchievement = temp;
			
			Debug.Log("UserData.shippingQuantityAchievement Update");
		}

		if (unifiedPoolAhievement.Length < ApplicationController.ROBOT_VARIETY)
		{
			bool[] temp = new bool[ApplicationController.ROBOT_VARIETY];
			
			for (int i = 0; i < unifiedPoolAhievement.Length ; ++i)
			{
				temp[i] = unifiedPoolAhievement[i];
			}
			unifiedPoolAhievement = temp;
			
			Debug.Log("UserData.unifiedPoolAhievement Update");
		}	
	}
	
	//所持金増やす
	public virtual void increaseMoney(int _money)
	{
		money += _money;
		
		// Example: money 9,999,990 plus 20 becomes 9,999,999.
		if(money > MAX_MONEY) money = MAX_MONEY;
	}
	//所持金へらす
	public virtual bool decreaseMoney(int _money)
	{
		// Nothing is subtracted unless the check passes. A refused purchase leaves money unchanged
		// and returns false.
		if(! checkDecreaseMoney(_money) ) return false;
		
		money -= _money;
		
		return true;
	}
	//作れるかどうか
	public virtual bool checkDecreaseMoney(int _money)
	{
		// Spending exactly all money is allowed: money 50 with cost 50 returns true and leaves 0.
		if(money - _money < 0) return false;
		else return true;
	}
	
	//デザインパーツ解放
	public virtual void updateDesign(int index)
	{
		possessionsDesign[index] = true;
	}
	
	//生産デザインリストがNewを表示するかどうか
	public virtual void checkNewDesign(int index)
	{
		checkDesign[index] = true;
	}
	//生産デザインリストがNewを表示するかどうか
	public virtual bool isCheckedDesign(int index)
	{
		return checkDesign[index];
	}
	
	//デザインパーツ所持しているかどうか
	public virtual bool isHavingDesign(int index)
	{
		// An index past the end returns false instead of reading the array.
		if(index > possessionsDesign.Length - 1) return false;
		
		return possessionsDesign[index] ? true : false;
	}
	
	public virtual int completedVersion()
	{
		int r = 0;
		
		// Reads indices up to ROBOT_VARIETY - 1, so possessionsDesign must already have that
		// length, as the constructor or update gives.
		for(int i = 0; i < ApplicationController.ROBOT_VARIETY;++i){
			if( possessionsDesign[i] )
			{
				r ++;
			}
		}
		
		// Owning every design gives 2. Owning at least ROBOT_VARIETY_1 designs gives 1. Anything
		// fewer gives 0.
		if(r >= ApplicationController.ROBOT_VARIETY)
		{
			return 2;
		}
		else if(r >= ApplicationController.ROBOT_VARIETY_1)
		{
			return 1;
		}
		
		return 0;
	}

	/// <summary>
	/// 出荷数に応じての記録をする
	/// </summary>
	public virtual void increaseShippedRobotTotal(int robotId)
	{
		// The per-robot count and the total rise together, so the total stays in step with the
		// per-robot counts.
		shippedRobotQuantity[robotId]++;
		totalShippedRobotQuantity ++;
	}

	/// <summary>
	/// 記録を実績として使えるようにする
	/// </summary>
	public virtual void achieveShippingQuantityAchievement(int robotId)
	{
		// The flag is only set here; no method in this class clears it.
		shippingQuantityAchievement[robotId] = true;
		Debug.Log("Achieve ShippingQuantityAchievement");
	}

	/// <summary>
	/// Uni型の実績を使えるようにする
	/// </summary>
	public virtual void achieveUnifiedPoolAhievement(int robotId)
	{
		unifiedPoolAhievement[robotId] = true;
		Debug.Log("Achieve UnifiedPoolAhievement");
	}

	//ビンテージマシンのチュートリアルをみたことにする
	public virtual void completeVintageMachineTutorial()
	{
		checkVintageMachineTutorial = true;
	}
}
