// Host helpers that make the objects a scene or prefab holds (what the editor would have saved).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Build
{
	// A new active GameObject, optionally under a parent, at local position zero.
	public static GameObject Go(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	// Same, at a local position.
	public static GameObject Go(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Go(name, parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	public static UILabel Label(string name, Transform parent, string text)
	{
		UILabel label = Go(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, Transform parent, string spriteName)
	{
		UISprite sprite = Go(name, parent).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static UISlicedSprite SlicedSprite(string name, Transform parent, string spriteName)
	{
		UISlicedSprite sprite = Go(name, parent).AddComponent<UISlicedSprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// An NGUI button: collider, UIButtonMessage sending `function` to `target`,
	// a "Background" sliced sprite (ButtonUtil colours it) and a "Label" (text may be null: no label).
	public static GameObject Button(string name, Transform parent, GameObject target, string function, string text = null)
	{
		GameObject go = Go(name, parent);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(100, 40, 1);
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		SlicedSprite("Background", go.transform, "button");
		if (text != null)
		{
			Label("Label", go.transform, text);
		}
		return go;
	}

	// A button that also plays the tweens of `closes` backward (shrinks it shut).
	public static GameObject CloseButton(string name, Transform parent, GameObject target, string function, GameObject closes)
	{
		GameObject button = Button(name, parent, target, function, "");
		UIButtonTween tween = button.AddComponent<UIButtonTween>();
		tween.tweenTarget = closes;
		tween.forward = false;
		return button;
	}

	// A world object with a box collider of the given size.
	public static GameObject Box(string name, Transform parent, Vector3 localPosition, Vector3 size, bool trigger = false)
	{
		GameObject go = Go(name, parent, localPosition);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	// Full path of a file in the game data folder (copied next to the program as Data/).
	public static string DataPath(string file)
	{
		return Path.Combine(System.AppContext.BaseDirectory, "Data", file);
	}

	public static string ReadText(string file)
	{
		return File.ReadAllText(DataPath(file));
	}

	// Records of a data file: one a line, fields separated by '|', trimmed; blank lines and '#' comments skipped.
	public static List<string[]> ReadRecords(string file)
	{
		List<string[]> records = new List<string[]>();
		foreach (string raw in File.ReadAllLines(DataPath(file)))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			string[] fields = line.Split('|');
			for (int i = 0; i < fields.Length; i++)
			{
				fields[i] = fields[i].Trim();
			}
			records.Add(fields);
		}
		return records;
	}
}
