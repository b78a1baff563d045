/// <summary>
/// Pages a draggable strip between the transforms in centerPositions, highlighting the matching
/// entry in pagers. While not pressed, Update steps the current index toward whichever neighbouring
/// center is nearer, eases this object toward that center or toward a page requested by a swipe or
/// toPage, and keeps only the current page and its neighbours active. OnPress times each press so a
/// fast release jumps one page. pagers needs an entry for every center; setPanel swaps both arrays
/// and reruns Start.
/// </summary>
[System.Serializable]
public class Carousel : UnityEngine.MonoBehaviour
{
	public UIRoot guiRoot;
	
	public UnityEngine.Transform[] centerPositions;
	
	public UnityEngine.GameObject[] pagers;
	
	public int damping = 5;
	
	public int swipeVelocity = 500;
	
	private bool isDragging;
	
	private int toPageNumber;
	
	private int currentPosition;
	
	private UnityEngine.Vector3 prevPos;
	
	private float deltaTime;
	
	public virtual void Start()
	{
		// Every pager but the first starts black; currentPosition starts at 0, so the first keeps
		// its authored color.
		for (int i = 1; i < pagers.Length; i++)
		{
			UISlicedSprite btn = (UISlicedSprite) pagers[i].GetComponentInChildren(typeof(UISlicedSprite));
			btn.color = UnityEngine.Color.black;
		}

		// -1 means no target page; any other value is an index the strip eases toward.
		toPageNumber = -1;
		prevPos = transform.position;
	}
	
	public virtual void setPanel(UnityEngine.Transform[] panels, UnityEngine.GameObject[] _pagers)
	{
		centerPositions = panels;
		pagers = _pagers;
		Start();
	}
	
	public virtual void Update()
	{
		// Nothing to page; returning also avoids indexing empty arrays.
		if (pagers.Length == 0 || centerPositions.Length == 0) return;
		if (!isDragging)
		{
			float nDist = UnityEngine.Vector3.Distance(centerPositions[currentPosition].position, transform.position);
			float bDist;
			if (currentPosition > 0)
			{
				bDist = UnityEngine.Vector3.Distance(centerPositions[currentPosition - 1].position, transform.position);
			}
			else
			{
				// Large sentinel so the comparison below never steps before page 0; the same holds
				// past the last page.
				bDist = 999999999;
			}

			float fDist;
			if (currentPosition < centerPositions.Length - 1)
			{
				fDist = UnityEngine.Vector3.Distance(centerPositions[currentPosition + 1].position, transform.position);
			}
			else
			{
				fDist = 999999999;
			}

			// Moves at most one page per frame: at page 2, if page 1's center is nearer, the index
			// drops to 1, its pager fades to white and the old one to black over 0.2 s.
			if (nDist > bDist)
			{
				TweenColor.Begin(((UISlicedSprite) pagers[currentPosition].GetComponentInChildren(typeof(UISlicedSprite))).gameObject, 0.2f, UnityEngine.Color.black);
				currentPosition--;
				TweenColor.Begin(((UISlicedSprite) pagers[currentPosition].GetComponentInChildren(typeof(UISlicedSprite))).gameObject, 0.2f, UnityEngine.Color.white);
			}
			else
			{
				if (nDist > fDist)
				{
					TweenColor.Begin(((UISlicedSprite) pagers[currentPosition].GetComponentInChildren(typeof(UISlicedSprite))).gameObject, 0.2f, UnityEngine.Color.black);
					currentPosition++;
					TweenColor.Begin(((UISlicedSprite) pagers[currentPosition].GetComponentInChildren(typeof(UISlicedSprite))).gameObject, 0.2f, UnityEngine.Color.white);
				}
			}

			// Each frame covers damping*deltaTime of the gap, about 5/60≈0.083 at 60 fps, so the
			// motion slows near the center.
			if (toPageNumber == -1) transform.position = UnityEngine.Vector3.Lerp(transform.position, centerPositions[currentPosition].position, damping * UnityEngine.Time.deltaTime); else
			{
				transform.position = UnityEngine.Vector3.Lerp(transform.position, centerPositions[toPageNumber].position, damping * UnityEngine.Time.deltaTime);
				// The target clears once the nearest-center index reaches it, handing control back
				// to the normal ease.
				if (toPageNumber == currentPosition) toPageNumber = -1;
			}

			// Pages more than one away are deactivated and turned back on when they become a
			// neighbour.
			for (int i = 0; i < centerPositions.Length; i++)
			{
				if (i == currentPosition || i == currentPosition + 1 || i == currentPosition - 1)
				{
					if (!centerPositions[i].gameObject.active) centerPositions[i].gameObject.SetActiveRecursively(true);
				}
				else
				{
					if (centerPositions[i].gameObject.active) centerPositions[i].gameObject.SetActiveRecursively(false);
				}
			}

		}
		else
		{
			// Press duration, read by OnPress to compute swipe speed.
			deltaTime += UnityEngine.Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Called on press and release; a press records the start position and zeroes the timer.
	/// </summary>
	public virtual void OnPress(bool isPress)
	{
		isDragging = isPress;
		if (isDragging)
		{
			deltaTime = 0;
			prevPos = transform.localPosition;
		}
		else
		{
			float dist = UnityEngine.Vector3.Distance(prevPos, transform.localPosition);
			// A release is a swipe when average speed beats swipeVelocity and no jump is pending:
			// 120 units in 0.2 s is 600, above the default 500; zero duration is skipped so
			// nothing divides by zero.
			if (deltaTime != 0 && toPageNumber == -1 && dist / deltaTime > swipeVelocity)
			{
				// Movement toward negative x targets the previous page, otherwise the next; at
				// either end no target is set.
				if (prevPos.x - transform.localPosition.x > 0)
				{
					if (currentPosition > 0) toPageNumber = currentPosition - 1;
				}
				else
				{
					if (currentPosition < centerPositions.Length - 1) toPageNumber = currentPosition + 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the sender's name as the page index, so pager objects must be named with integers;
	/// int.Parse throws otherwise.
	/// </summary>
	public virtual void toPage(UnityEngine.GameObject sender)
	{
		toPageNumber = int.Parse(sender.name);
		SpringPosition springPosition = (SpringPosition) this.gameObject.GetComponent(typeof(SpringPosition));
		// Turned off so only the easing in Update moves the strip.
		if (springPosition) springPosition.enabled = false;
	}
}
