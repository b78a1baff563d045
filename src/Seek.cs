/*
 * Each frame, adds a pull toward movementTarget, or toward the tracked object when one is set, to
 * the motor's movementDirection.
 */
using UnityEngine;

[System.Serializable]
public class Seek : MonoBehaviour
{
		public MovementMotor motor;
		public Vector3 movementTarget;
		public Transform targetObject;
		public Seek ()
		{
		}
		public virtual void Update ()
		{
				if (!motor)
						return;
				if (targetObject)
						movementTarget = targetObject.position;
				Vector3 vector = movementTarget - motor.transform.position;
				// Longer vectors are cut to length 1, while nearby targets give a weaker pull.
				if (vector.sqrMagnitude > 1) {
						vector.Normalize ();
				}
				motor.movementDirection += vector;
		}
}
