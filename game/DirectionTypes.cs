// Direction of an interaction (e.g. a drag to the left puts an object into the kitchen's target).
public enum DirectionTypes
{
    /// <summary>
    /// None is the first member, so it is the default value (0).
    /// </summary>
    None,
    Left,
    Right,
    Up,
    Down
}
