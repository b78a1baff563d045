/// <summary>
/// Static helpers that restyle an NGUI button through the first UISlicedSprite and UILabel among
/// its children, switch its input by toggling its collider, and attach named icon children. lock,
/// NG and newIcon look an icon up by child name and instantiate it from Resources only when absent,
/// so repeated calls reuse one icon; unlock, removeNG and removeNew destroy it by that same name.
/// </summary>
[System.Serializable]
public class ButtonUtil : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static UnityEngine.Color DisableColor = new UnityEngine.Color(0.3f, 0.3f, 0.3f, 1);
	
	/// <summary>
	/// Fades the background sprite to color over 0.3 seconds when animation is set and the button
	/// is active, otherwise sets it at once; either way the collider goes off so the button stops
	/// receiving clicks.
	/// </summary>
	public static void disable(UnityEngine.GameObject button, UnityEngine.Color color, bool animation)
	{
		if (animation && button.active)
		{
			TweenColor.Begin(((UISlicedSprite) button.GetComponentInChildren(typeof(UISlicedSprite))).gameObject, 0.3f, color);
		}
		else
		{
			UISlicedSprite component = (UISlicedSprite) button.GetComponentInChildren(typeof(UISlicedSprite));
			if (component)
			{
				component.color = color;
			}
		}

		button.collider.enabled = false;
	}
	
	/// <summary>
	/// Counterpart of disable that turns the collider back on; here the tween runs whenever
	/// animation is set, without checking that the button is active.
	/// </summary>
	public static void enable(UnityEngine.GameObject button, UnityEngine.Color color, bool animation)
	{
		if (animation)
		{
			TweenColor.Begin(((UISlicedSprite) button.GetComponentInChildren(typeof(UISlicedSprite))).gameObject, 0.3f, color);
		}
		else
		{
			UISlicedSprite component = (UISlicedSprite) button.GetComponentInChildren(typeof(UISlicedSprite));
			if (component)
			{
				component.color = color;
			}
		}

		button.collider.enabled = true;
	}
	
	/// <summary>
	/// Swaps the background sprite's name; does nothing when no UISlicedSprite child exists.
	/// </summary>
	public static void chengeSprite(UnityEngine.GameObject button, string spriteName)
	{
		UISlicedSprite component = (UISlicedSprite) button.GetComponentInChildren(typeof(UISlicedSprite));
		if (component)
		{
			component.spriteName = spriteName;
		}
	}
	
	/// <summary>
	/// The label helpers change only the first UILabel child and do nothing when there is none.
	/// </summary>
	public static void setLabel(UnityEngine.GameObject button, string label)
	{
		UILabel component = (UILabel) button.GetComponentInChildren(typeof(UILabel));
		if (component)
		{
			component.text = label;
		}
	}
	
	public static void setLabelWithColor(UnityEngine.GameObject button, string label, UnityEngine.Color color)
	{
		UILabel component = (UILabel) button.GetComponentInChildren(typeof(UILabel));
		if (component)
		{
			component.text = label;
			component.color = color;
		}
	}
	
	public static void setLabelColor(UnityEngine.GameObject button, UnityEngine.Color color)
	{
		UILabel component = (UILabel) button.GetComponentInChildren(typeof(UILabel));
		if (component)
		{
			component.color = color;
		}
	}
	
	/// <summary>
	/// Reparents icon under the button at (x, y) in button space, keeping its own z, scale and
	/// rotation; returns the same transform.
	/// </summary>
	public static UnityEngine.Transform addIcon(UnityEngine.GameObject button, UnityEngine.Transform icon, UnityEngine.Vector2 position)
	{
		// Saved first because assigning a parent keeps the world transform, which rewrites local
		// scale, position and rotation relative to the button.
		UnityEngine.Vector3 scale = icon.localScale;
		float z = icon.localPosition.z;
		UnityEngine.Quaternion rotation = icon.localRotation;
		icon.parent = button.transform;
		icon.transform.localPosition = new UnityEngine.Vector3(position.x, position.y, z);
		icon.localScale = scale;
		icon.transform.localRotation = rotation;
		UISlicedSprite background = (UISlicedSprite) button.GetComponentInChildren(typeof(UISlicedSprite));
		if (background)
		{
			UISprite sprite = (UISprite) icon.GetComponent(typeof(UISprite));
			// One depth above the background so the icon draws over it.
			sprite.depth = background.depth + 1;
		}
		return icon;
	}
	
	public static UnityEngine.Transform addIcon(UnityEngine.GameObject button, UnityEngine.Transform icon)
	{
		return addIcon(button, icon, UnityEngine.Vector2.zero);
	}
	
	/// <summary>
	/// Greys the background and label with DisableColor, turns input off, and adds a LockIcon if
	/// the button has none; returns the icon.
	/// </summary>
	public static UnityEngine.Transform @lock(UnityEngine.GameObject button)
	{
		disable(button, DisableColor, false);
		setLabelColor(button, DisableColor);
		UnityEngine.Transform lockIcon = button.transform.FindChild("LockIcon");
		if (!lockIcon)
		{
			lockIcon = (UnityEngine.Transform) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("GUI/LockIcon", typeof(UnityEngine.Transform)));
			addIcon(button, lockIcon);
			lockIcon.name = "LockIcon";
		}

		return lockIcon;
	}
	
	/// <summary>
	/// Looks the icon up first, restores white background and label, then destroys the icon if one
	/// was found.
	/// </summary>
	public static void unlock(UnityEngine.GameObject button)
	{
		UnityEngine.Transform lockIcon = button.transform.FindChild("LockIcon");
		disable(button, UnityEngine.Color.white, false);
		setLabelColor(button, UnityEngine.Color.white);
		if (lockIcon)
		{
			UnityEngine.Object.Destroy(lockIcon.gameObject);
		}
	}
	
	/// <summary>
	/// Find-or-create for NGIcon at position: the new copy is renamed so later calls and removeNG
	/// find it instead of making a second one.
	/// </summary>
	public static UnityEngine.Transform NG(UnityEngine.GameObject button, UnityEngine.Vector2 position)
	{
		UnityEngine.Transform ng = button.transform.FindChild("NGIcon");
		if (!ng)
		{
			ng = (UnityEngine.Transform) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("GUI/NGIcon", typeof(UnityEngine.Transform)));
			addIcon(button, ng, position);
			ng.name = "NGIcon";
		}

		return ng;
	}
	
	public static void removeNG(UnityEngine.GameObject button)
	{
		UnityEngine.Transform ng = button.transform.FindChild("NGIcon");
		if (ng)
		{
			UnityEngine.Object.Destroy(ng.gameObject);
		}
	}
	
	/// <summary>
	/// Same find-or-create pattern with NewIcon, which removeNew destroys.
	/// </summary>
	public static UnityEngine.Transform newIcon(UnityEngine.GameObject button, UnityEngine.Vector2 position)
	{
		UnityEngine.Transform n = button.transform.FindChild("NewIcon");
		if (!n)
		{
			n = (UnityEngine.Transform) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("GUI/NewIcon", typeof(UnityEngine.Transform)));
			addIcon(button, n, position);
			n.name = "NewIcon";
		}

		return n;
	}
	
	public static void removeNew(UnityEngine.GameObject button)
	{
		UnityEngine.Transform n = button.transform.FindChild("NewIcon");
		if (n)
		{
			UnityEngine.Object.Destroy(n.gameObject);
		}
	}
}
