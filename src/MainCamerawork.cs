/// <summary>
/// Eases the camera between its starting pose, recorded in Awake, and shippingCamera's pose,
/// choosing each frame by isShipping, so flipping the flag animates the move either way.
/// </summary>
[System.Serializable]
public class MainCamerawork : UnityEngine.MonoBehaviour
{
	private UnityEngine.Vector3 defaultPosition;
	
	private UnityEngine.Quaternion defaultRotation;
	
	public UnityEngine.Transform shippingCamera;
	
	public bool isShipping;
	
	public float positionDamping;
	
	public float rotationDamping;
	
	public virtual void Awake()
	{
		defaultPosition = transform.position;
		defaultRotation = transform.rotation;
	}
	
	public virtual void Update()
	{
		if (isShipping)
		{
			// Each frame closes damping*deltaTime of the gap: damping 3 at 60 fps covers 5%, so
			// motion slows near the target; a product of 1 or more snaps.
			transform.position = UnityEngine.Vector3.Lerp(transform.position, shippingCamera.position, positionDamping * UnityEngine.Time.deltaTime);
			transform.rotation = UnityEngine.Quaternion.Lerp(transform.rotation, shippingCamera.rotation, rotationDamping * UnityEngine.Time.deltaTime);
		}
		else
		{
			transform.position = UnityEngine.Vector3.Lerp(transform.position, defaultPosition, positionDamping * UnityEngine.Time.deltaTime);
			transform.rotation = UnityEngine.Quaternion.Lerp(transform.rotation, defaultRotation, rotationDamping * UnityEngine.Time.deltaTime);
		}
	}
}
