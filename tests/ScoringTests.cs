using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Scoring and the result screen.
public class ScoringTests : GameTest
{
	private const string Pizza = RecipeRuntimeTests.Pizza;     // 4 parts: 60 s + 10 s buffer, 90 s + 15 s …
	private const string Lasagne = RecipeRuntimeTests.Lasagne; // 3 parts: 60 s + 10 s, 90 s + 15 s, 120 s + 20 s

	private static ScoringMgr Result()
	{
		return (ScoringMgr)Object.FindObjectOfType(typeof(ScoringMgr));
	}

	private static void RunUntil(Func<bool> done)
	{
		// Capped at 600 frames so a condition that never holds fails the assertion instead of
		// hanging the test.
		for (int i = 0; i < 600 && !done(); i++)
		{
			EngineHost.Step();
		}
		Assert.True(done());
	}

	// The booted game in the cooking state: the Cooking UI up, the game levels registered.
	private static void EnterCookingState()
	{
		Boot();
		CookingScene.Register();
		KitchenScenes.Register();
		MenuScenes.Register();
		ResultScene.Register();
		SceneMgr.Instance.isInMenu = false;
		Application.LoadLevelAdditive("Cooking");
		EngineHost.Step();
	}

	// As the runtime leaves the recipe when a part ends: its parts so far played in the given seconds (the last of
	// them the current part); then SceneMgr.LoadResult brings up the result.
	private static ScoringMgr ShowResult(string recipeName, params int[] secondsPerPart)
	{
		Recipe recipe = RecipeMgr.GetRecipeByName(recipeName);
		RecipeMgr.m_ActualRecipe = recipe;
		RecipeMgr.m_RecipeInAction = true;
		// The last given part is the current one, so two times leave the recipe at its second
		// part.
		recipe.m_CurrentPartIndex = secondsPerPart.Length - 1;
		DateTime end = DateTime.Now;
		for (int i = 0; i < secondsPerPart.Length; i++)
		{
			// Every part ends at the same instant and only the start moves, so each part lasts
			// exactly its given seconds.
			recipe.m_RecipeParts[i].m_PartEndTime = end;
			recipe.m_RecipeParts[i].m_PartStartTime = end.AddSeconds(-secondsPerPart[i]);
		}
		SceneMgr.Instance.LoadResult();
		EngineHost.Step();
		return Result();
	}

	private static string[] Stars(ScoreControl score)
	{
		return score.m_Stars.Select(s => s.spriteName == "Star_Filled" ? "*" : "-").ToArray();
	}

	private static void StoreHighscore(string recipeName, float score)
	{
		// The stars and part points are filler; only RecipeScore is compared against a new total.
		PlayerOperations.SetNewHighscore(new RecipePoints { RecipeNameId = recipeName, RecipeScore = score, RecipeStars = 2, RecipePartPoints = new System.Collections.Generic.List<RecipePartPoints>() });
	}

	[Fact]
	public void Result_AFinishedPartIsScoredAndShownWithSarasCommentAndContinueBringsTheNextPartsIntro()
	{
		CookingStateManager cooking = StartCooking(Pizza);
		ResultScene.Register();
		cooking.TabOnScreen();
		EngineHost.Run(1f);
		RecipeRuntimeTests.ModulAt("Fridge_01").FinishInteraction(); // the part's last module is done

		// header, Sara and the buttons come in to the level-complete music; the part scores, Sara comments with her voice
		EngineHost.Run(0.5f);
		ScoringMgr scoring = Result();
		ResultAnimationControl anim = scoring.m_AnimationControl;
		// The music switches to the level-complete one-shot while the result comes in.
		Assert.Equal("SCC_LevelComplete", AudioMgr.Instance.m_MusicSource.clip.name);
		AudioSource voices = AudioMgr.Instance.m_SoundSource;
		// Comment voices are named with a language prefix followed by the loca key, so stripping
		// the prefix gives the key of the bubble text.
		RunUntil(() => voices.clip != null && voices.clip.name.Contains("mcr_txt"));
		string voice = voices.clip.name;
		Assert.StartsWith("English__United_States_mcr_txt_part_3star_0", voice);
		Assert.Equal(LocaHelper.Tr(voice.Substring("English__United_States_".Length)), anim.m_BubbleControl.BubbleContent.text);
		Assert.Equal("1500", scoring.m_PartScoreController[0].m_ScoreLabel.text);
		Assert.Equal(new[] { "*", "*", "*" }, Stars(scoring.m_PartScoreController[0]));
		Assert.True(anim.m_ContinueButton.enabled);

		scoring.NextPart(); // Continue: the next part comes when the result has left
		// The index only moves on after the character's Leave animation has finished.
		RunUntil(() => RecipeMgr.m_ActualRecipe.m_CurrentPartIndex == 1);
		Assert.False(anim.m_CharacterAnim.IsPlaying("Leave"));
		EngineHost.Run(5f);

		Assert.NotNull(Object.FindObjectOfType(typeof(WorktopController)));
		Assert.True(Result() == null);
		Assert.True(cooking.m_PartInfo.activeSelf);
		Assert.Equal(LocaHelper.Tr("mcp_txt_homemadepizza_part02"), cooking.m_SpeechBubbleLabel.text);
		AssertNoExceptions();
	}

