using UnityEngine;

[System.Serializable]
public class Indicator : MonoBehaviour
{
    /// <summary>
    /// Phase in radians.
    /// </summary>
    private float cnt;

    public virtual void Start()
    {
        cnt = 0;
    }

    public virtual void Update()
    {

        // Phase grows 5 radians per second; Mathf.Sin takes radians, so 360 is not one period.
        cnt += Time.deltaTime * 5;
        if (cnt > 360) cnt = 0;

        // マーカーを上下に動かす処理
        transform.localPosition += transform.up * Mathf.Sin(cnt) * 0.7f;

    }
}
