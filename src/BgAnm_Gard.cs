/// <summary>
/// Eases this object's yaw toward its start minus 30+30*openRate degrees, so -1 rests at start and
/// 1 turns 60; each frame covers openSpeed*deltaTime of the gap.
/// </summary>
[System.Serializable]
public class BgAnm_Gard : UnityEngine.MonoBehaviour
{
	private UnityEngine.Quaternion firstRotation;
	
	private UnityEngine.Quaternion targetRotation;
	
	public int openSpeed = 3;
	
	public float openRate = -1f;
	
	public virtual void Awake()
	{
		firstRotation = transform.rotation;
	}
	
	public virtual void Update()
	{
		targetRotation.eulerAngles = firstRotation.eulerAngles - new UnityEngine.Vector3(0, 30 + 30 * openRate, 0);
		transform.rotation = UnityEngine.Quaternion.Lerp(transform.rotation, targetRotation, openSpeed * UnityEngine.Time.deltaTime);
	}
}
