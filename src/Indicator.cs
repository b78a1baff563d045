/*
 * Bobs the object along its own up axis every frame by adding a sine of a steadily growing phase.
 */
using UnityEngine;

[System.Serializable]
public class Indicator : MonoBehaviour
{
    private float phase;

    public virtual void Start()
    {
        phase = 0;
    }

    public virtual void Update()
    {

        // The phase advances five units per second, and Mathf.Sin reads it as radians.
        phase += Time.deltaTime * 5;
        if (phase > 360) phase = 0;

        // マーカーを上下に動かす処理
        transform.localPosition += transform.up * Mathf.Sin(phase) * 0.7f;

    }
}
