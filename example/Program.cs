// The host program: builds the game's scenes and prefabs, runs the frame loop and turns typed commands into input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "save/");
		string line;
		while (!Host.Ended && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			Console.Write(Host.Run(line));
		}
		if (!Host.Ended) Host.Run("quit");
	}
}

// What the engine and the device would do: scene loading, frames, touches, tilt and keys. Tests drive it too.
public static class Host
{
	public const float Dt = 1f / 30f;
	// Frames run after each command (one second), so its effects show.
	public static int FramesAfterCommand = 30;
	public static bool Ended { get; private set; }
	static bool prefabsMade, started;

	public static void Start(string dataDir)
	{
		if (started) EngineHost.UnloadAll();
		started = true;
		Ended = false;
		EngineHost.QuitRequested = false;
		// No touch, key or tilt is left held from an earlier run.
		Input.SetButton("Tap", false);
		Input.SetKey(KeyCode.Escape, false);
		Tilt(0, 0);
		string data = Path.GetFullPath(dataDir);
		Directory.CreateDirectory(data);
		Directory.CreateDirectory(Path.Combine(data, "cache"));
		Application.persistentDataPath = data.TrimEnd('/', '\\');
		Application.temporaryCachePath = Path.Combine(data, "cache");
		if (!prefabsMade)
		{
			prefabsMade = true;
			// Prefab parts wait with Awake like a scene's (they are assets, not running objects).
			EngineHost.BeginLoad();
			foreach (MethodInfo m in typeof(Prefabs).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name.StartsWith("Register_") && m.GetParameters().Length == 0) m.Invoke(null, null);
			EngineHost.EndLoad();
		}
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.LoadSceneNow("Load");
		Frames(5);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Ended; i++)
		{
			EngineHost.Step(Dt);
			if (EngineHost.QuitRequested) End();
		}
	}

	// The application ends: OnApplicationQuit, then every object is destroyed (OnDestroy saves).
	static void End()
	{
		if (Ended) return;
		EngineHost.Broadcast("OnApplicationQuit");
		EngineHost.UnloadAll();
		Ended = true;
	}

	// Runs one command line; returns what `show` prints (or a note when the command could not apply).
	public static string Run(string command)
	{
		string[] a = command.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || Ended) return "";
		string arg = a.Length > 1 ? a[1] : null;
		GameObject go;
		switch (a[0])
		{
			case "load":
				EngineHost.LoadSceneNow(arg);
				break;
			case "click":
				go = FindActive(arg);
				if (go == null) return "no " + arg + "\n";
				if (go.collider != null && !go.collider.enabled) return arg + " is off\n";
				go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
				break;
			case "tap":
				go = FindActive(arg);
				if (go == null) return "no " + arg + "\n";
				Input.mousePosition = ToScreen(Centre(go));
				Input.SetButton("Tap", true);
				Frames(1);
				Input.SetButton("Tap", false);
				break;
			case "drag":
			{
				go = FindActive(arg);
				if (go == null || a.Length < 4) return "no " + arg + "\n";
				Vector3 from = Centre(go);
				Vector3 to = new Vector3(Num(a[2]), from.y, Num(a[3]));
				Vector3 s0 = ToScreen(from), s1 = ToScreen(to);
				Input.mousePosition = s0;
				Input.SetButton("Tap", true);
				Frames(1);
				for (int i = 1; i <= 10; i++)
				{
					Input.mousePosition = Vector3.Lerp(s0, s1, i / 10f);
					Frames(1);
				}
				Input.SetButton("Tap", false);
				break;
			}
			case "swipe":
			{
				go = FindActive(arg);
				if (go == null || a.Length < 4) return "no " + arg + "\n";
				const int n = 5;
				Vector2 step = new Vector2(Num(a[2]) / n, Num(a[3]) / n);
				go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				for (int i = 0; i < n; i++)
				{
					Frames(1);
					go.SendMessage("OnDrag", step, SendMessageOptions.DontRequireReceiver);
				}
				go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				break;
			}
			case "tilt":
				Tilt(Num(arg), a.Length > 2 ? Num(a[2]) : 0);
				break;
			case "back":
				Input.SetKey(KeyCode.Escape, true);
				Frames(1);
				Input.SetKey(KeyCode.Escape, false);
				break;
			case "wait":
				Frames(Mathf.RoundToInt(Num(arg) / Dt));
				return "";
			case "pause":
				EngineHost.Broadcast("OnApplicationPause", true);
				break;
			case "resume":
				EngineHost.Broadcast("OnApplicationPause", false);
				break;
			case "show":
				return Show();
			case "quit":
				End();
				return "";
			default:
				return "unknown command: " + a[0] + "\n";
		}
		Frames(FramesAfterCommand);
		return "";
	}

	static float Num(string s)
	{
		return s == null ? 0 : float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	// The tilt that rolls robots toward (x, z) on the floor, as each platform's reading maps it (MainSceneController.rollRobots).
	static void Tilt(float x, float z)
	{
		Input.acceleration = Application.platform == RuntimePlatform.Android ? new Vector3(-z, x, 0) : new Vector3(-x, -z, 0);
		Input.SetAxis("Horizontal", -x);
		Input.SetAxis("Vertical", -z);
	}

	static Vector3 Centre(GameObject go)
	{
		return go.collider != null ? go.collider.bounds.center : go.transform.position;
	}

	static Vector3 ToScreen(Vector3 world)
	{
		Camera cam = Camera.main;
		return cam != null ? cam.WorldToScreenPoint(world) : Vector3.zero;
	}

	static bool Active(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
		return true;
	}

	// Live objects of the scene, in creation order.
	static List<GameObject> Objects()
	{
		var list = new List<GameObject>();
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (Active(((Transform)o).gameObject)) list.Add(((Transform)o).gameObject);
		return list;
	}

	// The active object of that name; "Parent/Name" picks one under a parent of that name.
	public static GameObject FindActive(string name)
	{
		if (name == null) return null;
		string[] parts = name.Split('/');
		foreach (GameObject go in Objects())
		{
			Transform t = go.transform;
			int i = parts.Length - 1;
			while (i >= 0 && t != null && t.name == parts[i]) { i--; t = t.parent; }
			if (i < 0) return go;
		}
		return null;
	}

	static string Show()
	{
		var sb = new StringBuilder();
		sb.Append("scene: ").Append(Application.loadedLevelName).Append('\n');
		List<GameObject> objects = Objects();
		var tags = new List<string>();
		var byTag = new Dictionary<string, List<string>>();
		foreach (GameObject go in objects)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled)
			{
				string n = go.name == "Label" && go.transform.parent != null ? go.transform.parent.name + "/Label" : go.name;
				sb.Append("label ").Append(n).Append(": ").Append(label.text.Replace("\n", "\\n")).Append('\n');
			}
			if (go.GetComponent<UIButtonMessage>() != null)
			{
				sb.Append("button ").Append(go.name);
				if (go.collider != null && !go.collider.enabled) sb.Append(" (off)");
				sb.Append('\n');
			}
			if (go.tag != "Untagged")
			{
				if (!byTag.ContainsKey(go.tag)) { byTag[go.tag] = new List<string>(); tags.Add(go.tag); }
				byTag[go.tag].Add(go.name);
			}
		}
		foreach (string tag in tags) sb.Append(tag).Append(": ").Append(string.Join(", ", byTag[tag])).Append('\n');
		return sb.ToString();
	}
}
