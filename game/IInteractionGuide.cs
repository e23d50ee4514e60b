using UnityEngine;

/// <summary>
/// Base class of the interaction guides (markers showing the player what to do).
/// </summary>
public class IInteractionGuide : MonoBehaviour
{
}
