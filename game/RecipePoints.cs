using System.Collections.Generic;

/// <summary>
/// The best result of a recipe, stored in the player profile.
/// RecipeNameId is the recipe's file name (e.g. "Recipe_1_Homemade_Pizza").
/// </summary>
public class RecipePoints
{
	public string RecipeNameId;
	public float RecipeScore;
	public int RecipeStars;
	/// <summary>
	/// Starts empty, never null, for a new instance; deserialized data replaces it.
	/// </summary>
	public List<RecipePartPoints> RecipePartPoints = new List<RecipePartPoints>();
}