	[Fact]
	public void Scoring_ThePartsPlayedSoFarAreScoredFromTheirTimesAgainstPartAndBufferTimes()
	{
		EnterCookingState();
		// 2000 is above the 500 + 1000 = 1500 that these two parts reach, so it has to survive.
		StoreHighscore(Pizza, 2000f);

		// part 1 ran 90 s past its 10 s buffer (no time bonus), part 2 used half of its 90 s after its 15 s buffer
		ScoringMgr scoring = ShowResult(Pizza, 100, 60);
		Assert.Equal(new[] { 500f, 1000f, 0f, 0f }, scoring.m_PartScores.Select(x => (float)Math.Round(x)));
		Assert.Equal(new[] { 1, 2, 0, 0 }, scoring.m_PartStars);
		Assert.True(scoring.m_IsPartScore);
		Assert.True(Logged("Error is Timing")); // the parts not played yet
		Assert.Equal(1, scoring.m_RecipeStars);

		// shown one after another, then Sara's comment on the current part
		ResultAnimationControl anim = scoring.m_AnimationControl;
		RunUntil(() => anim.m_BubbleControl.BubbleContent.text.Length > 0);
		Assert.Equal(new[] { "500", "1000" }, scoring.m_PartScoreController.Take(2).Select(c => c.m_ScoreLabel.text));
		Assert.Equal(new[] { "*", "-", "-" }, Stars(scoring.m_PartScoreController[0]));
		Assert.Equal(new[] { "*", "*", "-" }, Stars(scoring.m_PartScoreController[1]));
		Assert.False(scoring.m_PartScoreController[2].gameObject.activeSelf);
		Assert.Contains(anim.m_BubbleControl.BubbleContent.text, new[] { LocaHelper.Tr("mcr_txt_part_2star_01"), LocaHelper.Tr("mcr_txt_part_2star_02") });

		// the stored highscore is higher: it stays
		Assert.Equal(2000f, PlayerOperations.GetRecipePointsByNameID(Pizza).RecipeScore);
		AssertNoExceptions();
	}

	[Fact]
	public void Scoring_TheLastPartGivesTheRecipesStarsSarasFinalCommentInThePlayersLanguageAndABeatenHighscore()
	{
		PlayerPrefs.SetString("user_language", "German");
		EnterCookingState();
		StoreHighscore(Lasagne, 5000f);

		// all three parts within their buffer times
		ScoringMgr scoring = ShowResult(Lasagne, 10, 15, 20);
		// Each part played within its buffer scores 2000. The 6000 total beats the stored 5000, so
		// it is saved together with each part's stars.
		Assert.Equal(new[] { 2000f, 2000f, 2000f }, scoring.m_PartScores);
		Assert.Equal(new[] { 3, 3, 3 }, scoring.m_PartStars);
		Assert.Equal(3, scoring.m_RecipeStars);
		Assert.False(scoring.m_IsPartScore);
		RecipePoints saved = PlayerOperations.GetRecipePointsByNameID(Lasagne);
		Assert.Equal(6000f, saved.RecipeScore);
		Assert.Equal(new[] { 3, 3, 3 }, saved.RecipePartPoints.Select(p => p.PartStars));

		ResultAnimationControl anim = scoring.m_AnimationControl;
		AudioSource voices = AudioMgr.Instance.m_SoundSource;
		RunUntil(() => voices.clip != null && voices.clip.name.Contains("mcr_txt"));
		// The final comment voice is keyed by outcome and recipe and takes the stored language as
		// its prefix.
		Assert.Equal("German_mcr_txt_final_3star_chickenlasagne", voices.clip.name);
		Assert.Equal(Bellanor.SarasCookingClass.Localization.German.Texts["mcr_txt_final_3star_chickenlasagne"], anim.m_BubbleControl.BubbleContent.text);
		Assert.True(scoring.m_Icon.activeSelf);
		Assert.Equal("Icon_ChickenLasagne", scoring.m_IconSprite.spriteName);

		// then the total score with the recipe's stars
		RunUntil(() => Logged("Superb got new HighScore"));
		Assert.Equal("6000", scoring.m_CompleteScoreController.m_ScoreLabel.text);
		Assert.Equal(new[] { "*", "*", "*" }, Stars(scoring.m_CompleteScoreController));
		AssertNoExceptions();
	}

