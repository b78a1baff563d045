// Stand-in for the NGUI widget library's widgets (not available here): they hold what a widget shows; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite {}

public class UITiledSprite : UISprite {}

// Marks a group of widgets; dialogs are parented under it.
public class UIPanel : MonoBehaviour {}

// The top of a widget tree; manualHeight is the screen height in widget units.
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
