// Stands in for NGUI's UIFont: a font that can hand on to a replacement font.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public UIFont replacement;
}
