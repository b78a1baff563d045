/// <summary>
/// Each belt keeps its own timer and position, and snaps back to its own start.
/// </summary>
[System.Serializable]
public class BgAnm_Belt_move : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public float beltmov;
	
	[System.NonSerialized]
	public UnityEngine.Vector3 nowPosition;
	
	[System.NonSerialized]
	public UnityEngine.Vector3 startPosition;
	
	public virtual void Start()
	{
		nowPosition = transform.position;
		startPosition = transform.position;
	}
	
	public virtual void Update()
	{
		beltmov += UnityEngine.Time.deltaTime;
		nowPosition += UnityEngine.Vector3.right * UnityEngine.Time.deltaTime;
		// Every 0.6 s of accumulated time the belt jumps back to its start, giving a looping
		// conveyor.
		if (beltmov > 0.6f)
		{
			nowPosition = startPosition;
			beltmov = 0;
		}
		transform.position = nowPosition;
	}
}
