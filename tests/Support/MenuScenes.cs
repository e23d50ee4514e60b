using UnityEngine;

// The objects of the menu levels as their scenes hold them, registered as level builders so that the game's own
// Application.LoadLevel/LoadLevelAdditive calls bring them (SceneMgr.InitMenu after boot, LoadMenuLevel, GoToState):
//  - "Main":     root "Main" (MainStateMgr, its Animation m_MainAnim) > "MainMenu" (MainMenuAnimationControl) with
//                the logo, Sara (a SaraTalkControl), the start/options buttons, the speech bubble, Facebook, premium
//                and 'more games' (address and ending sprites). Buttons carry ButtonClicked naming their method.
//  - "Options":  root "Options" (OptionsStateManager, OptionsController, Animation) with the language icon and
//                the sound, credits and back buttons.
//  - "Credits":  root "Credits" (CreditsStateManager) with the details, character and back button animations.
//  - "Cookbook": root "Cookbook" (CookbookUIMgr) > "CookbookSelection", "RecipeSelection", "RecipeOverview",
//                "RecipeDetails" (their anim controls, each with its Animation), "CharacterIdle" (Sara) and
//                "SpeechBubble" (both inactive until the overview shows them). The lists are UIGrids in UIDraggablePanels;
//                the recipe list springs (SpringPosition); the arrows have Renderers, their parents BoxColliders.
//                The list elements are prefabs (EngineHost.NewPrefab): "ListElementCookbook",
//                "ListElementRecipe", "ListElementPreviewRecipe" (isPreview).
// The boot scene's UIAtlasMgr and GameObjectMgr (example/BootScene.cs) hold no menu art: the first menu level built
// hands them the menu atlases (MenuAtlasNames) and the Sara patterns of the cookbooks (CookbookPatternNames).
// Register() after EngineHost.Reset(); the builders return nothing, find the roots through
// SceneMgr.Instance.LoadedMenuSceneRoots or the Root<T>() helper.
public static class MenuScenes
{
	/// <summary>
	/// The first name stands for the whole set: AddMenuArt adds the atlases only while no atlas of
	/// that name exists.
	/// </summary>
	public static readonly string[] MenuAtlasNames =
	{
		"Sara", "Sara_ItalianAndMexican", "Sara_Christmas", "Icons_Cookbook_FavouritesAndSweets", "Icons_Cookbook_ItalianAndMexican",
	};

	/// <summary>
	/// The same applies here: the patterns are added only while none is named like the first entry.
	/// </summary>
	public static readonly string[] CookbookPatternNames =
	{
		"sara_cookbook_favourites", "sara_cookbook_sweets", "sara_cookbook_italy", "sara_cookbook_mexican", "sara_cookbook_xmas",
	};

	public static void Register()
	{
		// The builders return nothing; reach the built roots with Root<T>.
		EngineHost.LevelBuilders["Main"] = () => BuildMain();
		EngineHost.LevelBuilders["Options"] = () => BuildOptions();
		EngineHost.LevelBuilders["Credits"] = () => BuildCredits();
		EngineHost.LevelBuilders["Cookbook"] = () => BuildCookbook();
	}

	// The registered root of a loaded menu level ("Main", "Cookbook" …) and its component.
	public static T Root<T>(string level) where T : Component
	{
		// Returns null when the level is not loaded or its root has no T.
		GameObject root;
		return SceneMgr.Instance.LoadedMenuSceneRoots.TryGetValue(level, out root) ? root.GetComponent<T>() : null;
	}

	private static GameObject New(string name, Transform parent) { return BootScene.NewObject(name, parent); }

	private static Animation Anim(string name, Transform parent) { return BootScene.NewAnimation(name, parent); }

	private static T Widget<T>(string name, Transform parent) where T : Component { return New(name, parent).AddComponent<T>(); }

