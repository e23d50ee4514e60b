// Stands in for NGUI's UISlider: a slider whose value stays within 0..1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public float rawValue = 1f;

    public float sliderValue
    {
        get { return rawValue; }
        set { rawValue = Mathf.Clamp01(value); }
    }
}
