/*
 * Coordinates a robot's behaviours. It keeps the collider off for 1.5 seconds after start, turns
 * seek off near the origin or its target, and starts the action when a randomized countdown runs
 * out. Trigger contact turns on flee from other robots or the machine, and seek toward the center
 * on the background.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class WaraWaraAI : MonoBehaviour
{
		public Seek seek;
		public Wander wander;
		public Flee flee;
		public Action action;
		public float actionTime;
		public float currentActionTime;
		public bool updateTriggerState;
		public WaraWaraAI ()
		{
		}
		public virtual void Start ()
		{
				// Randomizes the countdown to between half and one and a half times actionTime; 10
				// gives 5 to 15 seconds.
				currentActionTime = actionTime + actionTime * Random.Range (-0.5f, 0.5f);
				if (gameObject.collider) {
						gameObject.collider.enabled = false;
						StartCoroutine (activateColliderDelay ());
				}
		}
		public virtual IEnumerator activateColliderDelay ()
		{
				yield return new WaitForSeconds (1.5f);
				if (gameObject.collider) gameObject.collider.enabled = true;
				yield break;
		}
		public virtual void Update ()
		{
				if (seek) {
						// Seek stops within 3 units of the world origin, or within 2 units of a
						// target that is not the origin.
						if (Vector3.Distance (transform.position, Vector3.zero) < 3) {
								seek.enabled = false;
						} else
								if (seek.movementTarget != Vector3.zero && Vector3.Distance (seek.motor.transform.position, seek.movementTarget) <= 2) {
										seek.enabled = false;
								}
				}
				if (!action.enabled) {
						currentActionTime -= Time.deltaTime;
						if (currentActionTime <= 0) {
								actionNow ();
						}
				}
				// Clearing the flag here lets only the first OnTriggerStay between two Updates
				// take effect.
				updateTriggerState = false;
		}
		public virtual void OnTriggerStay (Collider other)
		{
				if (updateTriggerState) {
						return;
				}
				if (!flee.enabled) {
						//flee
						if (other.gameObject.tag == "Robot") {
								flee.targetObject = other.gameObject.transform;
								flee.enabled = true;
						} else {
								if (other.gameObject.tag == "Machine") {
										flee.targetObject = other.gameObject.transform;
										flee.enabled = true;
								}
						}
				}
				//search for center
				if (!seek.enabled && other.gameObject.tag == "Background") {
						seek.movementTarget = Vector3.zero;
						seek.enabled = true;
				}
				updateTriggerState = true;
		}
		public virtual void OnTriggerExit (Collider other)
		{
				// Any collider leaving clears flee, not only the one being fled.
				flee.enabled = false;
				flee.targetObject = null;
		}
		public virtual void actionNow ()
		{
				if (action.enabled) return;
				action.enabled = true;
				// The countdown restarts only when an action actually starts.
				currentActionTime = actionTime + actionTime * Random.Range (-0.5f, 0.5f);
		}

}
