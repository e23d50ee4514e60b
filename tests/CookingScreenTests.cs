/*
 * Drives the cooking screen mostly through its controller's button methods, advances the engine by
 * set frames or seconds with EngineHost, and checks the labels, clips, flags and scene objects
 * left behind. Two helpers first bring a recipe to a fixed point: California rolls waiting on the
 * cooktop, or the pizza's first part paused with its menu fully in. Every test ends by asserting
 * that no exception was logged.
 */
using System.Linq;
using Bellanor.SarasCookingClass.Localization;
using UnityEngine;
using Xunit;

// The cooking screen — part intro, clock, pause menu, confirmation and guide-marker pop-ups, wait timer.
public class CookingScreenTests : GameTest
{
	// California rolls' second part on the cooktop: its intro left and the stove tapped, so the Wait module runs.
	private static CookingStateManager WaitOnTheCooktop()
	{
		CookingStateManager cooking = StartCooking("Recipe_2_CaliforniaRolls");
		RecipeMgr.m_ActualRecipe.TryToLoadNextPart();
		EngineHost.Step();
		cooking.EnableIntro();
		cooking.TabOnScreen();
		EngineHost.Run(1.5f);
		// The stove's tap module is finished directly rather than by simulated touch, which is
		// what starts the Wait module the callers inspect.
		Object.FindObjectOfType<ButtonTabModul>().FinishInteraction();
		return cooking;
	}

	// The pizza's first part under way, then the pause menu opened and all its buttons in.
	private static CookingStateManager PauseThePizza()
	{
		CookingStateManager cooking = StartCooking("Recipe_1_Homemade_Pizza");
		cooking.TabOnScreen();
		EngineHost.Run(1.5f);
		cooking.PauseButtonClicked();
		EngineHost.Run(3f);
		return cooking;
	}

