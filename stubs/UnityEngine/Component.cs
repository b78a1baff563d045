// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour (the engine can't be had here): owner object, enabled, coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject owner;
		internal bool awoken;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		internal virtual void ResetCopy(GameObject go) { owner = go; destroyed = false; awoken = false; }

		public Component GetComponent(System.Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public Component GetComponentInChildren(System.Type type) { return owner.GetComponentInChildren(type); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.BroadcastMessage(methodName, value, options); }

		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Animation animation { get { return owner.animation; } }
	}

	public class Behaviour : Component {
		bool on = true;
		// OnEnable / OnDisable run when the switch changes on an active, awoken object.
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (awoken && owner.activeFlag && !destroyed) EngineHost.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void ResetCopy(GameObject go) {
			base.ResetCopy(go);
			started = false;
			coroutines = new List<Coroutine>();
		}

		// Runs the routine now up to its first yield; the frame loop resumes it.
		public Coroutine StartCoroutine(IEnumerator routine) {
			// The routine starts here even when the owner GameObject is inactive; Unity refuses to
			// start a coroutine on an inactive GameObject and logs an error.
			Coroutine c = new Coroutine { routine = routine, owner = this };
			coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines() {
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}
	}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		float resumeAt;
		Coroutine waitFor;
		int lastFrame = -1;

		// Moves the routine on if what it waits for is over (once a frame at most).
		internal void Step() {
			if (done || lastFrame == Time.frameCount) return;
			if (waitFor != null && !waitFor.done) return;
			if (Time.time < resumeAt) return;
			waitFor = null;
			lastFrame = Time.frameCount;
			bool more;
			try { more = routine.MoveNext(); }
			catch (System.Exception e) { EngineHost.Report(e); more = false; }
			if (!more) { done = true; owner.coroutines.Remove(this); return; }
			object y = routine.Current;
			if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine) waitFor = (Coroutine)y;
			else if (y is IEnumerator) waitFor = owner.StartCoroutine((IEnumerator)y);
		}
	}
}
