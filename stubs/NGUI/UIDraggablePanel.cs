// Stands in for NGUI's UIDraggablePanel: a scrollable panel that can be put back where it started.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    private Vector3 m_StartPosition;

    void Awake()
    {
        m_StartPosition = transform.localPosition;
    }

    // Puts the panel back at the local position it had at Awake.
    public void ResetPosition()
    {
        transform.localPosition = m_StartPosition;
    }
}
