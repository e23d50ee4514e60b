// Balancing data of the help text shown for a recipe action.
public class PreviewHelpBalancingData
{
    /// <summary>
    /// Filled from a balancing file; DescriptionId identifies the help text to show for the action.
    /// </summary>
    public string DescriptionId;
}