	[Fact]
	public void Scoring_ARecipeWithoutThreeOrFourPartsLogsTheErrorAndClosesTheResult()
	{
		EnterCookingState();
		// With two parts left the count is neither 3 nor 4. The result is torn down and the recipe
		// leaves action without being scored.
		RecipeMgr.GetRecipeByName(Pizza).m_RecipeParts.RemoveRange(2, 2);

		ShowResult(Pizza, 10, 10);

		Assert.True(Logged("Error in recipe it has not 3 or 4 Parts!"));
		Assert.False(RecipeMgr.m_RecipeInAction);
		Assert.True(Result() == null);
		Assert.Empty(Object.FindObjectsOfType(typeof(ResultAnimationControl)));
		AssertNoExceptions();
	}

	[Fact]
	public void Continue_AfterTheLastPartGoesBackToTheCookbookMenuWithAnAdWhenChartboostAllowsIt()
	{
		Application.platform = RuntimePlatform.Android; // the ads service shows through Chartboost
		EnterCookingState();
		CharboostController chartboost = GameObject.Find("ChartboostCb").GetComponent<CharboostController>();
		chartboost.m_MinAdIntervalInSec = 1f; // more than a second has passed since boot
		ScoringMgr scoring = ShowResult(Lasagne, 10, 15, 20);
		RunUntil(() => Logged("Superb got new HighScore")); // the total is shown

		scoring.NextPart(); // Continue

		// Exactly one interstitial is shown: Continue after the last part shows it and resets the
		// ad timer.
		Assert.Equal(new[] { "showInterstitial at Home Screen" }, ChartboostSDK.Chartboost.Shown);
		Assert.False(chartboost.canDisplayAd()); // its timer starts again
		EngineHost.Run(5f);
		Assert.Null(RecipeMgr.m_ActualRecipe);
		Assert.True(SceneMgr.Instance.isInMenu);
		Assert.Equal("SCC_Mainmenu", AudioMgr.Instance.m_MusicSource.clip.name);
		Assert.False(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Cooking"));
		Assert.Empty(Object.FindObjectsOfType(typeof(CookingStateManager)));
		Assert.True(MenuScenes.Root<CookbookUIMgr>("Cookbook").m_RecipeSelection.activeSelf);
		Assert.True(Result() == null);
		AssertNoExceptions();
	}

	[Fact]
	public void PlayAgain_RestartsTheRecipeFromItsFirstPart()
	{
		EnterCookingState();
		ScoringMgr scoring = ShowResult(Lasagne, 10, 15, 20);
		RunUntil(() => Logged("Superb got new HighScore"));

		scoring.PlayAgain(); // the repeat button of the recipe's result
		EngineHost.Run(4f);

		Recipe recipe = RecipeMgr.m_ActualRecipe;
		Assert.Equal(Lasagne, recipe.GetRecipeName());
		Assert.Equal(0, recipe.m_CurrentPartIndex);
		// PlayAgain clears the stored part times, so the third part's end time is back to the
		// default.
		Assert.Equal(default(DateTime), recipe.m_RecipeParts[2].m_PartEndTime);
		Assert.True(Result() == null);
		// The first part's modules are rebuilt, so the fridge slot is drag-and-drop again.
		Assert.IsType<DragAndDropModul>(RecipeRuntimeTests.ModulAt("Fridge_01"));
		AssertNoExceptions();
	}
}
