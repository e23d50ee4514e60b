using System;
using UnityEngine;

/// <summary>
/// One slice to adjust after a cut: its sprite gets the cut state and/or it moves to the target position.
/// </summary>
[Serializable]
public class SliceAdjustment
{
    public Transform TransformToAdjust;
    public Vector3 TargetPosition;
    public bool ReplaceSprite;
    public bool ChangeTransform;
}
