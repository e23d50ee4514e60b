using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Operations on the current player: creation, stars, highscores and the availability of recipes and cookbooks.
/// </summary>
public static class PlayerOperations
{
	public static Profile.Player CurrentPlayer
	{
		// Null while no profile is loaded. The methods below treat that as no data.
		get { return ProfileMgr<Profile.Player>.GetProfileMgr().CurrentProfile; }
	}

	/// <summary>
	/// Creates a fresh player (sound and music on, guide markers on, nothing unlocked, no points),
	/// makes it the current profile and saves it.
	/// </summary>
	public static void CreateNewPlayerAndWorld()
	{
		Profile.Player player = new Profile.Player();
		// Same values as Player's field defaults, set explicitly.
		player.SoundSettings = 1;
		player.MusicSettings = 1;
		player.GuidMarkerSettings = GuidMarkerSetting.On.ToString();
		player.GuidMarkerPopup = false;
		player.GuidMarkerPopupEnable = false;
		player.UnlockedRecipies = new List<string>();
		player.RecipePoints = new List<RecipePoints>();

		// Made current before saving, since SaveCurrentProfile saves the current profile.
		ProfileMgr<Profile.Player>.GetProfileMgr().CurrentProfile = player;
		ProfileMgr<Profile.Player>.GetProfileMgr().SaveCurrentProfile();
		Debug.Log("PlayerOperations: new player created");
	}

	/// <summary>
	/// Stars collected in all cookbooks of this app.
	/// </summary>
	public static int GetCollectedStars()
	{
		int stars = 0;
		// Only this app's cookbooks count toward the total.
		foreach (CookbookData cookbook in BalancingDataProvider.GetCookbooks().CookbooksPerApp())
		{
			stars += GetCollectedStarsInCookbook(cookbook);
		}
		return stars;
	}

	/// <summary>
	/// Stars collected in the recipes of a cookbook.
	/// </summary>
	public static int GetCollectedStarsInCookbook(CookbookData cookbook)
	{
		// Any missing level counts as 0 stars.
		if (cookbook == null || cookbook.GetRecipes() == null || cookbook.GetRecipes().RecipeNames == null)
		{
			return 0;
		}

		int stars = 0;
		foreach (string recipeName in cookbook.GetRecipes().RecipeNames)
		{
			// A recipe listed in two cookbooks counts in each.
			stars += GetCollectedStarsInRecipe(recipeName);
		}
		return stars;
	}

	/// <summary>
	/// Stars of the stored best result of a recipe, 0 when there is none.
	/// </summary>
	public static int GetCollectedStarsInRecipe(string recipeName)
	{
		RecipePoints points = GetRecipePointsByNameID(recipeName);
		if (points == null)
		{
			return 0;
		}
		return points.RecipeStars;
	}

	/// <summary>
	/// The type of a cookbook: its balancing type; a locked or buy cookbook becomes available once
	/// the player unlocked it (bought it). No cookbook counts as available.
	/// </summary>
	public static RecipeType GetCookbookType(CookbookData cookbook)
	{
		if (cookbook == null)
		{
			// With no cookbook there is no buy icon, so it counts as available.
			return RecipeType.available;
		}

		// An available cookbook needs no lookup. Unlocking compares names ignoring case.
		if (cookbook.Type != RecipeType.available && IsUnlocked(cookbook.NameId))
		{
			return RecipeType.available;
		}
		return cookbook.Type;
	}

	/// <summary>
	/// The type of a recipe: its balancing type; a locked or buy recipe becomes available once
	/// the player unlocked it (bought it). A recipe without balancing data is locked.
	/// </summary>
	public static RecipeType GetRecipeType(string recipeName)
	{
		RecipeBalancingData data = BalancingDataProvider.GetRecipe(recipeName);
		if (data == null)
		{
			Debug.LogWarning("PlayerOperations: no balancing data for recipe " + recipeName);
			// Unknown recipes come out locked.
			return RecipeType.locked;
		}

		if (data.RecipeType != RecipeType.available && IsUnlocked(recipeName))
		{
			return RecipeType.available;
		}
		return data.RecipeType;
	}

