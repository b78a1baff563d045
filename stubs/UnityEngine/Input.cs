// Stand-in for UnityEngine's Input (the engine can't be had here): the host sets buttons, keys, pointer and tilt; presses last one frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { None, Escape }

	public static class Input {
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static void SetButton(string name, bool isHeld) {
			if (held.Contains(name) == isHeld) return;
			if (isHeld) { held.Add(name); down.Add(name); } else { held.Remove(name); up.Add(name); }
		}
		public static void SetKey(KeyCode key, bool isHeld) {
			if (keys.Contains(key) == isHeld) return;
			if (isHeld) { keys.Add(key); keysDown.Add(key); } else keys.Remove(key);
		}
		public static void SetAxis(string name, float value) { axes[name] = value; }

		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetButtonUp(string name) { return up.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }

		// The frame loop clears the presses and releases at the end of each frame.
		internal static void EndFrame() { down.Clear(); up.Clear(); keysDown.Clear(); }
	}
}
