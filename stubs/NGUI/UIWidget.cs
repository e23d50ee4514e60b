// Stands in for NGUI's UIWidget: the base of labels and sprites, holding their colour.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    // NGUI snaps the widget to whole pixels; without art sizes only the position is snapped.
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        transform.localPosition = pos;
    }
}
