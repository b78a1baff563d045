// Stand-in for the NGUI widget library's tweens (not available here): they move a value from `from` to `to` over `duration` seconds of frame time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;

	// 0 at `from`, 1 at `to`; direction +1 plays forward, -1 backward.
	public float factor;
	public int direction = 1;
	float waited;

	protected abstract void Sample(float t);

	public virtual void Update()
	{
		if (waited < delay) { waited += Time.deltaTime; return; }
		factor = duration > 0f ? Mathf.Clamp01(factor + direction * Time.deltaTime / duration) : (direction > 0 ? 1f : 0f);
		Sample(factor);
		if ((direction > 0 && factor >= 1f) || (direction < 0 && factor <= 0f))
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	// Runs toward `to` (forward) or back toward `from`, from where the tween stands now.
	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		waited = 0f;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float t)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, t);
	}

	// Fades the widget on go from its current color to color.
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tc = go.GetComponent<TweenColor>();
		if (tc == null) tc = go.AddComponent<TweenColor>();
		UIWidget w = go.GetComponent<UIWidget>();
		tc.from = w != null ? w.color : color;
		tc.to = color;
		tc.duration = duration;
		tc.delay = 0f;
		tc.factor = 0f;
		tc.Play(true);
		return tc;
	}
}

// Eases the object's local position toward target.
public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public virtual void Update()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
		if (Vector3.Distance(transform.localPosition, target) < 0.01f)
		{
			transform.localPosition = target;
			enabled = false;
		}
	}
}

// On click plays every tween on tweenTarget forward or backward (e.g. a dialog's close button shrinks it).
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public bool forward = true;

	void OnClick()
	{
		if (!enabled) return;
		GameObject t = tweenTarget != null ? tweenTarget : gameObject;
		foreach (Component c in t.GetComponents(typeof(UITweener))) ((UITweener)c).Play(forward);
	}
}
