/*
 * Walks the cookbook menu from the main menu's start button through the cookbook list, the recipe
 * list, the overview and the details. Each screen's labels, icons, star counts, buy markers and
 * navigation are checked. The helpers chain: OpenCookbooks boots, gives the pizza 2 stars, waits
 * for the intro and presses start. OpenFavourites then clicks the first cookbook, and OpenOverview
 * clicks one of its recipes. Each helper waits for the enter animations before returning. Going
 * back, by Escape or a back button, is checked by the previous screen entering again with its
 * buttons enabled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Choosing a cookbook and a recipe, reading it, starting or buying it.
public class RecipeSelectionTests : GameTest
{
	private const string Pizza = "Recipe_1_Homemade_Pizza";

	public RecipeSelectionTests()
	{
		// Registration is per test instance, since xUnit creates one for each Fact.
		MenuScenes.Register();
	}

	private static CookbookUIMgr Cookbook()
	{
		// The cookbook root is looked up afresh on every call. After it is destroyed it compares
		// equal to null.
		return MenuScenes.Root<CookbookUIMgr>("Cookbook");
	}

	// Boots with 2 stars on the pizza, waits for the intro's end and presses the main menu's start button.
	private static CookbookUIMgr OpenCookbooks()
	{
		Boot();
		// The stars are added after Boot but before the menu opens. That is why the pizza, its
		// cookbook and the star displays read 2.
		PlayerOperations.CurrentPlayer.RecipePoints.Add(new RecipePoints { RecipeNameId = Pizza, RecipeStars = 2 });
		EngineHost.Run(1.5f);
		MenuScenes.Root<MainStateMgr>("Main").StartButtonClicked();
		EngineHost.Run(1f);
		return Cookbook();
	}

	private static T Element<T>(GameObject list, int index) where T : Component
	{
		// Elements are indexed in GetComponentsInChildren order, so index 0 is the first list
		// entry. An index past the end throws.
		return list.GetComponentsInChildren<T>()[index];
	}

	// ... then clicks the first cookbook (Sara's favourites).
	private static RecipeSelectionAnimControl OpenFavourites()
	{
		CookbookUIMgr ui = OpenCookbooks();
		// SendMessage reaches the element's OnClick as a UI click would.
		Element<ListElementCookbook>(ui.m_CookbookSelectionAnimCtrl.m_CookbookList.gameObject, 0).SendMessage("OnClick");
		EngineHost.Run(1f);
		return ui.m_RecipeSelectionAnimCtrl;
	}

	// ... then clicks a recipe of it.
	private static RecipeOverviewAnimControl OpenOverview(int recipeIndex)
	{
		RecipeSelectionAnimControl recipes = OpenFavourites();
		Element<ListElementRecipe>(recipes.m_RecipeList, recipeIndex).SendMessage("OnClick");
		// Two seconds covers the overview's enter animation and the start of the speech.
		EngineHost.Run(2f);
		return Cookbook().m_RecipeOverviewAnimCtrl;
	}

	[Fact]
	public void CookbookSelection_ListsTheAppsCookbooksWithNameIconStarsAndBuyIconAndEscapeReturnsToTheMainMenu()
	{
		CookbookUIMgr ui = OpenCookbooks();
		CookbookSelectionAnimationControl cookbooks = ui.m_CookbookSelectionAnimCtrl;

		ListElementCookbook[] elements = cookbooks.m_CookbookList.GetComponentsInChildren<ListElementCookbook>();
		// Only this app's three cookbooks are listed. The third, to be bought, shows the buy icon
		// and uses its own atlas.
		Assert.Equal(new[] { "Sara's Favorites", "Sara's Sweets", "Sara's Italian Food" }, elements.Select(e => e.m_Name1.text));
		Assert.Equal(new[] { "Cookbook_favourites", "Cookbook_sweets", "Cookbook_italian" }, elements.Select(e => e.m_Icon.spriteName));
		Assert.Equal(new[] { "Sara", "Sara", "Sara_ItalianAndMexican" }, elements.Select(e => e.m_Icon.atlas.name));
		Assert.Equal(new[] { "2", "0", "0" }, elements.Select(e => e.m_ValueStars.text));
		Assert.Equal(new[] { false, false, true }, elements.Select(e => e.m_BuyIcon.enabled));
		Assert.Equal("sara_cookbook_favourites", elements[0].m_AnimationTransform.GetChild(0).name);
		// The numerator 2 is the pizza's stars added by OpenCookbooks.
		Assert.Equal("2/21", cookbooks.m_StarDisplay.GetComponentInChildren<UILabel>().text);
		Assert.True(cookbooks.m_BackButton.IsPlaying("Enter") && cookbooks.m_EnableButtons);

		Input.SimulateKeyUp(KeyCode.Escape);
		EngineHost.Step();

		MainStateMgr main = MenuScenes.Root<MainStateMgr>("Main");
		// Escape sends the main menu back in from the left and unregisters the cookbook root at
		// once. The root itself is destroyed only after the following second.
		Assert.True(main.m_MainAnim.IsPlaying("Enter_Left"));
		Assert.True(main.GetComponentInChildren<MainMenuAnimationControl>().m_EnableButtons);
		Assert.False(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Cookbook"));
		EngineHost.Run(1f);
		Assert.True(ui == null);
		AssertNoExceptions();
	}

	[Fact]
	public void RecipeSelection_ListsTheRecipesAndPreviewsScrollsWithTheArrowsOpensTheStoreForAPreviewAndGoesBack()
	{
		RecipeSelectionAnimControl recipes = OpenFavourites();

		ListElementRecipe[] elements = recipes.m_RecipeList.GetComponentsInChildren<ListElementRecipe>();
		// The fourth entry is a preview of another cookbook's recipe and shows as "Locked" without
		// stars, hence Take(3) for the star labels.
		Assert.Equal(new[] { "Icon_HomemadePizza", "Icon_CaliforniaRolls", "Icon_BBQChicken", "Locked" }, elements.Select(e => e.m_Icon.spriteName));
		Assert.Equal(new[] { "Homemade Pizza", "California Rolls", "BBQ Chicken", "Locked" }, elements.Select(e => e.m_NameLabel.text));
		Assert.Equal(new[] { "2", "0", "0" }, elements.Take(3).Select(e => e.m_Stars.text));
		Assert.Equal(new[] { false, false, true, false }, elements.Select(e => e.m_BuyIcon.enabled));
		Assert.True(elements[3].isPreview);
		Assert.Equal("Sara", elements[0].m_Icon.atlas.name);
		// The overview shows 3 as one recipe's maximum, so three playable recipes give 9, with the
		// 2 pizza stars collected.
		Assert.Equal("2/9", recipes.m_StarDisplay.GetComponentInChildren<UILabel>().text);

		// the list starts at its left end: only the right arrow shows
		Renderer left = recipes.m_ArrowLeft.GetComponent<Renderer>(), right = recipes.m_ArrowRight.GetComponent<Renderer>();
		// Each arrow's renderer and its parent's collider are switched together, so a hidden arrow
		// can't be clicked.
		Assert.False(left.enabled || recipes.m_ArrowLeft.transform.parent.GetComponent<BoxCollider>().enabled);
		Assert.True(right.enabled && recipes.m_ArrowRight.transform.parent.GetComponent<BoxCollider>().enabled);
		recipes.ArrowRightClicked();
		EngineHost.Run(0.6f);
		// The right arrow moves the list to x -672 and the left arrow returns it to -209. Both are
		// compared to one decimal place.
		Assert.Equal(-672f, recipes.m_RecipeList.transform.position.x, 1);
		Assert.True(left.enabled && right.enabled);
		recipes.ArrowLeftClicked();
		EngineHost.Run(0.6f);
		Assert.Equal(-209f, recipes.m_RecipeList.transform.position.x, 1);
		Assert.False(left.enabled);

		// Clicking the preview opens the store address instead of an overview.
		elements[3].SendMessage("OnClick");
		Assert.Equal(new[] { "https://store.example/apps/details?id=com.example.cookingclass" }, Application.OpenedURLs);

		Input.SimulateKeyUp(KeyCode.Escape);
		EngineHost.Step();
		CookbookSelectionAnimationControl cookbooks = Cookbook().m_CookbookSelectionAnimCtrl;
		Assert.True(cookbooks.m_MainAnimation.IsPlaying("Enter_Left") && cookbooks.m_EnableButtons);
		EngineHost.Run(1f);
		// Leaving the recipe list destroys its entries.
		Assert.Equal(0, recipes.m_RecipeList.transform.childCount);
		AssertNoExceptions();
	}

	[Fact]
	public void RecipeOverview_ShowsTheRecipeAndSarasTextAndStartLoadsCookingStartsTheRecipeAndClearsTheMenu()
	{
		// Start loads the cooking scene and the recipe's kitchen, so both are registered before
		// the menu opens.
		CookingScene.Register();
		KitchenScenes.Register();
		RecipeOverviewAnimControl overview = OpenOverview(0);

		Assert.Equal("Homemade Pizza", overview.m_Header.text);
		Assert.Equal("2/3", overview.m_StarLabel.text);
		Assert.Equal("Icon_HomemadePizza", overview.m_Icon.spriteName);
		Assert.Equal("Sara", overview.m_Icon.atlas.name);
		Assert.Equal(LocaHelper.Tr("mro_txt_homemadepizza"), overview.m_SpeechBubbleLabel.text);
		Assert.NotEqual("mro_txt_homemadepizza", overview.m_SpeechBubbleLabel.text);
		// The voice clip is named by the language prefix followed by the overview text key.
		Assert.Equal("English__United_States_mro_txt_homemadepizza", AudioMgr.Instance.m_SoundSource.clip.name);
		Assert.True(overview.m_TalkControl.m_EnableTalk);
		Assert.True(overview.m_Start["Enter"].enabled && !overview.m_Buy["Enter"].enabled && overview.m_EnableButtons);

		overview.StartButtonClicked();
		// The loading animation and the level to load are set at the click, before any time
		// passes.
		Assert.True(CoreStateMgr.Instance.LoadingAnim.IsPlaying("Enter"));
		Assert.Equal(Pizza, CoreStateMgr.Instance.m_LevelToLoad);
		EngineHost.Run(2f);

		Assert.True(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Cooking"));
		Assert.Equal(Pizza, RecipeMgr.m_ActualRecipe.GetRecipeName());
		Assert.True(RecipeMgr.m_RecipeInAction);
		// After loading, only Cooking and the overlay remain under the scene root. Every menu root
		// is gone.
		Assert.Equal(new[] { "Cooking", "Overlay" }, CoreStateMgr.Instance.SceneRoot.Cast<Transform>().Select(t => t.name).OrderBy(n => n));
		Assert.Equal(new[] { "Cooking" }, SceneMgr.Instance.LoadedMenuSceneRoots.Keys);
		// The module on the fridge's flour comes from the recipe's first action.
		Assert.IsType<DragAndDropModul>(RecipeRuntimeTests.ModulAt("Fridge_01")); // in the recipe's kitchen, not the menu's
		Assert.False(SceneMgr.Instance.isInMenu);
		Assert.False(AudioMgr.Instance.m_MusicSource.isPlaying);
		AssertNoExceptions();
	}

	[Fact]
	public void RecipeOverview_BuyAnsweredUnpaidBringsTheBuyButtonBackAndTheRecipeStaysLocked()
	{
		// Index 2 is BBQ Chicken, a recipe to buy, so Buy enters and Start does not.
		RecipeOverviewAnimControl overview = OpenOverview(2);
		Assert.True(overview.m_Buy["Enter"].enabled && !overview.m_Start["Enter"].enabled);

		overview.BuyButtonClicked();
		EngineHost.Run(1f);

		// The purchase is answered as not paid and logged with the recipe id in lower case.
		Assert.True(Logged("Billing: purchase of recipe_4_bbq_chicken failed (not paid)"));
		Assert.False(overview.m_Buy.IsPlaying("Leave"));
		// The Buy Enter animation is held at its end instead of leaving, so the button is shown
		// again.
		Assert.Equal(overview.m_Buy["Enter"].length, overview.m_Buy["Enter"].time);
		Assert.False(overview.m_Start["Enter"].enabled);
		Assert.Equal(RecipeType.buy, PlayerOperations.GetRecipeType("Recipe_4_BBQ_Chicken"));
		AssertNoExceptions();
	}

	[Fact]
	public void RecipeDetails_ShowTheRecipesTextAndEachBackReturnsOneScreen()
	{
		RecipeOverviewAnimControl overview = OpenOverview(0);
		CookbookUIMgr ui = Cookbook();

		overview.RecipeButtonClicked();
		EngineHost.Run(1f);
		RecipeDetailAnimControl details = ui.m_RecipeDetailAnimCtrl;
		Assert.Equal("Homemade Pizza", details.m_Header.text);
		Assert.Equal(LocaHelper.Tr("mrd_txt_homemadepizza"), details.m_Content.text);
		Assert.NotEqual("mrd_txt_homemadepizza", details.m_Content.text);
		Assert.Equal("Icons_Cookbook_FavouritesAndSweets", details.m_Icon.atlas.name);
		Assert.Equal("Icon_HomemadePizza", details.m_Icon.spriteName);
		Assert.True(details.m_BackButton["Enter"].enabled);

		details.BackButtonClicked();
		EngineHost.Run(1f);
		Assert.True(details.m_MainAnimation["Leave_Right"].enabled);
		Assert.True(overview.m_MainAnimation["Enter_Left"].enabled && overview.m_EnableButtons);
		// Back on the overview, the speech bubble is at full scale and the voice plays again.
		Assert.Equal(Vector3.one, ui.m_SpeechBubble.transform.localScale);
		Assert.True(AudioMgr.Instance.m_SoundSource.isPlaying);

		overview.BackButtonClicked();
		EngineHost.Step();
		RecipeSelectionAnimControl recipes = ui.m_RecipeSelectionAnimCtrl;
		Assert.True(recipes.m_MainAnimation.IsPlaying("Enter_Left") && recipes.m_EnableButtons);
		Assert.True(recipes.m_RecipeList.activeInHierarchy);
		// Going back to the recipe list hides the speech bubble and shows the list again.
		Assert.False(ui.m_SpeechBubble.activeSelf);
		AssertNoExceptions();
	}
}
