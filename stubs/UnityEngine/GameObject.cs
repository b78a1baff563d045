// Stand-in for UnityEngine's GameObject (the engine can't be had here): components, tag, layer, active flag, lookups, messages.
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		// Live objects of the running scenes (prefab assets are not here).
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool activeFlag = true, keepOnLoad, isAsset;
		/// <summary>
		/// Any string can be set as a tag in this stub; Unity throws when the tag is not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) {}
		internal GameObject(string name, bool withTransform) {
			this.name = name;
			if (withTransform) components.Add(new Transform { gameObject = this });
			all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		// The own flag, as the scripts use it (SetActiveRecursively sets it on the children as well).
		public bool active { get { return activeFlag; } set { SetActive(value); } }

		public void SetActive(bool value) {
			if (activeFlag == value) return;
			activeFlag = value;
			if (value) EngineHost.Wake(this, true);
			else EngineHost.Sleep(this);
		}

		public void SetActiveRecursively(bool value) {
			SetActive(value);
			foreach (Transform c in transform.children.ToArray()) c.gameObject.SetActiveRecursively(value);
		}

		public Component GetComponent(System.Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) {
			foreach (Component c in components)
				for (System.Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type || t.FullName == type) return c;
			return null;
		}

		public Component[] GetComponents(System.Type type) {
			return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		// Depth first over this object and its active children.
		public Component GetComponentInChildren(System.Type type) {
			if (!activeFlag) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform t in transform.children) {
				c = t.gameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }

		public Component AddComponent(System.Type type) {
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			EngineHost.AwakeComponent(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Inactive objects get no messages.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!activeFlag) return;
			bool found = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) found |= EngineHost.Call(c, methodName, value, value != null);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!activeFlag) return;
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform t in transform.children.ToArray()) t.gameObject.BroadcastMessage(methodName, value, options);
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in all)
				if (go.activeFlag && !go.destroyed && (go.name == name || (name.Contains("/") && go.transform.Path() == name.TrimStart('/')))) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
		/// <summary>
		/// A tag that no live, active object carries gives an empty array here, and null from
		/// FindGameObjectWithTag, even if the tag is not defined; Unity throws for an undefined
		/// tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.FindAll(go => go.activeFlag && !go.destroyed && go.tag == tag).ToArray();
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}
}
