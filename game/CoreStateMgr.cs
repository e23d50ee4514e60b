/*
 * Drives the app's boot and its full-screen loading transitions, and keeps the analytics session
 * and purchase unlocks in step with the player profile. Awake registers the object as the shared
 * instance, shows the loading screen and runs InitializeClient, and Update then fills the progress
 * bar until it reaches 1. The first fill hands control to SceneMgr.InitMenu. Later fills are
 * started by DoLoadingScreen through a delayed ActivateProgressbar and end by enabling the in-game
 * UI. The Do* methods schedule their matching Deactivate* method with Invoke by name, so renaming
 * either side breaks the callback without a compile error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class CoreStateMgr : MonoBehaviour
{
	/// <summary>
	/// Fixed at false; nothing in this class reads it.
	/// </summary>
	public bool premiumApp
	{
		get
		{
			return false;
		}
	}

	// Singleton
	public static CoreStateMgr Instance
	{
		get
		{
			// The instance lives in ClientInfo rather than in a static field here, so it can be
			// read and replaced from there.
			return ClientInfo.CoreStateMgr;
		}

		set
		{
			ClientInfo.CoreStateMgr = value;
		}
	}


	// Visible stuff that needs to be visible before Awake and/or cannot be registered afterwards (due to load sequence and so on)
	public Texture[] LoadingScreens;
	public Transform SceneRoot;
	public GameObject LoadingContent;
	public UILabel LoadingText;
	public GameObject LoadingAnimation;
	public Animation LoadingAnim;
	public UISlider Progressbar;

	// private attributes
	private bool EnableLoadingBar = false;
	/// <summary>
	/// Set only by Awake; it marks the single boot fill, which ends in the menu instead of the
	/// in-game UI.
	/// </summary>
	private bool EnableLoadingBarInit = false;
	public string m_LevelToLoad = "";

	// Flurry started session needs to be paused if app pauses and unpauses and carried over just in case
	private bool m_FlurrySessionStarted = false;

	/// <summary>
	/// Fill fraction of the bar, 0 to 1, shared by both fill branches of Update.
	/// </summary>
	public float progress = 0.88f;
	/// <summary>
	/// Seconds a full fill from 0 to 1 takes; Update adds deltaTime divided by this each frame.
	/// </summary>
	private float m_Length = 1.0f;

	private bool loadedAppSettings = false;

	public GameObject Overlay;
	public CookingStateManager Cooking;

	/// <summary>
	/// Set at the end of InitializeClient; the pause and focus handlers do nothing until then.
	/// </summary>
	private bool Initialized = false;

	public KitchendDoorController m_KitchenController;

	// Use this for initialization
	void Awake()
	{
		// We need to be a very special singleton!
		if (Instance != null)
		{
			// The new object still replaces the registered one below; this line only logs.
			Debug.LogError("Trying to create second instance of CoreStateMgr");
		}
		Instance = this;
		DontDestroyOnLoad(Instance.gameObject);
		// Overlay is marked separately because it is not assumed to be a child of this object.
		DontDestroyOnLoad(Overlay);
		// Start loading screen
		LoadingAnimation.SetActiveRecursively(true);
		m_Length = 1.4f;
		LoadingAnim.Play("Place");
		LoadingContent.SetActiveRecursively(true);

		// With progress at 0.88 and m_Length at 1.4, the boot bar has 0.12 × 1.4 ≈ 0.17 seconds
		// left to fill.
		progress = 0.88f;
		EnableLoadingBarInit = true;
		// Runs inside Awake, so the profile and services are ready before any Start method of this
		// object runs.
		InitializeClient();

		LoadingContent.GetComponentInChildren<UILabel>().text = "gen_lbl_loading";

	}

	public string Levelname;
	/// <summary>
	/// Appends Levelname, or "False" when it is null, to a shared step description.
	/// </summary>
	void Start()
	{
		if (Levelname == null)
			TestWorktopController.StepDesc += "False";
		else
			TestWorktopController.StepDesc += Levelname;
	}

	public void ChangeLoadingBackground()
	{
		// The integer overload excludes the upper bound, so the index runs from 0 to Length − 1.
		int index = UnityEngine.Random.Range(0, LoadingScreens.Length);

		// find all children and change the backgrounds accordingly
		MeshRenderer[] renders = LoadingAnim.gameObject.GetComponentsInChildren<MeshRenderer>();

		for (int i = 0; i < renders.Length; ++i)
		{
			// Every renderer gets the same randomly chosen texture. Reading .material gives each
			// renderer its own material instance.
			renders[i].material.SetTexture("_MainTex", LoadingScreens[index]);
		}
	}

	/// <summary>
	/// Resets the bar to 0 and waits for the Enter clip before ActivateProgressbar starts the fill.
	/// A length of 2 at 60 fps adds about 0.0083 per frame, so the fill takes about 120 frames.
	/// </summary>
	public void DoLoadingScreen(float length)
	{
		m_Length = length;
		progress = 0.0f;
		LoadingAnimation.SetActiveRecursively(true);
		ChangeLoadingBackground();
		LoadingAnim.Play("Enter");
		AudioMgr.Instance.PlayWorkingSoundOneShot("open the loading page");
		Invoke("ActivateProgressbar", LoadingAnim.GetClip("Enter").length);
	}

	public void DoApperture()
	{
		LoadingAnimation.SetActiveRecursively(true);
		Cooking.m_MenuPauseAnim.Play("Leave");
		Cooking.m_MenuPartTimeAnim.Play("Leave");
		ChangeLoadingBackground();
		LoadingAnim.Play("Enter");
		AudioMgr.Instance.PlayWorkingSoundOneShot("open the loading page");
		LoadingAnim.PlayQueued("Leave");
		// Enter plays first and Leave is queued after it; the screen is hidden after twice the
		// Leave clip's length.
		Invoke("DeactivateLoadingScreen", LoadingAnim.GetClip("Leave").length * 2.0f);

	}

	/// <summary>
	/// Same sequence as DoApperture, but the pause and part-time menus are not touched, and the
	/// follow-up only clears doApperture.
	/// </summary>
	public void DoAppertureResult()
	{
		LoadingAnimation.SetActiveRecursively(true);
		ChangeLoadingBackground();
		ChangeLoadingBackground();
		LoadingAnim.Play("Enter");
		AudioMgr.Instance.PlayWorkingSoundOneShot("open the loading page");
		LoadingAnim.PlayQueued("Leave");
		Invoke("DeactivateApperture", LoadingAnim.GetClip("Leave").length * 2.0f);
	}

	/// <summary>
	/// Like DoAppertureResult, but the follow-up also plays Enter on the two cooking menus.
	/// </summary>
	public void DoAppertureResultWithMenu()
	{

		LoadingAnimation.SetActiveRecursively(true);
		ChangeLoadingBackground();
		LoadingAnim.Play("Enter");
		AudioMgr.Instance.PlayWorkingSoundOneShot("open the loading page");
		LoadingAnim.PlayQueued("Leave");
		Invoke("DeactivateAppertureActivateMenu", LoadingAnim.GetClip("Leave").length * 2.0f);

	}

	// Update is called once per frame
	void Update()
	{
		// Re-activates the overlay on any frame where the menu is shown and the overlay is off.
		if (SceneMgr.Instance.isInMenu && !Overlay.active)
		{
			Overlay.SetActiveRecursively(true);
		}

		if (EnableLoadingBarInit)
		{
			// Frame-rate independent: the fill depends on elapsed time, not on the frame count.
			progress += Time.deltaTime / m_Length;
			Progressbar.sliderValue = progress;
			if (progress >= 1)
			{
				progress = 0;
				EnableLoadingBar = false;
				EnableLoadingBarInit = false;
				LoadingAnim.Play("Leave");
				LoadingContent.SetActiveRecursively(false);
				// The screen is hidden only after the Leave clip ends, so the exit animation stays
				// visible.
				Invoke("DeactivateLoadingScreen", LoadingAnim.GetClip("Leave").length);
				// after first loadingscreen load menu for fist time
				SceneMgr.Instance.InitMenu();
			}
		}

		// Branch for fills started by ActivateProgressbar; it ends by enabling the in-game UI
		// instead of opening the menu.
		if (EnableLoadingBar)
		{
			progress += Time.deltaTime / m_Length;
			Progressbar.sliderValue = progress;
			if (progress >= 1)
			{
				progress = 0;
				EnableLoadingBar = false;
				EnableLoadingBarInit = false;
				LoadingContent.SetActiveRecursively(false);
				LoadingAnim.Play("Leave");
				Invoke("DeactivateLoadingScreen", LoadingAnim.GetClip("Leave").length);
				Invoke("EnableIngameUI", LoadingAnim.GetClip("Leave").length);
			}
		}
	}

	public void OnFaceBookButtonPressed()
	{
		Application.OpenURL("https://social.example/cookingclass");
		AnalyticsPluginMgr.GetAnalyticsSystem().trackDaltavikEvent("Facebook", null);
	}

	public void OnFullVersionKlicked()
	{
		Application.OpenURL("https://store.example/apps/details?id=com.example.cookingclass");
	}

	private void EnableIngameUI()
	{
		if (Cooking != null)
		{
			Cooking.EnableUI();
		}
	}

	/// <summary>
	/// Reached through Invoke after the Enter clip. It starts the fill and, if m_LevelToLoad is not
	/// empty, starts that recipe at the same time.
	/// </summary>
	private void ActivateProgressbar()
	{
		LoadingContent.SetActiveRecursively(true);
		EnableLoadingBar = true;
		if (!m_LevelToLoad.Equals(string.Empty))
		{
			// load secific level by id
			RecipeMgr.StartRecipe(m_LevelToLoad);
		}
	}

	/// <summary>
	/// Also used as the follow-up for DoApperture. When a cooking state exists, it brings back its
	/// pause and part-time menus and clears doApperture.
	/// </summary>
	private void DeactivateLoadingScreen()
	{
		LoadingAnimation.SetActiveRecursively(false);
		LoadingContent.SetActiveRecursively(false);

		if (Cooking != null)
		{
			Cooking.m_MenuPauseAnim.Play("Enter");
			Cooking.m_MenuPartTimeAnim.Play("Enter");
			Cooking.doApperture = false;
		}

	}

	private void DeactivateApperture()
	{
		LoadingAnimation.SetActiveRecursively(false);
		LoadingContent.SetActiveRecursively(false);
		if (Cooking != null)
		{
			Cooking.doApperture = false;
		}
	}

	private void DeactivateAppertureActivateMenu()
	{
		LoadingAnimation.SetActiveRecursively(false);
		LoadingContent.SetActiveRecursively(false);
		if (Cooking != null)
		{
			Cooking.m_MenuPauseAnim.Play("Enter");
			Cooking.m_MenuPartTimeAnim.Play("Enter");
			Cooking.doApperture = false;
		}
	}

	/// <summary>
	/// Loads the saved profile or creates a new player and world. It then brings up the premium
	/// currency, ads, analytics and version data, and subscribes to purchases.
	/// </summary>
	private void InitializeClient()
	{
		// Load user profile
		if (!ProfileMgr<Player>.GetProfileMgr().LoadCurrentProfile())
		{
			Debug.Log("No PlayerProfile, new creation!");
			PlayerOperations.CreateNewPlayerAndWorld();
		}
		else
		{
			Debug.Log("Existing PlayerProfile loaded");
		}

		// Load premium currency
		DIContainer.GetPremiumService().LoadPremiumCurrency();

		// Init advertisement system
		DIContainer.GetAdvertisementSystemWrapper().Init();
		// Ads are switched to sandbox mode and set to show on every start.
		DIContainer.GetAdvertisementSystemWrapper().SetSandboxEnabled(true);
		DIContainer.GetAdvertisementSystemWrapper().SetShowAds(true);

		// Init flurry
		AnalyticsPluginMgr.GetAnalyticsSystem();
		// Marks the analytics session as open, so the first pause will end it.
		m_FlurrySessionStarted = true;

		Version.ParseVersionNumber();

		// Subscribed once here; no matching unsubscribe is present in this class.
		PurchaseSystemManager.ItemPurchased += PurchaseSystemManager_ItemPurchased;
		Initialized = true;
	}

	// Get full version product identifiers to check against where needed
	public string[] GetProductIdentifiers()
	{
		// Collects the names of all buy-type recipes from every cookbook of this app.
		List<string> ids = new List<string>();

		foreach (CookbookData cook in BalancingDataProvider.GetCookbooks().CookbooksPerApp())
		{
			foreach (string id in cook.GetRecipes().RecipeNames)
			{
				Recipe recipe = RecipeMgr.GetRecipeByName(id);
				// Names with no matching recipe are skipped. A recipe listed in two cookbooks is
				// added twice, because there is no duplicate check.
				if (recipe != null)
				{
					if (recipe.m_BalancingData.RecipeType == RecipeType.buy)
					{
						ids.Add(recipe.GetRecipeName());
					}
				}
			}
		}

		return ids.ToArray();
	}


	// Called when something is purchased via the native purchase system
	private void PurchaseSystemManager_ItemPurchased(PurchaseArgs obj)
	{
		// A repeated purchase of an item that is already unlocked changes nothing and does not
		// save the profile.
		if (!PlayerOperations.CurrentPlayer.UnlockedRecipies.Contains(obj.m_PurchasedItem))
		{
			PlayerOperations.CurrentPlayer.UnlockedRecipies.Add(obj.m_PurchasedItem);
			ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
		}
	}

	// Using this function to end the Flurry session, due to No/Single Activity/Rest is Dead Bug
	// Originates from Unitys handling of activities, which dont follow a usual patten like Java/Android does
	void OnApplicationPause(bool paused)
	{
		// The flag keeps end and restart paired, so repeated pause or resume events do not end or
		// restart the session twice.
		if (paused && Initialized && m_FlurrySessionStarted)
		{
			m_FlurrySessionStarted = false;
			AnalyticsPluginMgr.GetAnalyticsSystem().EndSession();
		}
		else if (!paused && Initialized && !m_FlurrySessionStarted)
		{
			AnalyticsPluginMgr.RestartFlurrySession();
			m_FlurrySessionStarted = true;
		}
	}

	void OnApplicationFocus(bool focused)
	{
		// On regaining focus, the session is restarted only when the flag already says it is open.
		if (focused && Initialized && m_FlurrySessionStarted)
		{
			AnalyticsPluginMgr.RestartFlurrySession();
			m_FlurrySessionStarted = true;
		}
	}

	public void StartRecipeSelection()
	{
	}

	#region AdvertisementDelegate Implementations

	/// <summary>
	/// Each ad callback below only logs; none of them changes state.
	/// </summary>
	public void AdDidStart()
	{
		Debug.Log("started");
	}

	public void AdDidFailToStart(string error)
	{
		Debug.LogError(error);
	}

	public void AdWillAppear()
	{
		Debug.Log("will appear");
	}

	public void AdDidAppear()
	{
		Debug.Log("appeared");
	}

	public void AdDidFailToAppear(string error)
	{
		Debug.LogError(error);
	}

	public void AdPopupDidDismiss()
	{
		Debug.Log("popup was dismissed");
	}

	public void AdMoreGamesWillAppear()
	{
		Debug.Log("more games will appear");
	}

	public void AdMoreGamesDidAppear()
	{
		Debug.Log("more games appeared");
	}

	public void AdMoreGamesDidFailToAppear(string error)
	{
		Debug.LogError(error);
	}

	public void AdMoreGamesDidDismiss()
	{
		Debug.Log("more games were dismissed");
	}

	#endregion

	#region AppSettings Delegate Implementations

	/// <summary>
	/// Applies the downloaded settings with their version check before the recipes are built, so
	/// the recipes see the replaced balancing data.
	/// </summary>
	public void AppSettingsDidLoad(JsonData data)
	{
		Debug.Log("Get App Settings succeded");
		loadedAppSettings = true;

		// Moved version check here for proper placement in load sequence
		BalancingDataProvider.SetReplacementSettingsWithVersionCheck(data);

		RecipeMgr.InitRecipesForApp(MultiAppMgr.GetMultiAppData().AppId);
	}

	public void AppSettingsDidStartDownload()
	{
	}

	/// <summary>
	/// On failure, the recipes are still built for the current app id, without the downloaded
	/// settings.
	/// </summary>
	public void AppSettingsDidFailWithError(string error)
	{
		Debug.Log("Get App Settings failed with error: " + error);
		RecipeMgr.InitRecipesForApp(MultiAppMgr.GetMultiAppData().AppId);
	}
	#endregion
}
