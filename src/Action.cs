using UnityEngine;
using System.Collections;

[System.Serializable]
public class Action : MonoBehaviour
{
		public Animation anim;
		public float duration;
		public Action ()
		{
		}
		// WaraWaraAI enables the action now and then; each enabling plays it once.
		public virtual void OnEnable ()
		{
				StartCoroutine (actionOnce ());
		}
		// Plays the "action" clip for duration seconds, then walks on and switches itself off.
		public virtual IEnumerator actionOnce ()
		{
				anim.CrossFade ("action");
				yield return new WaitForSeconds (duration);
				anim.CrossFade ("walk");
				enabled = false;
		}
		public virtual void Update ()
		{
		}
}
