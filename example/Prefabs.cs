// The prefabs the game loads or instantiates (what the engine would keep as prefab assets): robots and machines here.
using UnityEngine;

public static partial class Prefabs
{
	// Normal machine grades 0..9 (Machines/Machine01..Machine010) and vintage grades 0..4.
	public const int NormalGrades = 10, VintageGrades = 5;

	static void Register_Robots()
	{
		Transform[] robots = GameData.Robots();
		for (int i = 0; i < robots.Length; i++) Resources.Register("Robots/Robot" + i, robots[i].gameObject);
	}

	static void Register_Machines()
	{
		for (int g = 0; g < NormalGrades; g++) Resources.Register("Machines/Machine0" + (g + 1), MakeMachine("Machine0" + (g + 1), "normal"));
		for (int g = 0; g < VintageGrades; g++) Resources.Register("Machines/Vin_Machine0" + (g + 1), MakeMachine("Vin_Machine0" + (g + 1), "vintage"));
	}

	static Animation AddAnimation(GameObject go, params string[] loops)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string name in loops) anim[name].wrapMode = WrapMode.Loop;
		return anim;
	}

	// A robot: body (tag Robot, rigidbody, solid box, motor, animation), Mesh, Shadow, and AI (trigger sensor on
	// Ignore Raycast, the steering children Wander, Seek, Flee and the occasional Action).
	public static Transform MakeRobot(int id, int value, string plainName)
	{
		GameObject go = Build.Go("Robot" + id);
		go.tag = "Robot";
		RobotData data = go.AddComponent<RobotData>();
		data.robotId = id;
		data.robotValue = value;
		data.robotName = plainName;
		data.localizedRobotNameLabel = "robot_name_" + id;
		data.localizedDescriptionLabel = "robot_desc_" + id;
		go.AddComponent<Rigidbody>();
		BoxCollider body = go.AddComponent<BoxCollider>();
		body.size = new Vector3(0.8f, 1f, 0.8f);
		WaraWaraMovementMotor motor = go.AddComponent<WaraWaraMovementMotor>();
		Animation anim = AddAnimation(go, "walk", "idle");
		anim.clip = anim["walk"].clip;
		anim["action"].clip.length = 1.5f;
		anim.Play("walk");

		Build.Go("Mesh", go.transform).AddComponent<SkinnedMeshRenderer>();
		Build.Go("Shadow", go.transform, new Vector3(0, -0.45f, 0)).AddComponent<Shadow>();

		GameObject ai = Build.Go("AI", go.transform);
		ai.layer = LayerMask.NameToLayer("Ignore Raycast");
		WaraWaraAI brain = ai.AddComponent<WaraWaraAI>();
		// The sensor reaches past the body sideways but sits above the floor (and the belt and shipping triggers).
		BoxCollider sensor = ai.AddComponent<BoxCollider>();
		sensor.isTrigger = true;
		sensor.center = new Vector3(0, 0.2f, 0);
		sensor.size = new Vector3(2.4f, 0.4f, 2.4f);
		brain.actionTime = 10;

		brain.wander = Build.Go("Wander", ai.transform).AddComponent<Wander>();
		brain.wander.motor = motor;
		brain.seek = Build.Go("Seek", ai.transform).AddComponent<Seek>();
		brain.seek.motor = motor;
		brain.flee = Build.Go("Flee", ai.transform).AddComponent<Flee>();
		brain.flee.motor = motor;
		brain.flee.enabled = false;
		MovementAction action = Build.Go("Action", ai.transform).AddComponent<MovementAction>();
		action.motor = motor;
		action.anim = anim;
		action.duration = 1.5f;
		action.targetWalkingSpeed = 0;
		action.targetTurningSpeed = 0;
		action.enabled = false;
		brain.action = action;
		return go.transform;
	}

	// A machine: tag Machine with a solid box, its recipe book, the spawn point it pushes robots out of, and the animated model.
	static GameObject MakeMachine(string name, string book)
	{
		GameObject go = Build.Go(name);
		go.tag = "Machine";
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 1.25f, 0);
		box.size = new Vector3(2.4f, 2.5f, 2.4f);
		Machine machine = go.AddComponent<Machine>();
		machine.recipeBook = GameData.AddRecipeBook(go, book);
		machine.spawnPosition = Build.Go("SpawnPosition", go.transform, new Vector3(-1.7f, 1.5f, 0)).transform;
		AddAnimation(Build.Go("Model", go.transform), "make", "idle");
		return go;
	}
}
