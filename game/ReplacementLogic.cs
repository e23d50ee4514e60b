// What happens to the initial object and the result when an interaction is done.
public enum ReplacementLogic
{
    /// <summary>
    /// None leaves both objects where they are after the interaction.
    /// </summary>
    None,
    RemoveInitialAndResult,
    ReplaceInitial
}
