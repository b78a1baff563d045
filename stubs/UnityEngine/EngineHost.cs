// Stand-in for the engine's player loop (the engine can't be had here): the host drives frames, scene loads and messages through it.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		// Builds the named scene's objects (set by the host).
		public static System.Action<string> SceneBuilder;
		public static bool QuitRequested;
		// Exceptions thrown by scripts: printed and kept here, the frame goes on.
		public static List<System.Exception> Errors = new List<System.Exception>();
		internal static List<Object> destroyQueue = new List<Object>();
		static bool loading;
		static readonly List<string> levels = new List<string>();

		public static void Step(float dt) {
			Time.deltaTime = dt;
			Time.time += dt;
			Time.frameCount++;
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.enabled && mb.owner.activeFlag && !mb.destroyed) {
					mb.started = true;
					Call(mb, "Start", null, false);
				}
			Each("FixedUpdate");
			Physics.Simulate(dt);
			Each("Update");
			foreach (MonoBehaviour mb in Running())
				foreach (Coroutine c in mb.coroutines.ToArray()) if (mb.owner.activeFlag && !mb.destroyed) c.Step();
			Each("LateUpdate");
			// OnGUI runs for the layout event, then for the repaint event.
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current = new Event { type = type };
				Each("OnGUI");
			}
			FlushDestroys();
			if (Application.pendingLevel != null) {
				string name = Application.pendingLevel;
				Application.pendingLevel = null;
				LoadSceneNow(name);
			}
			Input.EndFrame();
		}

		// Loads a scene at once: every object not kept is destroyed, then the host builds the scene.
		public static void LoadSceneNow(string name) {
			FlushDestroys();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			FlushDestroys();
			Application.loadedLevelName = name;
			if (!levels.Contains(name)) levels.Add(name);
			BeginLoad();
			if (SceneBuilder != null) SceneBuilder(name);
			EndLoad();
			Broadcast("OnLevelWasLoaded", levels.IndexOf(name));
		}

		// Destroys every live object (OnDestroy runs), as when the application ends.
		public static void UnloadAll() {
			FlushDestroys();
			foreach (GameObject go in GameObject.all.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			FlushDestroys();
		}

		// Between these, new components wait with Awake, so the host can wire fields first (as a scene file would).
		public static void BeginLoad() { loading = true; }
		public static void EndLoad() {
			loading = false;
			foreach (GameObject go in GameObject.all.ToArray()) Wake(go, false);
		}

		// Takes a hierarchy out of the running scene: it becomes an asset to instantiate (no messages, not found).
		public static GameObject MakePrefab(GameObject go) {
			go.isAsset = true;
			GameObject.all.Remove(go);
			foreach (Transform t in go.transform.children) MakePrefab(t.gameObject);
			return go;
		}

		// Sends a message to every MonoBehaviour of every active object (e.g. OnApplicationPause, OnApplicationQuit).
		public static void Broadcast(string message, object arg = null) {
			foreach (MonoBehaviour mb in Running())
				if (mb.owner.activeFlag && !mb.destroyed) Call(mb, message, arg, arg != null);
		}

		static List<MonoBehaviour> Running() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeFlag && !go.destroyed)
					foreach (Component c in go.components) if (c is MonoBehaviour && c.awoken) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Each(string message) {
			foreach (MonoBehaviour mb in Running())
				if (mb.started && mb.enabled && mb.owner.activeFlag && !mb.destroyed) Call(mb, message, null, false);
		}

		static bool CanRun(GameObject go) { return !loading && !go.isAsset && go.activeFlag && !go.destroyed; }

		// Awake for components not yet awoken, then OnEnable (for all enabled ones when the object was just activated).
		internal static void Wake(GameObject go, bool activated) {
			if (!CanRun(go)) return;
			foreach (Component c in go.components.ToArray()) {
				bool fresh = !c.awoken;
				if (fresh) { c.awoken = true; Call(c, "Awake", null, false); }
				if ((fresh || activated) && c is Behaviour && ((Behaviour)c).enabled && go.activeFlag && !c.destroyed) Call(c, "OnEnable", null, false);
			}
		}

		internal static void Sleep(GameObject go) {
			if (go.isAsset || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) {
				if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable", null, false);
				if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			}
		}

		internal static void WakeTree(GameObject go) {
			Wake(go, false);
			foreach (Transform t in go.transform.children.ToArray()) WakeTree(t.gameObject);
		}

		internal static void AwakeComponent(Component c) {
			if (!CanRun(c.owner)) return;
			c.awoken = true;
			Call(c, "Awake", null, false);
			if (c is Behaviour && ((Behaviour)c).enabled && !c.destroyed) Call(c, "OnEnable", null, false);
		}

		static void FlushDestroys() {
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		static void DestroyNow(Object o) {
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null) {
				if (go.isAsset) return;
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToArray()) Dispose(c);
				go.destroyed = true;
				GameObject.all.Remove(go);
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
			} else if (o is Component) {
				Component c = (Component)o;
				if (c is Transform || c.owner.isAsset) return;
				Dispose(c);
				c.owner.components.Remove(c);
			} else o.destroyed = true;
		}

		static void Dispose(Component c) {
			if (c.awoken && c.owner.activeFlag) {
				if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable", null, false);
				Call(c, "OnDestroy", null, false);
			}
			if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			c.destroyed = true;
		}

		static readonly Dictionary<(System.Type, string), MethodInfo[]> methods = new Dictionary<(System.Type, string), MethodInfo[]>();

		// Methods of that name with 0 or 1 parameter, public or not, the most derived first.
		static MethodInfo[] Find(System.Type type, string name) {
			var key = (type, name);
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			var list = new List<MethodInfo>();
			for (System.Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) list.Add(m);
			return methods[key] = list.ToArray();
		}

		static MethodInfo Pick(MethodInfo[] ms, object arg, bool withArg) {
			if (withArg)
				foreach (MethodInfo m in ms) {
					if (m.GetParameters().Length != 1) continue;
					System.Type p = m.GetParameters()[0].ParameterType;
					if (arg == null ? !p.IsValueType : p.IsInstanceOfType(arg)) return m;
				}
			foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) return m;
			return ms.Length > 0 ? ms[0] : null;
		}

		// Calls the named message on one component; an IEnumerator result runs as a coroutine. False if it has no such method.
		internal static bool Call(Component c, string name, object arg, bool withArg) {
			MethodInfo m = Pick(Find(c.GetType(), name), arg, withArg);
			if (m == null) return false;
			Run(c, m, arg);
			return true;
		}

		static object Run(Component c, MethodInfo m, object arg) {
			object[] args = new object[m.GetParameters().Length];
			if (args.Length == 1) {
				System.Type p = m.GetParameters()[0].ParameterType;
				if (arg != null && !p.IsInstanceOfType(arg) && arg is System.IConvertible) {
					try { arg = System.Convert.ChangeType(arg, p); } catch (System.Exception) { arg = null; }
				}
				args[0] = arg != null && p.IsInstanceOfType(arg) ? arg : (p.IsValueType ? System.Activator.CreateInstance(p) : null);
			}
			object r;
			try { r = m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
			if (r is IEnumerator && c is MonoBehaviour) return ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
			return r;
		}

		internal static void Report(System.Exception e) {
			Errors.Add(e);
			System.Console.Error.WriteLine("Exception: " + e);
		}
	}
}
