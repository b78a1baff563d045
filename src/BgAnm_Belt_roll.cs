/// <summary>
/// Rocks this object about its X axis from 0 to -90 degrees over 0.6 s, then snaps back; the timer
/// and start rotation are static, shared by every instance.
/// </summary>
[System.Serializable]
public class BgAnm_Belt_roll : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static float beltmov;
	
	[System.NonSerialized]
	public static UnityEngine.Quaternion startRotation;
	
	public virtual void Start()
	{
		UnityEngine.Application.targetFrameRate = 60;
		startRotation = transform.rotation;
	}
	
	public virtual void Update()
	{
		beltmov += UnityEngine.Time.deltaTime;
		if (beltmov > 0.6f) beltmov = 0;
		transform.rotation = startRotation * UnityEngine.Quaternion.AngleAxis(beltmov * -150, UnityEngine.Vector3.right);
	}
}
