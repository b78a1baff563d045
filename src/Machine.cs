/*
 * Runs a robot-making machine whose fuel, material slots and timers live in the shared
 * ApplicationController state. While working, Update counts down the creation interval and
 * remaining fuel each frame and starts a spawn coroutine whenever the interval expires. Start and
 * OnApplicationPause add robots for the time the game was not running. createRobotBackgroundOnData
 * works that time out from lastLogin and registers the robots in the factory and user designs, and
 * createRobotBackground then places them in the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Machine : MonoBehaviour
{
		private ApplicationController app;
		private Animation machineAnimation;
		private float creationRate;
		public RecipeBook recipeBook;
		public Transform spawnPosition;
		private bool spawning;
		public Machine ()
		{
		}
		public virtual void Start ()
		{
				app = ApplicationController.getInstance ();
				// init must run before the initRecipeSet calls here and in activate.
				recipeBook.init ();
				machineAnimation = (Animation)GetComponentInChildren (typeof(Animation));
				machineAnimation.CrossFade ("make");
				creationRate = app.machine.creationRate ();
				// A fuel index of -1 means no fuel is loaded; only a working machine with fuel
				// catches up on time away, otherwise it is stopped.
				if (app.machine.isWork && app.machine.fuel != -1) {
						recipeBook.initRecipeSet ((Recipe.Materials[])app.machine.getMaterials ());
						createRobotBackground ();
				} else {
						inActivate ();
				}
				Debug.Log ("Machine Start");
		}
		public virtual void Update ()
		{
				if (app.machine.isWork) {
						if (app.machine.remainingFuel <= 0) {
								// Stopping waits until any spawn coroutine has finished, so its
								// output animation plays out before idle.
								if (!spawning) {
										inActivate ();
								}
						} else {
								float deltaTime = Time.deltaTime;
								app.machine.creationInterval -= deltaTime;
								app.machine.remainingFuel -= deltaTime;
								if (app.machine.creationInterval <= 0) {
										// The interval resets even when the factory is full, so
										// that slot passes without a robot; speed 30 with
										// creationRate 2 gives 15 seconds.
										app.machine.creationInterval = app.fuels [app.machine.fuel].speed / creationRate;
										if (app.factory.robotCount () < ApplicationController.ROBOT_MAX_FACTORY) {
												StartCoroutine (spawnRobot (createRobotOne ()));
										}
								}
						}
				}
		}
		public virtual void activate (int fuel, int material1, int material2, int material3)
		{
				app.machine.fuel = fuel;
				app.machine.slot1 = material1;
				app.machine.slot2 = material2;
				app.machine.slot3 = material3;
				// Endurance becomes the fuel's running time, which Update counts down in seconds.
				app.machine.remainingFuel = app.fuels [fuel].endurance;
				app.machine.creationInterval = app.fuels [fuel].speed / creationRate;
				app.machine.isWork = true;
				app.machine.updateLastLogin ();
				recipeBook.initRecipeSet ((Recipe.Materials[])app.machine.getMaterials ());
				machineAnimation.CrossFade ("make");
		}
		public virtual void inActivate ()
		{
				app.machine.remainingFuel = 0;
				app.machine.isWork = false;
				machineAnimation.CrossFade ("idle");
		}

		public virtual IEnumerator spawnRobot (Transform robot){
				
				machineAnimation.CrossFade ("output");
				spawning = true;
				yield return new WaitForSeconds (0.7f);
				
				Transform m = (Transform)Instantiate (robot, spawnPosition.position, spawnPosition.rotation);
				m.gameObject.rigidbody.AddForce (new Vector3 (-400, -400, 0));
				// RobotData is read from the prefab passed in, not the spawned copy m;
				// createRobotOne has already registered it.
				RobotData robotData = (RobotData)robot.GetComponent ("RobotData");
		Debug.Log("SpawnRobot ID:"+robotData.robotId);
				
				machineAnimation.CrossFade ("make");
				checkUnifiedPoolAchievement (robotData);
				spawning = false;
		}
		public virtual void checkUnifiedPoolAchievement (RobotData robotData)
		{
				if (app.checkUnifiedPoolAhievement (robotData.robotId)) {
						GameObject sceneController = GameObject.Find ("MainSceneController");
						if (sceneController) {
								string message = Localization.getString ("unify_achievement_notification") as string;
								Boo.Lang.Hash param = new Boo.Lang.Hash ();
								param.Add ("$ROBOTS", robotData.getRobotPluralName ());
								string formattedMessage = Format.replace (message, param);
								sceneController.SendMessage ("achieveNotification", formattedMessage);
						}
				}
		}
		/// <summary>
		/// Picks the next robot and registers it in the factory and user designs at once, before
		/// spawnRobot's 0.7 second delay, so robotCount already includes it.
		/// </summary>
		private Transform createRobotOne ()
		{
				Transform robot = recipeBook.nextRobot ();
				RobotData robotData = (RobotData)robot.GetComponent ("RobotData");
				app.factory.addRobot (robotData.robotId);
				app.user.updateDesign (robotData.robotId);
				return robot;
		}
		public virtual void createRobotBackground ()
		{
				if (!app.machine.isWork) {
						return;
				}
				if (app.machine.lastLogin == null) {
						return;
				}
				System.Array robots = createRobotBackgroundOnData ();
				if (robots != null) {
						// Achievement checks run per robot as in live spawning; each copy goes to
						// a random spot rather than the spawn point.
						foreach (Transform robot in robots) {
								RobotData robotData = (RobotData)robot.GetComponent ("RobotData");
								checkUnifiedPoolAchievement (robotData);
								Instantiate (robot, getRandomPosition (), getRandomRotation ());
						}
				}
				// The catch-up may have used up the fuel, so the animation follows the updated
				// state.
				if (app.machine.remainingFuel <= 0) {
						machineAnimation.CrossFade ("idle");
				} else {
						machineAnimation.CrossFade ("make");
				}
		}
		public static System.Array createRobotBackgroundOnData ()
		{
				ApplicationController app = ApplicationController.getInstance ();
				if (!app) {
						return null;
				}
				if (!app.machine.isWork) {
						return null;
				}
				var machine = app.machine;
				
				if (machine.lastLogin == null) {
						return null;
				}
				UnityScript.Lang.Array robots = new UnityScript.Lang.Array ();
				RecipeBook recipeBook = app.getActiveMachineRecipeBook ();
				recipeBook.initRecipeSet ((Recipe.Materials[])machine.getMaterials ());
				
				
				// Whole seconds since the last stamp; a negative span returns null without
				// restamping.
				int suspension = Mathf.FloorToInt ((float)(System.DateTime.Now - machine.lastLogin).TotalSeconds);
		
				if (suspension < 0) {
						return null;
				}
				Debug.Log ("Suspended Span: " + suspension + "s");
		
				int currentSpeed = app.fuels [machine.fuel].speed / machine.creationRate ();
				// Example: suspension 25, interval 4, currentSpeed 10, fuel 100 and room in the
				// factory give three passes (suspension 21, 11, 1), then interval 10 - 1 % 10 = 9
				// and fuel 100 - 4 - 10 - 10 - 1 = 75.
				while (machine.creationInterval < suspension && machine.remainingFuel > 0 && app.factory.robotCount () < ApplicationController.ROBOT_MAX_FACTORY) {
						Transform robot = recipeBook.nextRobot ();
						robots.Push (robot);
						RobotData robotData = (RobotData)robot.GetComponent ("RobotData");
						app.factory.addRobot (robotData.robotId);
						app.user.updateDesign (robotData.robotId);
						machine.remainingFuel -= machine.creationInterval;
						suspension = (int)(suspension - machine.creationInterval);
			
						machine.creationInterval = currentSpeed;
			
				}
				// Leftover seconds shorten the next interval and burn fuel; if fuel went negative
				// the machine stops with both timers at zero.
				machine.creationInterval -= suspension % currentSpeed;
				machine.remainingFuel -= suspension;
				if (machine.remainingFuel < 0) {
						machine.remainingFuel = 0;
						machine.creationInterval = 0;
						machine.isWork = false;
				}
				machine.updateLastLogin ();
				
		return robots.ToBuiltin (typeof(Transform));
				
		}
		public virtual Vector3 getRandomPosition ()
		{
				Vector3 position = Vector3.zero;


				// Picks a random horizontal point within 3.5 units of the world origin, retrying
				// while it is zero or closer than 2 units to this machine.
				while (position == Vector3.zero) {
						position = new Vector3 (Random.value -	0.5f, 0, Random.value - 0.5f);
						position.Normalize ();
						position *= Random.value * 3.5f;
						if (Vector3.Distance (transform.position, position) < 2) {
								position = Vector3.zero;
						}
				}
				return position;
		}
		public virtual Quaternion getRandomRotation ()
		{
				Quaternion rotation = Random.rotation;

				// Only the yaw is kept, so robots stand upright.
				rotation.eulerAngles = new Vector3 (0, rotation.eulerAngles.y, 0);
				return rotation;
		}
		public virtual void OnApplicationPause (bool paused)
		{
				if (!app)
						return;
				if (!paused) {
						// On resume, robots for the paused span are created.
						createRobotBackground ();
				}
				
		}
		public virtual bool calcRobotSenser (int slot1, int slot2, int slot3)
		{
				
				UnityScript.Lang.Array materials = new UnityScript.Lang.Array ();
				// -1 marks an empty slot; slots 2, -1, 5 yield materials [2, 5].
				if (slot1 != -1) {
						materials.Push (slot1);
				}
				if (slot2 != -1) {
						materials.Push (slot2);
				}
				if (slot3 != -1) {
						materials.Push (slot3);
				}
				Recipe[] recipes = (Recipe[])recipeBook.findRecipe ((Recipe.Materials[])materials.ToBuiltin (typeof(Recipe.Materials)));
				bool ret = false;
				// Returns true when any matching recipe makes a robot whose design the user does
				// not have yet.
				foreach (Recipe recipe in recipes) {
						int robotId = recipe.getRobotData ().robotId;
						if (!app.user.isHavingDesign (robotId)) {
								ret = true;
						}
				}
				return ret;
		}
}
