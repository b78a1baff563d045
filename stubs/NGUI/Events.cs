// Stand-in for the NGUI widget library's event and layout helpers (not available here). The host delivers events by SendMessage: "OnClick", "OnPress"(bool), "OnDrag"(Vector2).
using UnityEngine;

// Sends functionName (with this button's object as argument) to target, or to its own object when target is null.
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }

	void OnPress(bool isPressed)
	{
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject t = target != null ? target : gameObject;
		if (includeChildren) t.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else t.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Passes the events its flags name on to target.
public class UIForwardEvents : MonoBehaviour
{
	public GameObject target;
	public bool onClick, onPress, onDrag;

	void OnClick() { if (onClick && target != null) target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver); }
	void OnPress(bool isPressed) { if (onPress && target != null) target.SendMessage("OnPress", isPressed, SendMessageOptions.DontRequireReceiver); }
	void OnDrag(Vector2 delta) { if (onDrag && target != null) target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver); }
}

// A camera that drags move; scale turns screen pixels into its local units.
public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
	public float momentumAmount = 35f;
	public bool pressed;

	public void Press(bool isPressed) { pressed = isPressed; }

	// The camera moves against the finger, so the content follows it.
	public void Drag(Vector2 delta)
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(p.x - delta.x * scale.x, p.y - delta.y * scale.y, p.z);
	}
}

// Put on a widget: pressing and dragging it drags draggableCamera.
public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnPress(bool isPressed) { if (enabled && draggableCamera != null) draggableCamera.Press(isPressed); }
	void OnDrag(Vector2 delta) { if (enabled && draggableCamera != null) draggableCamera.Drag(delta); }
}

// Lays its children out in cells, maxPerLine to a line (0: all on one line).
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;

	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			int a = maxPerLine > 0 ? i % maxPerLine : i;
			int b = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(a * cellWidth, -b * cellHeight, z)
				: new Vector3(b * cellWidth, -a * cellHeight, z);
		}
	}
}

public static class NGUITools
{
	// There is no sound device: nothing is played.
	public static void PlaySound(AudioClip clip) {}
	public static void PlaySound(AudioClip clip, float volume) {}
}