	// A button that calls a method of a script (the game's generic button event).
	private static void Button(GameObject button, GameObject target, string script, string method)
	{
		var clicked = button.AddComponent<ButtonClicked>();
		clicked.m_GameObjectToCall = target;
		clicked.m_ScriptToCall = script;
		clicked.m_MethodToCall = method;
	}

	private static Animation AnimButton(string name, Transform parent, GameObject target, string script, string method)
	{
		Animation anim = Anim(name, parent);
		Button(anim.gameObject, target, script, method);
		return anim;
	}

	// Hands the boot scene's managers the menu atlases and the cookbooks' Sara patterns, once.
	private static void AddMenuArt()
	{
		UIAtlasMgr atlases = UIAtlasMgr.Instance;
		// Once the marker atlas is present, rebuilding the menu levels adds no atlases again.
		if (atlases != null && !atlases.MenuAtlases.Exists(a => a != null && a.name == MenuAtlasNames[0]))
		{
			foreach (string name in MenuAtlasNames)
			{
				atlases.MenuAtlases.Add(EngineHost.NewPrefab(name).AddComponent<UIAtlas>());
			}
		}
		GameObjectMgr objects = GameObjectMgr.Instance;
		if (objects != null && !objects.Patterns.Exists(p => p != null && p.name == CookbookPatternNames[0]))
		{
			foreach (string name in CookbookPatternNames)
			{
				GameObject pattern = EngineHost.NewPrefab(name);
				// Each pattern holds a "Sara" sprite named like the pattern itself.
				Widget<UISprite>("Sara", pattern.transform).spriteName = name;
				objects.Patterns.Add(pattern);
			}
		}
	}

	public static void BuildMain()
	{
		// Main and Cookbook both call AddMenuArt, so whichever is built first hands the art over.
		AddMenuArt();
		GameObject root = New("Main", null);
		root.SetActive(false);
		Animation mainAnim = root.AddComponent<Animation>();
		// MainStateMgr's m_MainAnim is the root's own Animation.
		root.AddComponent<MainStateMgr>().m_MainAnim = mainAnim;

		GameObject menu = New("MainMenu", root.transform);
		var ctrl = menu.AddComponent<MainMenuAnimationControl>();
		Transform t = menu.transform;
		ctrl.m_LogoAnim = Anim("Logo", t);
		ctrl.m_CharacterAnim = Anim("Character", t);
		ctrl.m_TalkControl = CookingScene.NewSara(ctrl.m_CharacterAnim.transform);
		// The start, options and 'more games' buttons call MainStateMgr on the root. The Facebook
		// and premium buttons get no ButtonClicked, only FaceBookPremiumButtonScript.
		ctrl.m_StartButtonAnim = AnimButton("StartButton", t, root, "MainStateMgr", "StartButtonClicked");
		ctrl.m_StartButton = ctrl.m_StartButtonAnim.gameObject.AddComponent<UIButtonPlayAnimation>();
		ctrl.m_OptionButtonAnim = AnimButton("OptionsButton", t, root, "MainStateMgr", "OptionsButtonClicked");
		ctrl.m_OptionButton = ctrl.m_OptionButtonAnim.gameObject.AddComponent<UIButtonPlayAnimation>();
		ctrl.m_SpeechBubbleAnim = Anim("SpeechBubble", t);
		ctrl.m_SpeechBubble = ctrl.m_SpeechBubbleAnim.gameObject;
		// The bubble starts at 0.001 of its size in x and y.
		ctrl.m_SpeechBubble.transform.localScale = new Vector3(0.001f, 0.001f, 1f);
		Widget<UILabel>("Text", ctrl.m_SpeechBubble.transform);
		ctrl.m_FaceBookButton = Anim("FacebookButton", t);
		ctrl.m_FaceBookButton.gameObject.AddComponent<FaceBookPremiumButtonScript>();
		ctrl.m_PremiumButton = Anim("PremiumButton", t);
		// Only the PremiumButton flag tells the premium button apart from the Facebook button.
		ctrl.m_PremiumButton.gameObject.AddComponent<FaceBookPremiumButtonScript>().PremiumButton = true;
		ctrl.m_MoreGamesAnim = AnimButton("MoreGamesButton", t, root, "MainStateMgr", "MoreGamesButtonClicked");
		ctrl.m_MoreGamesAddress = Widget<UISprite>("Address", ctrl.m_MoreGamesAnim.transform);
		ctrl.m_MoreGamesEnding = Widget<UISprite>("Ending", ctrl.m_MoreGamesAnim.transform);
		ctrl.m_CharacterDelay = 0.5f;
		ctrl.m_OptionsDelay = 1.0f;

		root.SetActive(true);
	}

