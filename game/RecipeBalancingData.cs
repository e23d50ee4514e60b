using System.Collections.Generic;

// Balancing data of a recipe (one file per recipe in Resources/Balancing/Recipes).
public class RecipeBalancingData
{
    // localization key of the recipe's name, e.g. "gen_lbl_homemadepizza"
    public string NameId;
    public RecipeType RecipeType;
    public string BackgroundMusicId;
    public string IconName;
    /// <summary>
    /// Null Parts gives a recipe without parts; see Recipe.Init.
    /// </summary>
    public List<RecipePartBalancingData> Parts;
}
