using System.Text.RegularExpressions;

/// <summary>
/// Turns recipe file names (e.g. "Recipe_1_Homemade_Pizza") and the current part into localization keys and texts.
/// The key of a recipe file drops "Recipe_&lt;n&gt;_" and the underscores and is lower-case ("homemadepizza").
/// </summary>
public static class LocaConverter
{
	/// <summary>
	/// The pattern is anchored and ignores case, so only a leading "Recipe_&lt;n&gt;_" or
	/// "recipe_&lt;n&gt;_" is removed.
	/// </summary>
	private static readonly Regex m_RecipePrefix = new Regex("^Recipe_[0-9]+_", RegexOptions.IgnoreCase);

	public static string GetRecipeNameByFilename(string fileName)
	{
		return LocaHelper.Tr("gen_lbl_" + GetRecipeKey(fileName));
	}

	public static string GetRecipeOverviewTextByFilename(string fileName)
	{
		return LocaHelper.Tr(GetRecipeOverviewIdentByFilename(fileName));
	}

	public static string GetRecipeOverviewIdentByFilename(string fileName)
	{
		return "mro_txt_" + GetRecipeKey(fileName);
	}

	public static string GetRecipeDetailTextByFilename(string fileName)
	{
		return LocaHelper.Tr("mrd_txt_" + GetRecipeKey(fileName));
	}

	/// <summary>
	/// The recipe's key as the mcr_txt_final_… keys end in: "gen_lbl_homemadepizza" -> "homemadepizza".
	/// </summary>
	public static string GetRecipeNameForAudio(string recipeNameId)
	{
		if (recipeNameId != null && recipeNameId.StartsWith("gen_lbl_"))
		{
			return recipeNameId.Substring("gen_lbl_".Length);
		}
		// Anything without "gen_lbl_", null included, goes through GetRecipeKey, and null gives
		// "".
		return GetRecipeKey(recipeNameId);
	}

	public static string GetRecipePartName(string partNameId)
	{
		return LocaHelper.Tr(partNameId);
	}

	/// <summary>
	/// The key of the current part's text: "mcp_txt_homemadepizza_part01".
	/// </summary>
	public static string GetActualPartIdent()
	{
		Recipe recipe = RecipeMgr.m_ActualRecipe;
		// Part index 0 gives "_part01". From index 9 on, the number has three digits ("_part010").
		return "mcp_txt_" + GetRecipeKey(recipe.GetRecipeName()) + "_part0" + (recipe.m_CurrentPartIndex + 1);
	}

	public static string GetActualPartText()
	{
		return LocaHelper.Tr(GetActualPartIdent());
	}

	private static string GetRecipeKey(string fileName)
	{
		if (string.IsNullOrEmpty(fileName))
		{
			return string.Empty;
		}
		// The prefix goes first because its pattern needs the underscores:
		// "Recipe_1_Homemade_Pizza" becomes "Homemade_Pizza", then "homemadepizza".
		return m_RecipePrefix.Replace(fileName, string.Empty).Replace("_", string.Empty).ToLowerInvariant();
	}
}
