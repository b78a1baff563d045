/*
 * Ships each collider tagged Robot that enters this trigger. The robot is taken off the factory
 * tally and its value is credited to the user's money and shipped total. It is checked for
 * achievements, destroyed, and shown as a Receipt under the information panel. LateUpdate plays
 * the shipment sound once per frame, however many robots arrived in that frame.
 */
using UnityEngine;
[System.Serializable]
public class Shipping:MonoBehaviour
{
	ApplicationController app;

	bool shipping;
	Transform receiptPrefab;
	
	public AudioClip shipmentSE;
	public GameObject informationPanel;
	public GameObject moneyLabel;
	public GameObject mainSceneController;
	
	public virtual void Start() {
		app = ApplicationController.getInstance();
		receiptPrefab = (Transform)Resources.Load("GUI/Receipt", typeof(Transform));
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		Debug.Log("Robot Shipping");
		if(other.gameObject.tag == "Robot")
		{
			RobotData robotData = (RobotData)other.gameObject.GetComponent("RobotData");
			
			shipRobot(robotData);
			
			Destroy(other.gameObject);
			
			// Built after shipRobot, so the receipt carries money and shipped totals that already
			// include this robot.
			receiptEffect(robotData.getRobotName() + " " +robotData.robotValue + "G", app.user.money, app.user.totalShippedRobotQuantity);
			shipping= true;
		}
	}
	
	void shipRobot(RobotData robotData){
		app.factory.removeRobot(robotData.robotId);
		app.user.increaseMoney(robotData.robotValue);
		app.user.increaseShippedRobotTotal(robotData.robotId);

		if(app.checkShippingQuantityAchievement(robotData.robotId)){
			string notificationString = (string)Localization.getString("shipping_achievement_notification");
			Boo.Lang.Hash map = new Boo.Lang.Hash();
			map.Add("$ROBOTS",robotData.getRobotPluralName());
			// Appending string.Empty turns the quantity into text for the $NUMBER placeholder.
			map.Add("$NUMBER",app.getAchievementShippingQuantity(robotData.robotId)+string.Empty);
			
			string notification =  Format.replace(notificationString, map);
			mainSceneController.SendMessage("achieveNotification", notification);
		}
		// Because of the break, only the first robot id with a nonzero factory count is checked
		// for the unified-pool achievement.
		for(int i=0; i<ApplicationController.ROBOT_VARIETY; i++){
			if(app.factory.robots[i] != 0){
				RobotData poolRobotData = (RobotData)app.recipeBookVintage.robots(i).gameObject.GetComponent("RobotData");
				if(app.checkUnifiedPoolAhievement(poolRobotData.robotId)){
					string  notificationString = (string)Localization.getString("unify_achievement_notification");
					Boo.Lang.Hash map = new Boo.Lang.Hash();
					map.Add("$ROBOTS",poolRobotData.getRobotPluralName());
					
					string notification =  Format.replace(notificationString, map);
					mainSceneController.SendMessage("achieveNotification", notification);
				}
				break;
			}
		}
	}

	
	public virtual void receiptEffect(string label, int money, int quantity) {
		Transform receiptTransform = (Transform)Instantiate(receiptPrefab);
		receiptTransform.parent =  informationPanel.transform;
		// Scale and rotation are reset after parenting, and setReceipt then overwrites this
		// position.
		receiptTransform.localPosition = Vector3.one;
		receiptTransform.localScale = Vector3.one;
		receiptTransform.localRotation = Quaternion.identity;
		Receipt receipt = (Receipt)receiptTransform.GetComponent(typeof(Receipt));
		receipt.setReceipt(moneyLabel.transform.localPosition, label, money, quantity);
		// The delegate is set after setReceipt, and it is used only when the receipt's disappear
		// animation ends.
		receipt.@delegate = mainSceneController;
	}
	
	public virtual void LateUpdate() {
		if(shipping)
		{
			shipping = false;
			NGUITools.PlaySound(shipmentSE);
		}
	}
	
}
