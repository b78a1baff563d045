using UnityEngine;

[System.Serializable]
public class Flee : MonoBehaviour
{
		public MovementMotor motor;
		public Transform targetObject;
		public Flee ()
		{
		}
		public virtual void Update ()
		{
				if (!motor || !targetObject)
						return;
				// Seek's pull turned around: a full-strength push straight away from the target.
				Vector3 vector = motor.transform.position - targetObject.position;
				vector.Normalize ();
				motor.movementDirection += vector;
		}
}
