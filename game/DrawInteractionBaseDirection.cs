// Base direction of the lines of a draw pattern.
public enum DrawInteractionBaseDirection
{
    /// <summary>
    /// Horizontal snaps the tool's y to the finished line; Vertical snaps its x.
    /// </summary>
    Horizontal,
    Vertical
}
