/// <summary>
/// Bobs this object vertically by Sin(t)/6, within ±1/6 unit, t starting at 180 and rising 1.5 per
/// second; start position and t are static and shared.
/// </summary>
[System.Serializable]
public class BgAnm_UpPlate : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static UnityEngine.Vector3 startPosition;
	
	[System.NonSerialized]
	public static float cnt = 180;
	
	public virtual void Start()
	{
		startPosition = transform.position;
	}
	
	public virtual void Update()
	{
		cnt += UnityEngine.Time.deltaTime * 1.5f;
		if (cnt > 360) cnt = 0;
		transform.position = startPosition + UnityEngine.Vector3.up * UnityEngine.Mathf.Sin(cnt) / 6;
	}
}
