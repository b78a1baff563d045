/// <summary>
/// Scales a UIDraggableCamera on this object by the UIRoot's manualHeight over the screen height,
/// with an extra 1.6 factor on Android, and scales its momentum by the inverse ratio.
/// </summary>
[System.Serializable]
public class UIDragCameraFix : UnityEngine.MonoBehaviour
{
	public UIRoot guiRoot;
	
	public virtual void Start()
	{
		float adj = 1f;
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) adj = 1.6f;
		UIDraggableCamera draggableCamera = (UIDraggableCamera) this.gameObject.GetComponent(typeof(UIDraggableCamera));
		// manualHeight 960 on a 480 px screen doubles both scale axes and halves momentumAmount;
		// momentum leaves out the Android factor.
		draggableCamera.scale.x = draggableCamera.scale.x * (adj * guiRoot.manualHeight / UnityEngine.Screen.height);
		draggableCamera.scale.y = draggableCamera.scale.y * (adj * guiRoot.manualHeight / UnityEngine.Screen.height);
		draggableCamera.momentumAmount = draggableCamera.momentumAmount * (1f * UnityEngine.Screen.height / guiRoot.manualHeight);
	}
}
