// Stands in for NGUI's UIButtonPlayAnimation: a button component the game switches on and off.
using UnityEngine;

public class UIButtonPlayAnimation : MonoBehaviour
{
}
