/*
 * Tests profile saving and loading, highscores and star totals, localization lookups and
 * fallbacks, and the choice of ads service by platform. Most tests work directly on
 * PlayerOperations, ProfileMgr, LocaHelper and DIContainer without booting. Only the LocaConverter
 * test boots and starts a recipe. Points builds one recipe result carrying a single part entry
 * with the same score and stars, so part values can be checked after a save and reload.
 */
using System.Collections.Generic;
using Bellanor.SarasCookingClass.Localization;
using UnityEngine;
using Xunit;

// Player profile, services and localization helpers.
public class ProfileAndLocaTests : GameTest
{
	private static RecipePoints Points(string recipe, float score, int stars)
	{
		// The part entry always uses the pizza's first part id, whatever recipe is given.
		var points = new RecipePoints { RecipeNameId = recipe, RecipeScore = score, RecipeStars = stars };
		points.RecipePartPoints.Add(new RecipePartPoints { PartNameId = "gen_lbl_homemadepizza_part01", PartScore = score, PartStars = stars });
		return points;
	}

	[Fact]
	public void WithoutAStoredProfileANewOneIsCreatedSavedAndLoadsAgain()
	{
		ProfileMgr<Player> profiles = ProfileMgr<Player>.GetProfileMgr();
		// Nothing is stored yet, so loading reports false.
		Assert.False(profiles.LoadCurrentProfile());

		PlayerOperations.CreateNewPlayerAndWorld();
		// The setting is stored as the enum's name, so the reloaded value compares as the string
		// "Off".
		PlayerOperations.CurrentPlayer.GuidMarkerSettings = GuidMarkerSetting.Off.ToString();
		PlayerOperations.SetNewHighscore(Points("Recipe_1_Homemade_Pizza", 870f, 2));
		profiles.SaveCurrentProfile();
		// Clearing the in-memory profile forces the next load to read the saved data.
		profiles.CurrentProfile = null;

		Assert.True(profiles.LoadCurrentProfile());
		Player player = PlayerOperations.CurrentPlayer;
		// SoundSettings was never set, so 1 is the new player's default surviving the round trip.
		Assert.Equal(1f, player.SoundSettings);
		Assert.Equal("Off", player.GuidMarkerSettings);
		RecipePoints pizza = PlayerOperations.GetRecipePointsByNameID("Recipe_1_Homemade_Pizza");
		Assert.Equal(870f, pizza.RecipeScore);
		Assert.Equal(2, pizza.RecipePartPoints[0].PartStars);
	}

	[Fact]
	public void ANewHighscoreReplacesTheStoredOneAndStarsAddUpPerRecipeAndCookbook()
	{
		PlayerOperations.CreateNewPlayerAndWorld();
		PlayerOperations.SetNewHighscore(Points("Recipe_1_Homemade_Pizza", 500f, 1));
		PlayerOperations.SetNewHighscore(Points("Recipe_2_CaliforniaRolls", 900f, 3));
		// The later pizza result replaces the earlier one rather than adding to it: 800 points and
		// 2 stars, not 1300 and 3.
		PlayerOperations.SetNewHighscore(Points("Recipe_1_Homemade_Pizza", 800f, 2));

		Assert.Equal(800f, PlayerOperations.GetRecipePointsByNameID("Recipe_1_Homemade_Pizza").RecipeScore);
		Assert.Equal(2, PlayerOperations.GetCollectedStarsInRecipe("Recipe_1_Homemade_Pizza"));
		List<CookbookData> cookbooks = BalancingDataProvider.GetCookbooks().CookbooksPerApp();
		// Favourites total 5, which is 2 pizza stars plus 3 California rolls stars. The sweets
		// cookbook holds neither recipe.
		Assert.Equal(5, PlayerOperations.GetCollectedStarsInCookbook(cookbooks.Find(c => c.NameId == "gen_lbl_cookbook_favourites")));
		Assert.Equal(0, PlayerOperations.GetCollectedStarsInCookbook(cookbooks.Find(c => c.NameId == "gen_lbl_cookbook_sweets")));
		// the lite app's cookbook also holds the pizza; it doesn't count in this app
		Assert.Equal(5, PlayerOperations.GetCollectedStars());
	}

