// Stand-in for UnityEngine's Ray and RaycastHit (the engine can't be had here): a half-line and what it hit.
namespace UnityEngine {
	public struct Ray {
		Vector3 _origin, _direction;

		public Ray(Vector3 origin, Vector3 direction) { _origin = origin; _direction = direction.normalized; }

		public Vector3 origin { get { return _origin; } set { _origin = value; } }
		public Vector3 direction { get { return _direction; } set { _direction = value.normalized; } }
		public Vector3 GetPoint(float distance) { return _origin + _direction * distance; }

		public override string ToString() { return "Origin: " + _origin + ", Dir: " + _direction; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;

		/// <summary>The rigidbody's transform when the collider has one, else the collider's own.</summary>
		public Transform transform {
			get {
				if (collider == null) return null;
				Rigidbody r = collider.attachedRigidbody;
				return r != null ? r.transform : collider.transform;
			}
		}
	}
}