	/// <summary>
	/// The icon (sprite name) of a recipe.
	/// </summary>
	public static string GetRecipeIconName(string recipeName)
	{
		RecipeBalancingData data = BalancingDataProvider.GetRecipe(recipeName);
		if (data == null)
		{
			Debug.LogWarning("PlayerOperations: no icon for recipe " + recipeName);
			// Gives "" here, while GetRecipeIconAtlasName gives null when nothing is found.
			return string.Empty;
		}
		return data.IconName;
	}

	/// <summary>
	/// The atlas holding the recipe icons of a cookbook.
	/// </summary>
	public static string GetRecipeIconAtlasName(string cookbookNameId)
	{
		CookbooksData cookbooks = BalancingDataProvider.GetCookbooks();
		if (cookbooks != null)
		{
			// the cookbooks of this app first, then those of the other apps
			CookbookData cookbook = FindCookbook(cookbooks.CookbooksPerApp(), cookbookNameId);
			if (cookbook == null)
			{
				cookbook = FindCookbook(cookbooks.Cookbooks, cookbookNameId);
			}
			if (cookbook != null)
			{
				return cookbook.AtlasNameId;
			}
		}
		Debug.LogWarning("PlayerOperations: no atlas for cookbook " + cookbookNameId);
		return null;
	}

	/// <summary>
	/// The stored best points of a recipe, null when there are none.
	/// </summary>
	public static RecipePoints GetRecipePointsByNameID(string recipeName)
	{
		Profile.Player player = CurrentPlayer;
		if (player == null || player.RecipePoints == null)
		{
			return null;
		}

		foreach (RecipePoints points in player.RecipePoints)
		{
			// The first match wins. The comparison is ordinal and case-sensitive, unlike
			// IsUnlocked.
			if (points != null && points.RecipeNameId == recipeName)
			{
				return points;
			}
		}
		return null;
	}

	/// <summary>
	/// Replaces the stored points of the recipe by the new ones (the caller checks that they are better
	/// and saves the profile).
	/// </summary>
	public static void SetNewHighscore(RecipePoints recipePoints)
	{
		Profile.Player player = CurrentPlayer;
		if (player == null || recipePoints == null)
		{
			Debug.LogWarning("PlayerOperations: no player or no points for a new highscore");
			return;
		}

		if (player.RecipePoints == null)
		{
			player.RecipePoints = new List<RecipePoints>();
		}

		// Drops null entries and the recipe's old entry, leaving at most one per recipe. Scores
		// are not compared and nothing is saved here.
		player.RecipePoints.RemoveAll(p => p == null || p.RecipeNameId == recipePoints.RecipeNameId);
		player.RecipePoints.Add(recipePoints);
		Debug.Log("PlayerOperations: new highscore for " + recipePoints.RecipeNameId + ": " + recipePoints.RecipeScore + " (" + recipePoints.RecipeStars + " stars)");
	}

	private static CookbookData FindCookbook(List<CookbookData> cookbooks, string nameId)
	{
		if (cookbooks != null)
		{
			foreach (CookbookData cookbook in cookbooks)
			{
				if (cookbook != null && cookbook.NameId == nameId)
				{
					return cookbook;
				}
			}
		}
		return null;
	}

	// the store hands back the lower-cased product id the game asked for (RecipeOverviewAnimControl.BuyButtonClicked)
	private static bool IsUnlocked(string name)
	{
		Profile.Player player = CurrentPlayer;
		// With no player or no list, nothing counts as unlocked.
		return player != null && player.UnlockedRecipies != null && name != null
			&& player.UnlockedRecipies.Exists(unlocked => string.Equals(unlocked, name, System.StringComparison.OrdinalIgnoreCase));
	}
}