	public static void BuildOptions()
	{
		GameObject root = New("Options", null);
		root.SetActive(false);
		// The options root holds both OptionsStateManager, which gets the root's Animation, and
		// OptionsController. The buttons call each of these by name.
		root.AddComponent<OptionsStateManager>().m_MainAnim = root.AddComponent<Animation>();
		var options = root.AddComponent<OptionsController>();
		options.m_CurrentLanguageIcon = Widget<UISprite>("LanguageIcon", root.transform);
		GameObject sound = New("SoundButton", root.transform);
		Button(sound, root, "OptionsController", "m_SoundButton_Clicked");
		options.m_SoundIcon = Widget<UISprite>("Icon", sound.transform);
		options.m_SoundIcon.spriteName = "Sound_On";
		Button(New("CreditsButton", root.transform), root, "OptionsStateManager", "CreditsButtonClicked");
		Button(New("BackButton", root.transform), root, "OptionsStateManager", "BackButtonClicked");
		root.SetActive(true);
	}

	public static void BuildCredits()
	{
		GameObject root = New("Credits", null);
		root.SetActive(false);
		var credits = root.AddComponent<CreditsStateManager>();
		credits.m_CreditsDetailAnim = Anim("CreditsDetail", root.transform);
		credits.m_CharacterAnim = Anim("Character", root.transform);
		credits.m_BackButtonAnim = AnimButton("BackButton", root.transform, root, "CreditsStateManager", "BackButtonClicked");
		root.SetActive(true);
	}

