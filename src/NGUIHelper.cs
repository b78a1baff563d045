/// <summary>
/// Instantiates a GameObject prefab from a Resources path under parent and returns it.
/// </summary>
[System.Serializable]
public class NGUIHelper : UnityEngine.MonoBehaviour
{
	public static UnityEngine.GameObject addToParentFromResources(UnityEngine.GameObject parent, string res)
	{
		UnityEngine.GameObject obj = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(res, typeof(UnityEngine.GameObject)));
		obj.transform.parent = parent.transform;
		// Reset after parenting, which keeps the world pose, so the child sits at the parent's
		// origin with unit scale and no rotation.
		obj.transform.localPosition = UnityEngine.Vector3.zero;
		obj.transform.localScale = UnityEngine.Vector3.one;
		obj.transform.localRotation = UnityEngine.Quaternion.identity;
		return obj;
	}
}
