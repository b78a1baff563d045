// Stand-in for UnityEngine's Resources (the engine can't be had here): assets the host registered by path.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// Scene objects registered here become prefabs (out of the running scene).
		public static void Register(string path, Object asset) {
			GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
			if ((object)go != null) EngineHost.MakePrefab(go.transform.root.gameObject);
			assets[path] = asset;
		}

		// The asset under path as that type (a GameObject's component of it); a missing Material is a blank one named by the path.
		public static Object Load(string path, System.Type type) {
			Object a;
			if (assets.TryGetValue(path, out a)) {
				if (type.IsInstanceOfType(a)) return a;
				GameObject go = a as GameObject ?? (a as Component)?.gameObject;
				if (type == typeof(GameObject) && (object)go != null) return go;
				if ((object)go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
				return null;
			}
			if (type == typeof(Material)) return new Material { name = path };
			return null;
		}
	}
}
