/*
 * Pushes any collider tagged Robot along world +x at conveySpeed units per second for as long as
 * it stays inside this trigger.
 */
using UnityEngine;
[System.Serializable]
public class BeltConveyor:MonoBehaviour
{
	public float conveySpeed;
	
	public BeltConveyor(){
		conveySpeed = 1.0f;
	}
	
	public virtual void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "Robot"){
			var position = other.transform.position;
			position.x = position.x + (conveySpeed * Time.deltaTime);
			other.transform.position = position;
		}
	}
}
