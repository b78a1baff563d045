/*
 * Wander steering: jitters a target, keeps it on a circle of wanderRadius, and moves that circle
 * wanderDistance ahead in the motor's local space. It then adds a weakened direction toward the
 * target to movementDirection.
 */
using UnityEngine;

[System.Serializable]
public class Wander : MonoBehaviour
{
		public MovementMotor motor;
		public Vector3 wanderTarget;
		public float wanderRadius;
		public float wanderDistance;
		public float wanderJitter;
		public Wander ()
		{
				wanderTarget = Vector3.forward;
				wanderRadius = 0.5f;
				wanderDistance = 1;
				wanderJitter = 0.2f;
		}
		public virtual void Update ()
		{
				if (!motor)
						return;
				wanderTarget += new Vector3 (Random.Range (-1.0f, 1.0f) * wanderJitter, 0, Random.Range (-1.0f, 1.0f) * wanderJitter);
				wanderTarget.Normalize ();
				wanderTarget *= wanderRadius;
				Vector3 targetLocal = wanderTarget + Vector3.forward * wanderDistance;
				// Converts the local point to world space, so the target turns with the robot's
				// heading.
				Vector3 targetWorld = motor.transform.TransformPoint (targetLocal);
				Vector3 targetDirection = targetWorld - motor.transform.position;

				if (targetDirection.sqrMagnitude > 1) { // Optimize for vectors with magnitude <= 1
						targetDirection.Normalize ();
				}
				// The 0.2 scale keeps wandering a small push beside Seek, which adds up to a full
				// unit.
				motor.movementDirection += targetDirection * 0.2f;
		}
}
