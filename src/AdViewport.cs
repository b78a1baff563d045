/// <summary>
/// Shrinks this object's camera to a banner-height strip across the top of the screen, the part
/// GameViewport leaves free, sizing it from the iPhone banner on every platform except Android,
/// where it only logs.
/// </summary>
[System.Serializable]
public class AdViewport : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.Camera camera = (UnityEngine.Camera) this.gameObject.GetComponent(typeof(UnityEngine.Camera));
		UnityEngine.RuntimePlatform platform = UnityEngine.Application.platform;
		if (platform == UnityEngine.RuntimePlatform.Android)
		{
			UnityEngine.Debug.Log("Android GameView Size");
		}
		else if (platform == UnityEngine.RuntimePlatform.IPhonePlayer)
		{
			// Banner height scaled to screen width, as a fraction of screen height: at 640x960,
			// 50*640/320=100 px, so 100/960≈0.104; 1f keeps the division in floats.
			float height = 1f * AdSize.IPHONE_HEIGHT * UnityEngine.Screen.width / AdSize.IPHONE_WIDTH / UnityEngine.Screen.height;
			UnityEngine.Rect rect = camera.rect;
			rect.height = height;
			camera.rect = rect;
			// Placing the strip at 1 minus its height pins it to the top edge.
			float y = 1 - camera.rect.height;
			rect.y = y;
			camera.rect = rect;
			UnityEngine.Debug.Log("iPhone AdView Size");
		}
		else
		{
			float height = 1f * AdSize.IPHONE_HEIGHT * UnityEngine.Screen.width / AdSize.IPHONE_WIDTH / UnityEngine.Screen.height;
			UnityEngine.Rect rect = camera.rect;
			rect.height = height;
			camera.rect = rect;
			float y = 1 - camera.rect.height;
			rect.y = y;
			camera.rect = rect;
		}
	}
}
