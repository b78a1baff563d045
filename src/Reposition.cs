/*
 * Teleports any collider tagged Robot to world point (0, 10, 0) as it enters this trigger.
 */
using UnityEngine;
[System.Serializable]
public class Reposition:MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Robot")
			other.transform.position = new Vector3(0,10,0);
	}
}
