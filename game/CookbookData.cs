using System.Collections.Generic;

// Balancing data of a cookbook: the app it belongs to, its recipes and the recipes it previews.
public class CookbookData
{
    public string AppId;
    public string NameId;
    public string AtlasNameId;
    public RecipeType Type;
    public RecipeList Recipes;
    public RecipeList PreviewRecipeList;

    /// <summary>
    /// Creates missing parts in place, so callers always get a non-null list, and later calls share
    /// it.
    /// </summary>
    public RecipeList GetRecipes()
    {
        if (Recipes == null)
        {
            Recipes = new RecipeList();
        }

        if (Recipes.RecipeNames == null)
        {
            Recipes.RecipeNames = new List<string>();
        }

        return Recipes;
    }
}
