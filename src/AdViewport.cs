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
			// Banner height as a screen fraction when scaled to full width, e.g. 50*640/320/960 ≈
			// 0.104.
			float height = 1f * AdSize.IPHONE_HEIGHT * UnityEngine.Screen.width / AdSize.IPHONE_WIDTH / UnityEngine.Screen.height;
			UnityEngine.Rect rect = camera.rect;
			rect.height = height;
			camera.rect = rect;
			// Pins the ad camera to the top edge of the screen; Android keeps its full viewport.
			float y = 1 - camera.rect.height;
			UnityEngine.Rect rect2 = camera.rect;
			rect2.y = y;
			camera.rect = rect2;
			UnityEngine.Debug.Log("iPhone AdView Size");
		}
		else
		{
			float height2 = 1f * AdSize.IPHONE_HEIGHT * UnityEngine.Screen.width / AdSize.IPHONE_WIDTH / UnityEngine.Screen.height;
			UnityEngine.Rect rect3 = camera.rect;
			rect3.height = height2;
			camera.rect = rect3;
			float y2 = 1 - camera.rect.height;
			UnityEngine.Rect rect4 = camera.rect;
			rect4.y = y2;
			camera.rect = rect4;
		}
	}
	
	public virtual void Main()
	{
	}
}
