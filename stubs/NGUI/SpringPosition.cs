// Stands in for NGUI's SpringPosition: springs its transform's localPosition toward a target.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        // as NGUIMath.SpringLerp: per millisecond, close 0.001 * strength of the remaining gap
        int ms = Mathf.RoundToInt(Time.deltaTime * 1000f);
        float step = 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), ms);
        Vector3 pos = Vector3.Lerp(transform.localPosition, target, step);
        if ((pos - target).sqrMagnitude < 0.01f)
        {
            pos = target;
            enabled = false;
        }
        transform.localPosition = pos;
    }
}
