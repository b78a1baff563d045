/*
 * Animates one floating receipt that is stacked below earlier ones and slides in from 200 units to
 * the right. One second after appearing it starts a colour tween and rises. It then reports money
 * and quantity to its delegate and destroys itself.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Receipt:MonoBehaviour
{
	public TweenColor tweenColor;
	public TweenPosition appearAnim;
	public TweenPosition dissapearAnim;
	public int money;
	public int quantity;
	public UILabel text;
	public GameObject @delegate;
	[System.NonSerialized]
	public static int stack;
	[System.NonSerialized]
	public static Receipt lastReceipt;
	
	public virtual void setReceipt(Vector3 to, string label, int _money, int _quantity) {
		
		// stack resets only after the newest receipt has finished its disappear animation and
		// cleared lastReceipt.
		if (!lastReceipt) {
			stack = 0;
		}else {
			stack++;
		}
		lastReceipt = this;
		// Lands 30 right, 300 forward in z, and 50 below the target, plus 16 more per stacked
		// receipt. With stack 2 that is 82 below.
		transform.localPosition = to - new Vector3(-30,50+16*stack,-300);
		
		money = _money;
		quantity = _quantity;
		text.text = label;
		
		appearAnim.from =  transform.localPosition;
		appearAnim.to =  transform.localPosition;
		dissapearAnim.from =  transform.localPosition;
		dissapearAnim.to =  transform.localPosition;
		dissapearAnim.to.y = to.y;
		appearAnim.from.x+= 200;
		
		appearAnim.enabled = true;
	}
	
	public virtual IEnumerator onEndAppear() {
		yield return new WaitForSeconds (1.0f);
		dissapearAnim.enabled=true;
		tweenColor.enabled = true;
	}
	
	public virtual void onEndDisappearAnim() {
		if (lastReceipt == this) {
			lastReceipt = null;
		}
		
		@delegate.SendMessage("updateMoneyLabelWithAnim",money);
		@delegate.SendMessage("updateTotalShippingLabelWithAnim",quantity);
		Destroy(this.gameObject);
	}
}
