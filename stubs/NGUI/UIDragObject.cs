// Stands in for NGUI's UIDragObject: drags its target transform.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
    public Transform target;
}
