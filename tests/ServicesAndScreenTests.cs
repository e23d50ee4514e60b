/*
 * Checks the game's service wrappers and screen helpers against the test engine: which ads service
 * DIContainer hands out and how it seeds the recipe list, the ad interval timer, analytics events
 * and sessions, recipe purchases and their persistence, the app settings fallback, and the camera,
 * collider, aspect-ratio, blur and loading-screen helpers. Most tests set Application.platform or
 * the Screen values before Boot or before a component wakes, then step or run EngineHost so
 * frame-driven work can finish.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

// Ads, analytics, purchases, app settings and the screen helpers.
public class ServicesAndScreenTests : GameTest
{
	/// <summary>
	/// The seven recipe ids every initialisation path is expected to load, already in the sorted
	/// order RecipeNames produces.
	/// </summary>
	private static readonly string[] s_AppRecipes =
	{
		"Recipe_1_Homemade_Pizza", "Recipe_2_CaliforniaRolls", "Recipe_3_RedVelvetCake", "Recipe_4_BBQ_Chicken",
		"Recipe_5_VanillaIceCream", "Recipe_6_Macaroons", "Recipe_7_ChickenLasagne",
	};

	private static string[] RecipeNames()
	{
		// Sorting makes the comparison independent of the order in which the recipes were loaded.
		return RecipeMgr.m_Recipes.Select(r => r.GetRecipeName()).OrderBy(n => n).ToArray();
	}

	// ------------------------------------------------------------------ ads

	[Fact]
	public void Ads_ThePlatformsServiceIsInitialisedAtBootAndShowsThroughChartboost()
	{
		// Set before Boot so the Android ads service is chosen.
		Application.platform = RuntimePlatform.Android;
		Boot();

		IAdsService ads = DIContainer.GetAdvertisementSystemWrapper();
		Assert.IsType<AdsServiceAndroidImpl>(ads);
		Assert.Equal(s_AppRecipes, RecipeNames());
		// Both calls are recorded in call order by the ads SDK's test double.
		ads.ShowNextAd();
		ads.ShowMoreGames();
		Assert.Equal(new[] { "showInterstitial at Home Screen", "showMoreApps at Home Screen" }, ChartboostSDK.Chartboost.Shown);
		AssertNoExceptions();
	}

	[Fact]
	public void Ads_NullServiceInitialisesTheAppsRecipes()
	{
		// Without Boot or a platform set, the container hands out the null implementation, and its
		// Init alone loads the recipes and the three cookbooks.
		IAdsService ads = DIContainer.GetAdvertisementSystemWrapper();
		Assert.IsType<AdsServiceNullImpl>(ads);

		ads.Init();

		Assert.Equal(s_AppRecipes, RecipeNames());
		Assert.Equal(new[] { "gen_lbl_cookbook_favourites", "gen_lbl_cookbook_sweets", "gen_lbl_cookbook_italy" }, RecipeMgr.m_AllCookbooks.Select(c => c.NameId));
	}

	[Fact]
	public void Ads_ChartboostControllerAllowsAnAdOnlyWhenItsTimerHasRunOut()
	{
		Boot();
		CharboostController chartboost = GameObject.Find("ChartboostCb").GetComponent<CharboostController>();

		// Right after boot the timer has not run out; running through the interval opens it, and
		// resetTimer closes it again.
		Assert.False(chartboost.canDisplayAd());
		EngineHost.Run(chartboost.m_MinAdIntervalInSec, 1f);
		Assert.True(chartboost.canDisplayAd());
		chartboost.resetTimer();
		Assert.False(chartboost.canDisplayAd());
	}

	// ------------------------------------------------------------ analytics

	[Fact]
	public void Analytics_ACookbookClickReachesTheAnalyticsServiceWithItsParameters()
	{
		MenuScenes.Register();
		Boot();
		SceneMgr.Instance.LoadMenuLevel("Cookbook");
		EngineHost.Run(2f);
		// Index 1 is the second cookbook in the list, which the parameter check expects to be the
		// sweets one.
		ListElementCookbook sweets = MenuScenes.Root<CookbookUIMgr>("Cookbook").GetComponentsInChildren<ListElementCookbook>()[1];

		// OnClick is sent as a message, the same way the UI delivers a click.
		sweets.SendMessage("OnClick");

		AnalyticsEvent clicked = AnalyticsPluginMgr.Events.Single(e => e.Name == "SCCCookbookClickedEvent");
		Assert.Equal("Flurry", clicked.Service);
		Assert.Equal("gen_lbl_cookbook_sweets", clicked.Parameters["CookbookName"]);
		Assert.False(string.IsNullOrEmpty(clicked.Parameters["LogTime"]));
		AssertNoExceptions();
	}

	[Fact]
	public void Analytics_PausingTheAppEndsTheSessionAndResumingRestartsIt()
	{
		Boot();
		Assert.True(AnalyticsPluginMgr.SessionActive);

		EngineHost.Broadcast("OnApplicationPause", true);
		Assert.False(AnalyticsPluginMgr.SessionActive);
		EngineHost.Broadcast("OnApplicationPause", false);
		Assert.True(AnalyticsPluginMgr.SessionActive);
		// Counts the starts so far; a focus gain while a session is already active still starts
		// another one, adding exactly one.
		int starts = Debug.History.Count(l => l.Contains("Analytics: session started"));
		EngineHost.Broadcast("OnApplicationFocus", true);
		Assert.True(AnalyticsPluginMgr.SessionActive);
		Assert.Equal(starts + 1, Debug.History.Count(l => l.Contains("Analytics: session started")));
		AssertNoExceptions();
	}

	// ------------------------------------------------------------ purchases

	[Fact]
	public void Purchases_ABoughtRecipeIsUnlockedAndSavedAnUnpaidOneStaysLocked()
	{
		CoreStateMgr core = Boot();
		// Only the BBQ chicken recipe is offered for sale.
		Assert.Equal(new[] { "Recipe_4_BBQ_Chicken" }, core.GetProductIdentifiers());
		string productId = "Recipe_4_BBQ_Chicken".ToLower(); // as RecipeOverviewAnimControl.BuyButtonClicked asks for it

		PurchaseSystemManager.PurchaseItem(productId);
		EngineHost.Step(); // the store answers in the next frame
		// An unpaid purchase leaves the recipe in the buy state.
		Assert.Equal(RecipeType.buy, PlayerOperations.GetRecipeType("Recipe_4_BBQ_Chicken"));

		// Marks the product paid, so the next purchase succeeds and unlocks the recipe.
		PurchaseSystemManager.MarkPaidForTest(productId);
		PurchaseSystemManager.PurchaseItem(productId);
		EngineHost.Step();
		Assert.Equal(RecipeType.available, PlayerOperations.GetRecipeType("Recipe_4_BBQ_Chicken"));
		// Dropping the in-memory profile and reloading it proves the unlock was saved, not just
		// held in memory.
		ProfileMgr<Player>.GetProfileMgr().CurrentProfile = null;
		Assert.True(ProfileMgr<Player>.GetProfileMgr().LoadCurrentProfile());
		Assert.Equal(RecipeType.available, PlayerOperations.GetRecipeType("Recipe_4_BBQ_Chicken"));
	}

	// --------------------------------------------------------- app settings

	private const string ReplacementSettings =
		"{ \"_ParserVersion\": \"{0}\", \"Cookbooks\": [ { \"AppId\": \"com.selrinex.saracookingclass\", \"NameId\": \"gen_lbl_cookbook_italy\"," +
		" \"AtlasNameId\": \"Sara_ItalianAndMexican\", \"Type\": \"available\", \"Recipes\": { \"RecipeNames\": [ \"Recipe_7_ChickenLasagne\" ] } } ] }";

	private static JsonData Settings(string parserVersion)
	{
		// Substitutes the parser version for the "{0}" placeholder before parsing, so one JSON
		// text serves both version cases.
		return JsonMapper.ToObject(ReplacementSettings.Replace("{0}", parserVersion));
	}

	[Fact]
	public void AppSettings_TheServicesAnswerInitialisesTheAppsRecipesWithTheSettingsItsVersionAllows()
	{
		Application.platform = RuntimePlatform.IPhonePlayer; // the iOS ads service leaves the recipes to the settings service
		CoreStateMgr core = Boot();
		Assert.Empty(RecipeMgr.m_Recipes);

		// With the settings service failing, the built-in seven recipes and three cookbooks are
		// used.
		core.AppSettingsDidFailWithError("offline");
		Assert.Equal(s_AppRecipes, RecipeNames());
		Assert.Equal(3, RecipeMgr.m_AllCookbooks.Count);

		// An answer with parser version 2.0.0 is not applied: the three cookbooks stay.
		core.AppSettingsDidLoad(Settings("2.0.0"));
		Assert.Equal(3, RecipeMgr.m_AllCookbooks.Count);

		// An answer with version 1.1.0 is applied and replaces the cookbooks with the single one
		// it lists.
		core.AppSettingsDidLoad(Settings("1.1.0"));
		Assert.Equal("gen_lbl_cookbook_italy", RecipeMgr.m_AllCookbooks.Single().NameId);
		AssertNoExceptions();
	}

	// -------------------------------------------------------- screen helpers

	[Fact]
	public void CameraMgr_CollectsOneCameraPerTagDropsPreviewsAndDuplicatesAndSizesByAspectRatio()
	{
		Screen.width = 1136;
		Screen.height = 640;
		Boot();
		Camera main = CameraMgr.Instance.GetCameraByTag("MainCamera");
		// The main camera's orthographic size is half the screen height: 640 / 2 = 320.
		Assert.Equal(320f, main.orthographicSize);

		Camera duplicate = NewCamera("MainCamera");
		Camera preview = NewCamera("preview");
		Camera blur = NewCamera("BlurCamera");
		CameraMgr.Instance.AddAllCameras();
		EngineHost.Step();

		// After the step, the second MainCamera and the preview camera have been destroyed, which
		// Unity's == null reports, leaving one camera per tag.
		Assert.True(duplicate == null);
		Assert.True(preview == null);
		Assert.Equal(new[] { main, blur }, CameraMgr.Instance.Cameras);
		Assert.Same(main, CameraMgr.Instance.GetCameraByTag("MainCamera"));

		Screen.width = 1024;
		Screen.height = 768;
		blur.orthographicSize = 100f;
		// Resizing to 1024 × 768 gives the main camera 768 / 2 = 384, while the blur camera keeps
		// its own size of 100.
		CameraMgr.Instance.SetScreenAspectRatio();
		Assert.Equal(384f, main.orthographicSize);
		Assert.Equal(100f, blur.orthographicSize);
		// Loading the Main level does not destroy the collected blur camera.
		Application.LoadLevel("Main");
		EngineHost.Step();
		Assert.True(blur != null);
		AssertNoExceptions();
	}

	private static Camera NewCamera(string tag)
	{
		GameObject go = new GameObject(tag + "Camera");
		go.tag = tag;
		return go.AddComponent<Camera>();
	}

	[Fact]
	public void ColliderSizeMgr_ScalesAssetAndPatternCollidersByTheScreensDpiWithinItsBounds()
	{
		Screen.height = 768;
		Screen.dpi = 396f; // three times the reference density: the minimum extents grow to 100 * 3.4 and 30 * 3.4
		Boot();
		ColliderSizeMgr sizes = ColliderSizeMgr.Instance;

		BoxCollider small = new GameObject("SmallAsset").AddComponent<BoxCollider>();
		small.size = new Vector3(50f, 80f, 1f);
		BoxCollider large = new GameObject("LargeAsset").AddComponent<BoxCollider>();
		large.size = new Vector3(400f, 400f, 1f);
		// Asset colliders below the minimum are raised to it first, so 50 becomes 340; then both
		// are enlarged by 1.2, giving 408 and 480.
		sizes.RescaleAssetCollider(small);
		sizes.RescaleAssetCollider(large);
		Assert.Equal(340f * 1.2f, small.size.x, 2);
		Assert.Equal(400f * 1.2f, large.size.x, 2);

		// Pattern radii follow the same rule with a 102 minimum: 10 gives 122.4 and 110 gives 132,
		// while 200 is capped at 150.
		float[] radii = { 10f, 110f, 200f };
		float[] expected = { 102f * 1.2f, 110f * 1.2f, 150f };
		for (int i = 0; i < radii.Length; i++)
		{
			SphereCollider pattern = new GameObject("Pattern").AddComponent<SphereCollider>();
			pattern.radius = radii[i];
			sizes.RescalePatternCollider(pattern);
			Assert.Equal(expected[i], pattern.radius, 2);
		}
	}

	[Fact]
	public void ScaleForExtremAspectRatio_WidensItsObjectOnlyOnScreensWiderThan16To9()
	{
		Screen.width = 2048;
		Screen.height = 960;
		ScaleForExtremAspectRatio wide = NewScaled();
		Screen.width = 1136;
		Screen.height = 640;
		ScaleForExtremAspectRatio normal = NewScaled();

		// 2048 / 960 ≈ 2.133; divided by 16:9 that is 1.2, plus 0.01 gives 1.21, so the x scale of
		// 2 becomes 2.42. At 1136 × 640 the ratio 1.775 is below 16:9 and the scale is left alone.
		Assert.Equal(new Vector3(2f * (2048f / 960f / 1.7777778f + 0.01f), 1f, 1f), wide.transform.localScale);
		Assert.Equal(new Vector3(2f, 1f, 1f), normal.transform.localScale);
	}

	private static ScaleForExtremAspectRatio NewScaled()
	{
		GameObject go = new GameObject("Background");
		go.SetActive(false);
		go.transform.localScale = new Vector3(2f, 1f, 1f);
		var scaler = go.AddComponent<ScaleForExtremAspectRatio>();
		// Activation after the component is added triggers its scaling, using the Screen size the
		// caller set just before.
		go.SetActive(true);
		return scaler;
	}

	[Fact]
	public void BlurCamera_RendersItsTargetIntoARenderTextureWhenEnabledAndAgainAfterFocusReturns()
	{
		Boot();
		GameObject target = new GameObject("BlurPlane");
		target.transform.localScale = new Vector3(1024f, 768f, 1f);
		target.AddComponent<MeshRenderer>().material = new Material("Blur", "_MainTex");
		GameObject go = new GameObject("BlurCamera");
		// Kept inactive until the blur target is assigned, so the script has its target when it
		// starts.
		go.SetActive(false);
		go.tag = "BlurCamera";
		Camera camera = go.AddComponent<Camera>();
		go.AddComponent<BlurCameraScript>().m_BlurTarget = target.transform;

		go.SetActive(true);
		EngineHost.Step();
		RenderTexture first = camera.targetTexture;
		Assert.Equal(1, camera.renderCount);
		// The render texture is half the target's 1024 × 768 scale, 512 × 384, and becomes the
		// target's main texture.
		Assert.Equal(new[] { 512, 384 }, new[] { first.width, first.height });
		Assert.True(first.IsCreated());
		Assert.Same(first, target.GetComponent<Renderer>().material.mainTexture);

		// Regaining focus releases the first texture and renders again into a fresh one, which the
		// material then shows.
		EngineHost.Broadcast("OnApplicationFocus", true);
		EngineHost.Step();
		Assert.Equal(2, camera.renderCount);
		Assert.False(first.IsCreated());
		Assert.Same(camera.targetTexture, target.GetComponent<Renderer>().material.mainTexture);
		Assert.True(camera.targetTexture.IsCreated());
		AssertNoExceptions();
	}

	[Fact]
	public void LoadingScreen_PicksABackgroundRunsItsBarAndOpensTheApertureOverTheCookingUi()
	{
		CookingScene.Register();
		CoreStateMgr core = Boot();

		// A 1.5 s loading run: after the Enter clip plus 0.75 s the bar is about halfway, and
		// after another 0.75 s plus the Leave clip everything is hidden again.
		core.DoLoadingScreen(1.5f);
		Assert.True(core.LoadingAnimation.activeSelf);
		MeshRenderer[] renderers = core.LoadingAnim.GetComponentsInChildren<MeshRenderer>();
		Texture background = renderers[0].material.mainTexture;
		Assert.Contains(background, core.LoadingScreens);
		Assert.All(renderers, r => Assert.Same(background, r.material.mainTexture));
		EngineHost.Run(core.LoadingAnim.GetClip("Enter").length + 0.75f);
		Assert.True(core.LoadingContent.activeSelf);
		Assert.InRange(core.Progressbar.sliderValue, 0.4f, 0.6f);
		EngineHost.Run(0.75f + core.LoadingAnim.GetClip("Leave").length + 0.1f);
		Assert.False(core.LoadingContent.activeSelf);
		Assert.False(core.LoadingAnimation.activeSelf);

		Application.LoadLevelAdditive("Cooking");
		EngineHost.Step();
		// The aperture runs over the loaded Cooking UI: it plays the pause menu's Leave, and after
		// two Leave lengths the loading animation is gone and the menu plays Enter.
		core.DoApperture();
		Assert.True(core.LoadingAnimation.activeSelf);
		Assert.True(core.Cooking.m_MenuPauseAnim.IsPlaying("Leave"));
		EngineHost.Run(core.LoadingAnim.GetClip("Leave").length * 2f + 0.1f);
		Assert.False(core.LoadingAnimation.activeSelf);
		Assert.True(core.Cooking.m_MenuPauseAnim.IsPlaying("Enter"));
		AssertNoExceptions();
	}
}
