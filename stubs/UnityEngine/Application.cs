// Stand-in for UnityEngine's Application, Time, Debug, GUI, Event and WWW (the engine can't be had here): values the host sets, logs to the console.
using System.Globalization;

namespace UnityEngine {
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum SystemLanguage { Japanese, English, Unknown }

	public static class Application {
		internal static string pendingLevel;
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; set; } = System.IO.Directory.GetCurrentDirectory();
		public static string temporaryCachePath { get; set; } = System.IO.Path.GetTempPath();
		public static string dataPath { get; set; } = System.IO.Directory.GetCurrentDirectory();
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;

		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) { pendingLevel = name; }
		public static void Quit() { EngineHost.QuitRequested = true; }
		// There is no browser: the address is printed.
		public static void OpenURL(string url) { System.Console.WriteLine("OpenURL: " + url); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogError(object message) { System.Console.Error.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color)) {}
	}

	public static class GUI {
		public static Color color = Color.white;
		public static int depth;
		public static void DrawTexture(Rect position, Texture image) {}
	}

	public enum EventType { Layout, Repaint }

	// The GUI event that OnGUI is handling.
	public class Event {
		public static Event current;
		public EventType type;
	}

	public sealed class WWW {
		public static string EscapeURL(string s) { return System.Uri.EscapeDataString(s); }
	}
}
