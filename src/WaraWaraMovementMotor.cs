/*
 * Physics motor that each FixedUpdate consumes the summed movementDirection, turns the rigidbody
 * about the vertical axis and drives it forward. It keeps its velocity between 90 and 120 degrees
 * off course, brakes beyond that, and drops robots back from height 10 near the origin once they
 * pass 15 units out. Collisions go to the handler as robotCollide.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class WaraWaraMovementMotor : MovementMotor
{
		public float walkingSpeed;
		public float turningSpeed;
		[HideInInspector]public GameObject handler;
		public WaraWaraMovementMotor ()
		{
				walkingSpeed = 3.0f;
				turningSpeed = 100.0f;
		}
		public virtual void FixedUpdate ()
		{

				if (movementDirection == Vector3.zero)
						return;
				Vector3 direction = movementDirection;
				// Clearing here makes steering behaviours start a new sum each step.
				movementDirection = Vector3.zero; //clear movement
				direction.Normalize ();
				if (turningSpeed != 0) {
						float angle = AngleAroundAxis (transform.forward, direction, Vector3.up);
						// The clamp limit is turningSpeed converted to radians; with turningSpeed
						// 100 a 30 degree error gives a target of about 1.745 about the up axis.
						Vector3 targetRotate = Vector3.up * Mathf.Clamp (angle, -turningSpeed * Mathf.Deg2Rad, turningSpeed * Mathf.Deg2Rad);
						// Spin changes by at most deltaTime times turningSpeed in radians times 3
						// per step, for smooth turns.
						rigidbody.angularVelocity = Vector3.MoveTowards (rigidbody.angularVelocity, targetRotate, Time.deltaTime * turningSpeed * Mathf.Deg2Rad * 3);
				} else {
						rigidbody.angularVelocity = Vector3.zero;
				}

				if (walkingSpeed != 0) {
						float angle = Vector3.Angle (transform.forward, direction);
						// Between 90 and 120 degrees the velocity is left unchanged.
						if (angle > 120) {
								rigidbody.velocity = rigidbody.velocity * 0.9f;
						} else if (angle < 90) {
								Vector3 targetVelocity = transform.forward * walkingSpeed;
								rigidbody.velocity = Vector3.MoveTowards (rigidbody.velocity, targetVelocity, Time.deltaTime * walkingSpeed * 3);
						}
				} else {
						rigidbody.velocity = rigidbody.velocity * 0.9f;
				}

				if (Vector3.Distance (transform.position, Vector3.zero) > 15) {
						rigidbody.velocity = Vector3.zero;
						// Random.value puts x and z in 0 to 1, so the robot lands near the origin.
						transform.position = new Vector3 (Random.value, 10, Random.value);
				}
		}
		/// <summary>
		/// Removes each direction's component along the axis, takes the unsigned angle, and signs
		/// it by the cross product; forward (0,0,1) to right (1,0,0) about up gives +90.
		/// </summary>
		public static float AngleAroundAxis (Vector3 dirA, Vector3 dirB, Vector3 axis)
		{
				dirA -= Vector3.Project (dirA, axis);
				dirB -= Vector3.Project (dirB, axis);
				float angle = Vector3.Angle (dirA, dirB);
				return angle * (Vector3.Dot (axis, Vector3.Cross (dirA, dirB)) < 0 ? -1 : 1);
		}
		public virtual void  setHandler (GameObject _handler)
		{
				handler = _handler;
		}
		public virtual void  removeHandler ()
		{
				handler = null;
		}
		public virtual void  OnCollisionEnter (Collision other)
		{
				// Without a handler, collisions are ignored.
				if (handler) {
						handler.SendMessage ("robotCollide", other);
				}
		}
}
