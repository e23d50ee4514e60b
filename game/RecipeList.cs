using System.Collections.Generic;

// A list of recipe file names.
public class RecipeList
{
    /// <summary>
    /// Read without a null check by RecipeMgr and RecipeSelectionAnimControl.
    /// </summary>
    public List<string> RecipeNames;
}
