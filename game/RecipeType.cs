// Availability of a recipe or a cookbook in the balancing data (cookbooks use it as CookbookType).
public enum RecipeType
{
    /// <summary>
    /// Member names stay lower case as the balancing data uses them.
    /// </summary>
    available,
    locked,
    buy
}
