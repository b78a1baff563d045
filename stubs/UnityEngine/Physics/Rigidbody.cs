// Stand-in for UnityEngine's Rigidbody (the engine can't be had here): a body that Physics.Simulate moves by its velocity.
namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity = Vector3.zero;
		/// <summary>Radians per second about the vector's direction.</summary>
		public Vector3 angularVelocity = Vector3.zero;
		public float mass = 1f;
		public float drag = 0f;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		internal Vector3 force = Vector3.zero;

		/// <summary>A continuous force, applied over the next physics step.</summary>
		public void AddForce(Vector3 f) { force += f; }

		internal void Step(float dt) {
			if (isKinematic) { force = Vector3.zero; return; }
			velocity += force / mass * dt;
			force = Vector3.zero;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Mathf.Max(0f, 1f - drag * dt);
			angularVelocity *= Mathf.Max(0f, 1f - angularDrag * dt);
			Transform t = transform;
			t.position = t.position + velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 1e-6f) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * t.rotation;
		}
	}

	/// <summary>What an OnCollisionEnter receiver is told about the other side of the contact.</summary>
	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
