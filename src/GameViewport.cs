/// <summary>
/// Shrinks this object's camera height to the part of the screen left after the top banner strip
/// AdViewport takes, keeping the rect's y; on Android it only logs.
/// </summary>
[System.Serializable]
public class GameViewport : UnityEngine.MonoBehaviour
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
			// At 640x960 the banner is 50*640/320=100 px, so height is (960-100)/960≈0.896; 1f
			// keeps the arithmetic in floats.
			float height = (UnityEngine.Screen.height - 1f * AdSize.IPHONE_HEIGHT * UnityEngine.Screen.width / AdSize.IPHONE_WIDTH) / UnityEngine.Screen.height;
			UnityEngine.Rect rect = camera.rect;
			rect.height = height;
			camera.rect = rect;
			UnityEngine.Debug.Log("iPhone GameView Size");
		}
		else
		{
			float height = (UnityEngine.Screen.height - 1f * AdSize.IPHONE_HEIGHT * UnityEngine.Screen.width / AdSize.IPHONE_WIDTH) / UnityEngine.Screen.height;
			UnityEngine.Rect rect = camera.rect;
			rect.height = height;
			camera.rect = rect;
		}
	}
}
