/// <summary>
/// Spins this object about its Z axis at leftRoll (10) degrees per second, direction chosen per
/// instance by rollSwitch; angle, rate and start rotation are static and shared by all instances.
/// </summary>
[System.Serializable]
public class BgAnm_Gear : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static float beltmov;
	
	[System.NonSerialized]
	public static UnityEngine.Quaternion startRotation;
	
	public bool rollSwitch;
	
	[System.NonSerialized]
	public static float leftRoll = 10;
	
	[System.NonSerialized]
	public static float cnt;
	
	public virtual void Start()
	{
		startRotation = transform.rotation;
	}
	
	public virtual void Update()
	{
		beltmov += UnityEngine.Time.deltaTime * leftRoll;
		// Angle wraps to 0 after 360 degrees.
		beltmov = (beltmov <= 360 ? beltmov : 0);
		cnt = (!rollSwitch ? -1 : 1);
		transform.rotation = startRotation * UnityEngine.Quaternion.AngleAxis(beltmov * cnt, UnityEngine.Vector3.forward);
	}
}
