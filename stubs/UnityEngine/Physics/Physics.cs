// Stand-in for UnityEngine's Physics (the engine can't be had here): rigidbody motion, box overlaps with
// trigger/collision messages, and raycasts against the colliders.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>Colliders touching now, with whether the contact is a trigger one.</summary>
		static Dictionary<Pair, bool> contacts = new Dictionary<Pair, bool>();

		struct Pair : System.IEquatable<Pair> {
			public Collider a, b;
			public Pair(Collider a, Collider b) { this.a = a; this.b = b; }
			public bool Equals(Pair o) {
				return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
			}
			public override bool Equals(object o) { return o is Pair && Equals((Pair)o); }
			public override int GetHashCode() {
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b);
			}
		}

		/// <summary>Live, enabled colliders on active objects.</summary>
		static List<Collider> Colliders() {
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in GameObject.all.ToArray()) {
				if (go == null || !go.active) continue;
				foreach (Component c in go.GetComponents(typeof(Collider)))
					if (((Collider)c).enabled) list.Add((Collider)c);
			}
			return list;
		}

		/// <summary>One physics step: moves the bodies, separates solid contacts and sends the messages.</summary>
		internal static void Simulate(float dt) {
			foreach (GameObject go in GameObject.all.ToArray()) {
				if (go == null || !go.active) continue;
				Rigidbody r = (Rigidbody)go.GetComponent(typeof(Rigidbody));
				if (r != null) r.Step(dt);
			}

			List<Collider> cs = Colliders();
			Dictionary<Pair, bool> now = new Dictionary<Pair, bool>();
			for (int i = 0; i < cs.Count; i++) {
				for (int j = i + 1; j < cs.Count; j++) {
					Collider a = cs[i], b = cs[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == null && rb == null) continue;
					if (ra != null && ReferenceEquals(ra, rb)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (trigger) {
						if (Overlap(a.bounds, b.bounds, 0f) != null) now[new Pair(a, b)] = true;
						continue;
					}
					bool movesA = ra != null && !ra.isKinematic, movesB = rb != null && !rb.isKinematic;
					if (!movesA && !movesB) continue;
					Vector3? push = Overlap(a.bounds, b.bounds, 0.001f);
					if (push == null) continue;
					Separate(push.Value, movesA ? ra : null, movesB ? rb : null);
					now[new Pair(a, b)] = false;
				}
			}

			foreach (KeyValuePair<Pair, bool> p in now) {
				bool isNew = !contacts.ContainsKey(p.Key);
				if (p.Value) {
					Tell(p.Key.a, isNew ? "OnTriggerEnter" : "OnTriggerStay", p.Key.b);
					Tell(p.Key.b, isNew ? "OnTriggerEnter" : "OnTriggerStay", p.Key.a);
				} else if (isNew) {
					Tell(p.Key.a, "OnCollisionEnter", new Collision { collider = p.Key.b });
					Tell(p.Key.b, "OnCollisionEnter", new Collision { collider = p.Key.a });
				}
			}
			foreach (KeyValuePair<Pair, bool> p in contacts) {
				if (!p.Value || now.ContainsKey(p.Key)) continue;
				// Only pairs that both still take part are told they parted.
				if (cs.Contains(p.Key.a) && cs.Contains(p.Key.b)) {
					Tell(p.Key.a, "OnTriggerExit", p.Key.b);
					Tell(p.Key.b, "OnTriggerExit", p.Key.a);
				}
			}
			contacts = now;
		}

		/// <summary>The push that moves box a out of box b along the shallowest axis, or null when apart
		/// (boxes within slop of each other count as touching, with a zero push).</summary>
		static Vector3? Overlap(Bounds a, Bounds b, float slop) {
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			int axis = -1;
			float least = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float o = Mathf.Min(amax[i], bmax[i]) - Mathf.Max(amin[i], bmin[i]);
				if (o < -slop || (slop == 0f && o <= 0f)) return null;
				if (o < least) { least = o; axis = i; }
			}
			Vector3 push = Vector3.zero;
			push[axis] = Mathf.Max(least, 0f) * (a.center[axis] < b.center[axis] ? -1f : 1f);
			return push;
		}

		/// <summary>Moves the movable bodies apart by push (a's way) and stops their motion into each other.</summary>
		static void Separate(Vector3 push, Rigidbody ra, Rigidbody rb) {
			Vector3 n = push.normalized;
			if (n == Vector3.zero) return;
			float share = ra != null && rb != null ? 0.5f : 1f;
			if (ra != null) {
				ra.transform.position = ra.transform.position + push * share;
				float v = Vector3.Dot(ra.velocity, n);
				if (v < 0) ra.velocity -= n * v;
			}
			if (rb != null) {
				rb.transform.position = rb.transform.position - push * share;
				float v = Vector3.Dot(rb.velocity, n);
				if (v > 0) rb.velocity -= n * v;
			}
		}

		/// <summary>Sends the message to the collider's object and to its rigidbody's object if that is another.</summary>
		static void Tell(Collider self, string message, object arg) {
			GameObject go = self.gameObject;
			if (go != null && go.active) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = self.attachedRigidbody;
			if (r != null && !ReferenceEquals(r.gameObject, go) && r.gameObject.active)
				r.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>The nearest collider (triggers too) on a layer in layerMask that the ray enters within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				int axis;
				if (!c.bounds.IntersectRay(ray, out d, out axis) || d > distance || (found && d >= hit.distance)) continue;
				found = true;
				hit.collider = c;
				hit.distance = d;
				hit.point = ray.GetPoint(d);
			}
			return found;
		}
	}
}
