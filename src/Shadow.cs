/*
 * Pins the object to height 0.09 every frame while keeping its x and z.
 */
using UnityEngine;

[System.Serializable]
public class Shadow : MonoBehaviour
{

		public Shadow ()
		{
		}
		public virtual void Update ()
		{
				float height = 0.09f;
				Vector3 position = transform.position;
				position.y = height;
				transform.position = position;
		}
}