	/// <summary>
	/// Follows m_CurrentPartIndex of RecipeMgr's actual recipe, so it names whichever part is
	/// running; read it only while a recipe is under way, since leaving to the recipe menu sets
	/// m_ActualRecipe to null.
	/// </summary>
	private static RecipePart CurrentPart
	{
		get { return RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex]; }
	}

	/// <summary>
	/// Gives the press one second to bring up its pop-up and returns it, or null if none opened.
	/// </summary>
	private static ConfimationPopupControl OpenConfirmation(System.Action press)
	{
		press();
		EngineHost.Run(1f);
		return Object.FindObjectOfType<ConfimationPopupControl>();
	}

	[Fact]
	public void PartIntro_ShowsThePartsTextAndVoice_ATapStartsClockMusicAndTheFirstAction()
	{
		CookingStateManager cooking = StartCooking("Recipe_1_Homemade_Pizza");

		// Bubble text and voice clip come from the same part key; the clip name is the language
		// prefix plus that key.
		Assert.Equal(English__United_States_.Texts["mcp_txt_homemadepizza_part01"], cooking.m_SpeechBubbleLabel.text);
		Assert.Equal("English__United_States_mcp_txt_homemadepizza_part01", AudioMgr.Instance.m_SoundSource.clip.name);
		Assert.True(cooking.m_TalkControl.m_EnableTalk);
		Assert.True(cooking.m_MenuActive);

		cooking.TabOnScreen();
		EngineHost.Run(1.5f);

		Assert.False(cooking.m_MenuActive);
		Assert.True(cooking.m_Menu.activeSelf);
		Assert.Equal(60 + 10, cooking.m_PartTime);
		Assert.Equal("SCC_Cooking", AudioMgr.Instance.m_MusicSource.clip.name);
		Assert.Equal(0, CurrentPart.m_RecipeSteps[0].m_CurrentActionIndex);
		Assert.NotNull(Object.FindObjectsOfType(typeof(DragAndDropModul)).Cast<DragAndDropModul>().SingleOrDefault(m => m.m_ContainedSlot.name == "Fridge_01"));

		// At 1.5 + 51 = 52.5 seconds after the tap, short of the 70-second part time, Warning
		// plays; 18 more seconds reach 70.5, past the limit.
		EngineHost.Run(51f);
		Assert.True(cooking.m_MenuPartTimeAnim.IsPlaying("Warning"));
		EngineHost.Run(18f);
		// Single means the time-up sound is logged once, although the clock stays past the limit
		// for many frames.
		Assert.Single(Debug.History, line => line.Contains("Play Workingsound: time up"));
		Assert.True(cooking.count >= cooking.m_PartTime);
		Assert.False(cooking.m_MenuPartTimeAnim.isPlaying);
		AssertNoExceptions();
	}

	[Fact]
	public void GuideMarkerPopup_OpensOnceWhenTheProfileAsksForIt_YesTurnsMarkersOff_NoKeepsThem()
	{
		CookingStateManager cooking = StartCooking("Recipe_1_Homemade_Pizza");
		Player player = PlayerOperations.CurrentPlayer;
		// With this flag set, the next EnableIntro asks about markers and the tap buttons stay
		// disabled until the pop-up is answered.
		player.GuidMarkerPopupEnable = true;

		cooking.EnableIntro();
		EngineHost.Run(1f);
		var popup = Object.FindObjectOfType<GuideMarkerPopupcontrol>();
		Assert.Equal(English__United_States_.Texts["pg_txt_disablemarker"], popup.m_Label.text);
		Assert.False(cooking.m_EnableButtons);
		popup.NoButtonClicked();
		EngineHost.Run(1f);
		Assert.Null(Object.FindObjectOfType<GuideMarkerPopupcontrol>());
		Assert.Equal("On", player.GuidMarkerSettings);
		// Answering No still sets GuidMarkerPopup, so the intro just below opens no pop-up.
		Assert.True(player.GuidMarkerPopup);
		Assert.True(cooking.m_EnableButtons);

		cooking.EnableIntro();
		EngineHost.Run(1f);
		Assert.Null(Object.FindObjectOfType<GuideMarkerPopupcontrol>());

		player.GuidMarkerPopup = false;
		cooking.EnableIntro();
		EngineHost.Run(1f);
		Object.FindObjectOfType<GuideMarkerPopupcontrol>().YesButtonClicked();
		// Reloading from the player prefs shows that Yes saved both the Off setting and the
		// answered flag, not only set them in memory.
		ProfileMgr<Player>.GetProfileMgr().LoadCurrentProfile();
		Assert.Equal("Off", PlayerOperations.CurrentPlayer.GuidMarkerSettings);
		Assert.True(PlayerOperations.CurrentPlayer.GuidMarkerPopup);
		AssertNoExceptions();
	}

	[Fact]
	public void PauseMenu_PausesTheSceneAndWaitTimer_ButtonsComeInOneByOne_BackResumesAll()
	{
		CookingStateManager cooking = WaitOnTheCooktop();
		EngineHost.Run(1f);
		Assert.True(cooking.m_EnableTimer);
		var particles = BootScene.NewObject("Steam", SceneMgr.Instance.m_Cooktop.transform).AddComponent<ParticleSystem>();
		particles.Play();
		Animation stove = SceneMgr.Instance.m_Cooktop.GetComponentInChildren<Animation>();
		stove.Play("Cook");
		System.DateTime partStart = CurrentPart.m_PartStartTime;

		Input.SimulateKeyUp(KeyCode.Escape);
		EngineHost.Step();
		Assert.True(cooking.m_MenuActive);
		Assert.True(particles.isPaused);
		Assert.Equal(0f, stove["Cook"].speed);
		Assert.False(cooking.m_EnableTimer);
		Animation[] buttons = { cooking.m_PauseRestart, cooking.m_PauseRecipes, cooking.m_PauseMenu, cooking.m_PauseOptions, cooking.m_FacebookButtonAnim, cooking.m_GuideMarkerButtonAnim };
		var order = new System.Collections.Generic.List<Animation>();
		// Each frame adds any button whose Enter animation has started and was not yet seen, so
		// the list records the order of entry; 150 frames bound the wait if a button never enters.
		for (int frame = 0; frame < 150 && order.Count < buttons.Length; frame++)
		{
			EngineHost.Step();
			order.AddRange(buttons.Where(b => b.IsPlaying("Enter") && !order.Contains(b)));
		}
		Assert.Equal(buttons, order);
		Assert.True(cooking.m_EnableButtons);

		// Two seconds after Back the clock must read this value plus 2, compared after rounding
		// both to one decimal.
		float clock = cooking.count;
		cooking.BackButtonClicked();
		EngineHost.Run(2f);
		Assert.False(cooking.m_MenuActive);
		Assert.Equal(clock + 2f, cooking.count, 1); // the part's clock goes on from where it stood
		Assert.Equal(1f, stove["Cook"].speed);
		Assert.True(cooking.m_EnableTimer);
		Assert.True(cooking.m_WaitTime.gameObject.activeSelf);
		Assert.True(CurrentPart.m_PartStartTime > partStart);
		AssertNoExceptions();
	}

	[Fact]
	public void PauseMenu_GuideMarkerButtonSwitchesSavesAndRefreshesTheMarkers_OptionsOpensOptions()
	{
		CookingStateManager cooking = PauseThePizza();
		Assert.Equal(English__United_States_.Texts["mgo_btn_guideon"], cooking.m_GuideMarkerLabel.text);
		DoorController fridge = CoreStateMgr.Instance.m_KitchenController.m_Doors[5];
		Assert.True(fridge.m_GuideMarker.activeSelf);

		cooking.GuidemarkerButtonClicked();
		EngineHost.Step();

		Assert.Equal("Cancel", cooking.m_GuideMarkerSprite.spriteName);
		Assert.Equal(English__United_States_.Texts["mgo_btn_guideoff"], cooking.m_GuideMarkerLabel.text);
		// The switch is written to the saved profile at once, as the JSON in the player prefs
		// shows.
		Assert.Contains("\"GuidMarkerSettings\":\"Off\"", PlayerPrefs.GetString("profile_Player"));
		// The fridge's marker hides at once, so markers already in the scene are refreshed too.
		Assert.False(fridge.m_GuideMarker.activeSelf);

		cooking.OptionButtonClicked();
		EngineHost.Run(1f);
		Assert.True(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Options"));
		AssertNoExceptions();
	}

	[Fact]
	public void ConfirmationPopup_Restart_NoKeepsTheGame_YesRestartsTheRecipe()
	{
		CookingStateManager cooking = PauseThePizza();

		ConfimationPopupControl popup = OpenConfirmation(cooking.RestartButtonClicked);
		Assert.Equal(English__United_States_.Texts["pc_txt_warningrestart"], popup.m_Label.text);
		popup.NoButtonClicked();
		EngineHost.Run(1f);
		Assert.Null(Object.FindObjectOfType<ConfimationPopupControl>());
		Assert.True(cooking.m_EnableButtons);
		Assert.Equal(CookingStateManager.LeavePauseState.None, cooking.m_LeaveState);

		Recipe recipe = RecipeMgr.m_ActualRecipe;
		// Moving the first part to step 1 gives the restart something to undo.
		recipe.m_RecipeParts[0].m_CurrentStepIndex = 1;
		popup = OpenConfirmation(cooking.RestartButtonClicked);
		popup.YesButtonClicked();
		popup.YesButtonClicked(); // a second tap while the pop-up leaves does nothing
		EngineHost.Run(2f);

		// Single proves the second Yes started no second restart; event and parameter names are
		// spelled as the game sends them.
		Assert.Single(AnalyticsPluginMgr.Events, e => e.Name == "SCCReceipeRestartedEvent" && e.Parameters["ReceipeName"] == "Recipe_1_Homemade_Pizza");
		Assert.True(Logged("Play Workingsound: open the loading page"));
		Assert.Equal(0, recipe.m_CurrentPartIndex);
		Assert.Equal(0, recipe.m_RecipeParts[0].m_CurrentStepIndex);
		// Through Object's equality operator this means the kitchen scene was not destroyed by the
		// restart.
		Assert.True(SceneMgr.Instance.m_Kitchen != null);
		AssertNoExceptions();
	}

	[Fact]
	public void ConfirmationPopup_LeaveToTheRecipeMenu_DestroysTheGameScene()
	{
		CookingStateManager cooking = PauseThePizza();
		KitchenStateMgr gameKitchen = SceneMgr.Instance.m_Kitchen;

		ConfimationPopupControl popup = OpenConfirmation(cooking.RecipeButtonClicked);
		Assert.Equal(English__United_States_.Texts["pc_txt_warningleave"], popup.m_Label.text);
		popup.YesButtonClicked();
		EngineHost.Run(3f);

		// gameKitchen and cooking still hold their references, so these checks pass only because
		// Object's == reports a destroyed object as null, as in Unity.
		Assert.True(gameKitchen == null);
		Assert.True(cooking == null);
		Assert.False(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Cooking"));
		Assert.True(SceneMgr.Instance.isInMenu);
		// Leaving to the recipe menu drops the actual recipe, whereas leaving to the main menu
		// below keeps it with its part index at -1.
		Assert.Null(RecipeMgr.m_ActualRecipe);
		Assert.True(SceneMgr.Instance.LoadedMenuSceneRoots["Cookbook"].GetComponent<CookbookUIMgr>().m_RecipeSelection.activeSelf);
		Assert.Equal("SCC_Mainmenu", AudioMgr.Instance.m_MusicSource.clip.name);
		AssertNoExceptions();
	}

	[Fact]
	public void ConfirmationPopup_LeaveToTheMainMenu_DestroysTheGameScene()
	{
		CookingStateManager cooking = PauseThePizza();
		KitchenStateMgr gameKitchen = SceneMgr.Instance.m_Kitchen;

		OpenConfirmation(cooking.MenuButtonClicked).YesButtonClicked();
		EngineHost.Run(3f);

		Assert.True(gameKitchen == null);
		Assert.True(cooking == null);
		Assert.False(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Cooking"));
		Assert.True(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Main"));
		Assert.Equal(-1, RecipeMgr.m_ActualRecipe.m_CurrentPartIndex);
		Assert.Equal("SCC_Mainmenu", AudioMgr.Instance.m_MusicSource.clip.name);
		AssertNoExceptions();
	}

	[Fact]
	public void WaitTimer_CountsTheRecipesWaitTimeDown_ThenFinishesTheWaitingModuleAndPopsAway()
	{
		CookingStateManager cooking = WaitOnTheCooktop();
		EngineHost.Run(0.2f);

		WaitModul wait = Object.FindObjectOfType<WaitModul>();
		Assert.Same(wait, cooking.m_Source);
		Assert.True(cooking.m_WaitTime.gameObject.activeSelf);
		Assert.True(cooking.m_WaitTime.IsPlaying("Enter"));
		// About 2.7 seconds into the wait the slider should stand near halfway, between 0.3 and
		// 0.7.
		EngineHost.Run(2.5f);
		Assert.InRange(cooking.m_WaitClock.sliderValue, 0.3f, 0.7f);
		Assert.False(wait.m_IsDone);

		// the label counts the recipe's time left down in whole minutes, rounded up: it never shows 0
		var shown = new System.Collections.Generic.List<string> { cooking.m_DisplayValue.text };
		// Only changes of the label are added, so the list holds each change in order; the loop
		// stops when the module is done or after 100 frames.
		for (int frame = 0; frame < 100 && !wait.m_IsDone; frame++)
		{
			EngineHost.Step();
			if (shown.Last() != cooking.m_DisplayValue.text) shown.Add(cooking.m_DisplayValue.text);
		}
		string waitText = English__United_States_.Texts["gen_lbl_wait"];
		Assert.Equal(new[] { "5 minutes", "4 minutes", "3 minutes", "2 minutes", "1 minute" }.Select(m => waitText + m), shown);
		Assert.True(wait.m_IsDone);
		// Once done, the timer is switched off and the clock pops away with its sound, hidden one
		// second later.
		Assert.False(cooking.m_EnableTimer);
		Assert.True(Logged("Play Workingsound: clock pop-away"));
		EngineHost.Run(1f);
		Assert.False(cooking.m_WaitTime.gameObject.activeSelf);
		AssertNoExceptions();
	}
}
