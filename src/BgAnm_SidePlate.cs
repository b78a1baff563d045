/// <summary>
/// Sways this object along X around its start by Sin(t)/2, within ±0.5 units, with t in seconds;
/// start position and timer are static, shared by all instances.
/// </summary>
[System.Serializable]
public class BgAnm_SidePlate : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static UnityEngine.Vector3 startPosition;
	
	[System.NonSerialized]
	public static float cnt;
	
	public virtual void Start()
	{
		startPosition = transform.position;
	}
	
	public virtual void Update()
	{
		cnt += UnityEngine.Time.deltaTime;
		if (cnt > 360) cnt = 0;
		transform.position = startPosition + UnityEngine.Vector3.right * UnityEngine.Mathf.Sin(cnt) / 2;
	}
}
