// Size class of a kitchen object's slot (chooses the matching interaction guide).
public enum SlotSize
{
    /// <summary>
    /// Small is the default value (0) of any unset SlotSize field.
    /// </summary>
    Small,
    Medium,
    Large
}