	[Fact]
	public void TrReadsTheSystemLanguagesTableWhenNoneIsStoredAndFallsBackForAMissingKey()
	{
		// A Portuguese system language resolves to the "Portuguese__Brazil_" table.
		Application.systemLanguage = SystemLanguage.Portuguese;
		string changedTo = null;
		// The handler records the language that the first Tr call settles on.
		LocaInitializer.LocaChanged += language => changedTo = language;

		Assert.Equal(Portuguese__Brazil_.Texts["gen_lbl_homemadepizza"], LocaHelper.Tr("gen_lbl_homemadepizza"));
		// The first Tr stores the resolved language under "user_language", so later calls no
		// longer depend on the system language.
		Assert.Equal("Portuguese__Brazil_", PlayerPrefs.GetString("user_language"));
		Assert.Equal("Portuguese__Brazil_", changedTo);
		// A missing key comes back unchanged, or as the fallback when one is passed.
		Assert.Equal("no_such_key", LocaHelper.Tr("no_such_key"));
		Assert.Equal("Fallback", LocaHelper.Tr("no_such_key", "Fallback"));
	}

	[Fact]
	public void LocaConverterGivesTheKeysAndTextsOfARecipe()
	{
		Boot();
		PlayerPrefs.SetString("user_language", "German");
		RecipeMgr.StartRecipe("Recipe_1_Homemade_Pizza");
		// StartRecipe places the recipe at its first part. Loading the next part makes part02 the
		// actual part, which the part ident and m_RecipeParts[1] below reflect.
		RecipeMgr.m_ActualRecipe.TryToLoadNextPart();

		Assert.Equal(German.Texts["gen_lbl_homemadepizza"], LocaConverter.GetRecipeNameByFilename("Recipe_1_Homemade_Pizza"));
		Assert.Equal("mro_txt_homemadepizza", LocaConverter.GetRecipeOverviewIdentByFilename("Recipe_1_Homemade_Pizza"));
		Assert.Equal(German.Texts["mro_txt_homemadepizza"], LocaConverter.GetRecipeOverviewTextByFilename("Recipe_1_Homemade_Pizza"));
		Assert.Equal(German.Texts["mrd_txt_homemadepizza"], LocaConverter.GetRecipeDetailTextByFilename("Recipe_1_Homemade_Pizza"));
		Assert.Equal("mcp_txt_homemadepizza_part02", LocaConverter.GetActualPartIdent());
		Assert.Equal(German.Texts["mcp_txt_homemadepizza_part02"], LocaConverter.GetActualPartText());
		Assert.Equal(German.Texts["gen_lbl_homemadepizza_part02"], LocaConverter.GetRecipePartName(RecipeMgr.m_ActualRecipe.m_RecipeParts[1].m_BalancingData.NameId));
		string audioName = LocaConverter.GetRecipeNameForAudio(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId);
		// The audio name is the suffix of the final star-rating keys, so it must complete an
		// existing German key.
		Assert.True(German.Texts.ContainsKey("mcr_txt_final_1star_" + audioName));
	}

	[Fact]
	public void TheAdsServiceIsChosenByPlatform()
	{
		// Each call chooses the implementation from the platform at that moment. A platform other
		// than Android or iPhone gets the null implementation.
		Application.platform = RuntimePlatform.Android;
		Assert.IsType<AdsServiceAndroidImpl>(DIContainer.GetAdvertisementSystemWrapper());
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.IsType<AdsServiceIOSImpl>(DIContainer.GetAdvertisementSystemWrapper());
		Application.platform = RuntimePlatform.OSXPlayer;
		Assert.IsType<AdsServiceNullImpl>(DIContainer.GetAdvertisementSystemWrapper());
	}
}
