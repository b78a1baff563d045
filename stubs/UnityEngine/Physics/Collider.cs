// Stand-in for UnityEngine's Collider and BoxCollider (the engine can't be had here): shapes that physics overlaps and rays hit.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The world-space axis-aligned box around the shape.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		/// <summary>The Rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = (Rigidbody)t.GetComponent(typeof(Rigidbody));
					if (r != null) return r;
				}
				return null;
			}
		}

		internal static Vector3 LossyScale(Transform t) {
			Vector3 s = t.localScale;
			for (Transform p = t.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
			return s;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>The axis-aligned box around the scaled, rotated box.</summary>
		public override Bounds bounds {
			get {
				Transform t = transform;
				Quaternion r = t.rotation;
				Vector3 s = LossyScale(t);
				Vector3 h = Vector3.Scale(size, s) * 0.5f;
				Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
				Vector3 e = new Vector3(
					Mathf.Abs(ax.x * h.x) + Mathf.Abs(ay.x * h.y) + Mathf.Abs(az.x * h.z),
					Mathf.Abs(ax.y * h.x) + Mathf.Abs(ay.y * h.y) + Mathf.Abs(az.y * h.z),
					Mathf.Abs(ax.z * h.x) + Mathf.Abs(ay.z * h.y) + Mathf.Abs(az.z * h.z));
				return new Bounds(t.position + r * Vector3.Scale(center, s), e * 2f);
			}
		}
	}
}
