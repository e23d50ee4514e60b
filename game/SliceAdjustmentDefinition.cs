using System;
using System.Collections.Generic;

/// <summary>
/// The adjustments of the slices after one cut step of a draw interaction.
/// </summary>
[Serializable]
public class SliceAdjustmentDefinition
{
    /// <summary>
    /// Starts as an empty list rather than null, so callers can iterate it directly.
    /// </summary>
    public List<SliceAdjustment> AdjustmentsPerStep = new List<SliceAdjustment>();
}