	public static void BuildCookbook()
	{
		AddMenuArt();
		GameObject root = New("Cookbook", null);
		root.SetActive(false);
		var ui = root.AddComponent<CookbookUIMgr>();
		Transform t = root.transform;

		// cookbook selection
		ui.m_CookbookSelection = New("CookbookSelection", t);
		// Each section's control is stored in the UI manager and in a local variable that the
		// following lines fill.
		var cookbooks = ui.m_CookbookSelectionAnimCtrl = ui.m_CookbookSelection.AddComponent<CookbookSelectionAnimationControl>();
		Transform cs = ui.m_CookbookSelection.transform;
		cookbooks.m_MainAnimation = ui.m_CookbookSelection.AddComponent<Animation>();
		cookbooks.m_BackButton = AnimButton("BackButton", cs, ui.m_CookbookSelection, "CookbookSelectionAnimationControl", "BackButtonClicked");
		cookbooks.m_StarDisplay = Anim("StarDisplay", cs);
		Widget<UILabel>("Value", cookbooks.m_StarDisplay.transform);
		cookbooks.m_BuyPremiumAppButton = Anim("BuyPremiumAppButton", cs);
		cookbooks.m_BuyPremiumAppButton.gameObject.AddComponent<FaceBookPremiumButtonScript>().PremiumButton = true;
		cookbooks.Panel = Widget<UIDraggablePanel>("Panel", cs);
		cookbooks.m_CookbookList = Widget<UIGrid>("CookbookList", cookbooks.Panel.transform);
		// List cells are 300 units apart, here and in the recipe list.
		cookbooks.m_CookbookList.cellWidth = 300f;
		cookbooks.m_ListElementCookbookPrefab = CookbookElementPrefab();

		// recipe selection
		ui.m_RecipeSelection = New("RecipeSelection", t);
		var recipes = ui.m_RecipeSelectionAnimCtrl = ui.m_RecipeSelection.AddComponent<RecipeSelectionAnimControl>();
		Transform rs = ui.m_RecipeSelection.transform;
		GameObject selection = ui.m_RecipeSelection;
		recipes.m_MainAnimation = selection.AddComponent<Animation>();
		recipes.m_BackButton = AnimButton("BackButton", rs, selection, "RecipeSelectionAnimControl", "BackButtonClicked");
		recipes.m_StarDisplay = Anim("StarDisplay", rs);
		Widget<UILabel>("Value", recipes.m_StarDisplay.transform);
		recipes.m_BuyButton = AnimButton("BuyButton", rs, selection, "RecipeSelectionAnimControl", "BuyButtonClicked");
		recipes.m_Tutorial = Anim("Tutorial", rs);
		recipes.m_Tutorial.AddClip(new AnimationClip("Tutorial", 1f), "Tutorial");
		recipes.m_DraggablePanel = Widget<UIDraggablePanel>("Panel", rs);
		recipes.m_RecipeList = New("RecipeList", recipes.m_DraggablePanel.transform);
		recipes.m_RecipeList.AddComponent<UIGrid>().cellWidth = 300f;
		// The recipe list's SpringPosition starts disabled.
		recipes.m_RecipeList.AddComponent<SpringPosition>().enabled = false;
		// These fields get the arrow child with its Renderer, not the button that holds the
		// BoxCollider and ButtonClicked.
		recipes.m_ArrowLeft = Arrow("ArrowLeft", rs, selection, "ArrowLeftClicked");
		recipes.m_ArrowRight = Arrow("ArrowRight", rs, selection, "ArrowRightClicked");
		recipes.m_ListElementRecipePrefab = RecipeElementPrefab("ListElementRecipe", false);
		recipes.m_ListElementPreviewRecipePrefab = RecipeElementPrefab("ListElementPreviewRecipe", true);

		// recipe overview
		ui.m_RecipeOverview = New("RecipeOverview", t);
		var overview = ui.m_RecipeOverviewAnimCtrl = ui.m_RecipeOverview.AddComponent<RecipeOverviewAnimControl>();
		Transform ro = ui.m_RecipeOverview.transform;
		GameObject ov = ui.m_RecipeOverview;
		overview.m_MainAnimation = ov.AddComponent<Animation>();
		overview.m_BackButton = AnimButton("BackButton", ro, ov, "RecipeOverviewAnimControl", "BackButtonClicked");
		overview.m_StarDisplay = Anim("StarDisplay", ro);
		overview.m_StarLabel = Widget<UILabel>("Value", overview.m_StarDisplay.transform);
		overview.m_Recipe = AnimButton("RecipeButton", ro, ov, "RecipeOverviewAnimControl", "RecipeButtonClicked");
		overview.m_Start = AnimButton("StartButton", ro, ov, "RecipeOverviewAnimControl", "StartButtonClicked");
		overview.m_Buy = AnimButton("BuyButton", ro, ov, "RecipeOverviewAnimControl", "BuyButtonClicked");
		overview.m_Header = Widget<UILabel>("Header", ro);
		overview.m_Icon = Widget<UISprite>("Icon", ro);

		// recipe details
		ui.m_RecipeDetails = New("RecipeDetails", t);
		var details = ui.m_RecipeDetailAnimCtrl = ui.m_RecipeDetails.AddComponent<RecipeDetailAnimControl>();
		Transform rd = ui.m_RecipeDetails.transform;
		details.m_MainAnimation = ui.m_RecipeDetails.AddComponent<Animation>();
		details.m_BackButton = AnimButton("BackButton", rd, ui.m_RecipeDetails, "RecipeDetailAnimControl", "BackButtonClicked");
		details.m_Header = Widget<UILabel>("Header", rd);
		details.m_Content = Widget<UILabel>("Content", rd);
		details.m_Collider = details.m_Content.gameObject.AddComponent<BoxCollider>();
		details.m_Icon = Widget<UISprite>("Icon", rd);

		// Sara and her speech bubble beside the overview, hidden until it shows them
		ui.m_CharacterIdle = New("CharacterIdle", t);
		ui.m_CharacterAnim = Anim("Character", ui.m_CharacterIdle.transform);
		// This Sara lives under CharacterIdle, but the overview's talk control is the one that
		// holds her.
		overview.m_TalkControl = CookingScene.NewSara(ui.m_CharacterAnim.transform);
		// CharacterIdle and the speech bubble both start inactive, and the bubble also starts at
		// 0.001 scale.
		ui.m_CharacterIdle.SetActive(false);
		ui.m_SpeechBubbleAnim = Anim("SpeechBubble", t);
		ui.m_SpeechBubble = ui.m_SpeechBubbleAnim.gameObject;
		ui.m_SpeechBubble.transform.localScale = new Vector3(0.001f, 0.001f, 1f);
		overview.m_SpeechBubbleLabel = Widget<UILabel>("Text", ui.m_SpeechBubble.transform);
		ui.m_SpeechBubble.SetActive(false);

		root.SetActive(true);
	}

