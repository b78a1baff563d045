// Stand-in for UnityEngine's Object (the engine can't be had here): name, null once destroyed, Instantiate, Destroy.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) {
			if (obj) EngineHost.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		// Copies the whole hierarchy under original's GameObject, pointing references inside it at the copies.
		public static Object Instantiate(Object original) {
			if (!(original is GameObject) && !(original is Component)) return original.Clone();
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var comps = new List<Component>();
			GameObject copyRoot = CopyTree(root.transform, null, map, comps);
			foreach (Component c in comps) RemapFields(c, map);
			Transform rt = copyRoot.transform, ot = root.transform;
			rt.localPosition = ot.position; rt.localRotation = ot.rotation; rt.localScale = ot.lossyScale;
			EngineHost.WakeTree(copyRoot);
			return map[original];
		}

		internal virtual Object Clone() { return (Object)MemberwiseClone(); }

		static GameObject CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<Component> comps) {
			// The copy keeps the original's name; Unity's Instantiate adds (Clone) to the name of
			// the copied root.
			GameObject go = new GameObject(src.gameObject.name, false);
			GameObject s = src.gameObject;
			go.tag = s.tag; go.layer = s.layer; go.activeFlag = s.activeFlag;
			map[s] = go;
			foreach (Component c in s.components) {
				// Each component is a member-wise copy, so every field, serialized or not, carries
				// over; Unity's Instantiate copies only serialized state.
				Component k = (Component)c.Clone();
				k.ResetCopy(go);
				go.components.Add(k);
				map[c] = k;
				comps.Add(k);
			}
			go.transform.parentT = parent;
			if (parent != null) parent.children.Add(go.transform);
			foreach (Transform ch in src.children) CopyTree(ch, go.transform, map, comps);
			return go;
		}

		static readonly Dictionary<System.Type, List<FieldInfo>> fieldCache = new Dictionary<System.Type, List<FieldInfo>>();

		static List<FieldInfo> Fields(System.Type t) {
			List<FieldInfo> list;
			if (fieldCache.TryGetValue(t, out list)) return list;
			list = new List<FieldInfo>();
			for (System.Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.FieldType.IsPrimitive && !f.FieldType.IsEnum && f.FieldType != typeof(string) && !f.IsInitOnly) list.Add(f);
			fieldCache[t] = list;
			return list;
		}

		static void RemapFields(Component c, Dictionary<Object, Object> map) {
			if (c is Transform) return;
			foreach (FieldInfo f in Fields(c.GetType())) {
				object v = f.GetValue(c), n = Remap(v, map);
				if (n != v) f.SetValue(c, n);
			}
		}

		// Objects in the copied hierarchy become their copies; arrays and lists are copied with their items remapped.
		static object Remap(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if ((object)o != null) { Object k; return map.TryGetValue(o, out k) ? k : v; }
			if (v is System.Array a) {
				System.Array b = (System.Array)a.Clone();
				if (a.Rank == 1) for (int i = 0; i < b.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				IList m = (IList)System.Activator.CreateInstance(v.GetType());
				foreach (object x in l) m.Add(Remap(x, map));
				return m;
			}
			return v;
		}

		public static Object FindObjectOfType(System.Type type) {
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(System.Type type) {
			var list = new List<Object>();
			foreach (GameObject go in GameObject.all) {
				if (!go.activeFlag) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}
	}
}
