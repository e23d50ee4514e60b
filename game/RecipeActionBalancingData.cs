using System.Collections.Generic;

// Balancing data of a recipe action: its interaction modules, played one after another.
public class RecipeActionBalancingData
{
    /// <summary>
    /// Null or empty Moduls makes the action finish as soon as it starts.
    /// </summary>
    public PreviewHelpBalancingData PreviewHelp;
    public List<InteractionModulBalancingData> Moduls;
}