	// An arrow sprite (its Renderer) on a button that holds the BoxCollider.
	private static GameObject Arrow(string name, Transform parent, GameObject target, string method)
	{
		GameObject button = New(name + "Button", parent);
		button.AddComponent<BoxCollider>();
		// Both arrows always call RecipeSelectionAnimControl.
		Button(button, target, "RecipeSelectionAnimControl", method);
		GameObject arrow = New(name, button.transform);
		arrow.AddComponent<MeshRenderer>();
		return arrow;
	}

	private static GameObject CookbookElementPrefab()
	{
		GameObject prefab = EngineHost.NewPrefab("ListElementCookbook");
		Transform t = prefab.transform;
		GameObject icon = New("Icon", t), name = New("Name", t), stars = New("Stars", t), buy = New("BuyIcon", t);
		GameObject anim = New("AnimationRoot", t);
		var element = prefab.AddComponent<ListElementCookbook>();
		// The cookbook element is draggable through UIDragObject and takes touches on its
		// BoxCollider.
		prefab.AddComponent<UIDragObject>();
		prefab.AddComponent<BoxCollider>();
		element.m_Icon = icon.AddComponent<UISprite>();
		element.m_Name1 = name.AddComponent<UILabel>();
		element.m_ValueStars = stars.AddComponent<UILabel>();
		element.m_BuyIcon = buy.AddComponent<UISprite>();
		element.m_AnimationTransform = anim.transform;
		return prefab;
	}

	private static GameObject RecipeElementPrefab(string prefabName, bool preview)
	{
		GameObject prefab = EngineHost.NewPrefab(prefabName);
		Transform t = prefab.transform;
		GameObject icon = New("Icon", t), name = New("Name", t), buy = New("BuyIcon", t);
		// Preview elements have no "Stars" child, so their m_Stars is never assigned.
		GameObject stars = preview ? null : New("Stars", t);
		var element = prefab.AddComponent<ListElementRecipe>();
		prefab.AddComponent<BoxCollider>();
		element.isPreview = preview;
		element.m_Icon = icon.AddComponent<UISprite>();
		element.m_NameLabel = name.AddComponent<UILabel>();
		element.m_BuyIcon = buy.AddComponent<UISprite>();
		element.m_BuyIcon.spriteName = "Buy";
		if (stars != null)
		{
			element.m_Stars = stars.AddComponent<UILabel>();
		}
		return prefab;
	}
}
