/*
 * Shows an achievement label that slides in, waits three seconds, fades out and then destroys its
 * own object. setNotification starts the sequence, and the two later methods carry its next steps.
 */
using UnityEngine;
using System.Collections;

public class AchievementNotification : MonoBehaviour {
	public AudioClip sound;
	
	public TweenPosition appearAnim;
	public TweenColor fadeOutAnim;
	
	public UILabel text;
	
	public virtual void setNotification(string label) {
		text.text = label;
		
		appearAnim.from = transform.localPosition;
		appearAnim.to = transform.localPosition;
		
		// Only x and z of the start point change, so the label slides in from x = -150 at its own
		// height.
		appearAnim.from.x = -150;
		appearAnim.from.z = -300;
	
		appearAnim.enabled = true;
		
		
		NGUITools.PlaySound(sound, 1.0f);
	}
	
	public virtual IEnumerator onEndAppearAnim() {
		yield return new WaitForSeconds(3);

		fadeOutAnim.enabled = true;
	}
	
	public virtual void onEndFadeOutAnim() {
		Destroy(gameObject);
	}
}
