// Consistency of a kitchen object (Fill: rendered as a filling with a fill height).
public enum KitchenObjectConsitency
{
    /// <summary>
    /// Serialized by value, so add new members at the end instead of reordering.
    /// </summary>
    Solid,
    Fill
}
