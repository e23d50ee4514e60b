using System.Collections.Generic;

// Balancing data of a recipe step: its actions, played one after another.
public class RecipeStepBalancingData
{
    public string NameId;
    /// <summary>
    /// May be null; the step then has no actions and finishes at once.
    /// </summary>
    public List<RecipeActionBalancingData> Actions;
}
