/*
 * Builds the Cooking level's UI and the two popups in code and registers them under level names,
 * so the game's own LoadLevel calls create them. Each builder creates an inactive root, adds the
 * manager component, fills its fields with named child objects (mostly Animations, sliders, labels
 * and sprites), then activates the root and returns the manager. NewSara is shared: MenuScenes
 * uses it for the main menu and cookbook characters.
 */
using UnityEngine;

// The objects of the `Cooking` level (the in-game UI), the `ConfirmationPopup` and the `GuideMarkerPopup`,
// as the scenes hold them; registered as level builders so that the game's own LoadLevel calls bring them.
public static class CookingScene
{
	public static void Register()
	{
		// The level names are the keys that LoadLevel is called with; a second Register call only
		// overwrites the same three entries.
		EngineHost.LevelBuilders["Cooking"] = () => Build();
		EngineHost.LevelBuilders["ConfirmationPopup"] = () => BuildConfirmationPopup();
		EngineHost.LevelBuilders["GuideMarkerPopup"] = () => BuildGuideMarkerPopup();
	}

	private static Animation Anim(string name, Transform parent) { return BootScene.NewAnimation(name, parent); }

	/// <summary>
	/// Creates a named child under the parent and adds one component of type T to it, for fields
	/// that take a component rather than a GameObject.
	/// </summary>
	private static T Widget<T>(string name, Transform parent) where T : Component
	{
		return BootScene.NewObject(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Gives the talk control one body sprite and one mouth sprite, plus the closed and open mouth
	/// sprite names.
	/// </summary>
	public static SaraTalkControl NewSara(Transform parent)
	{
		GameObject sara = BootScene.NewObject("Sara", parent);
		var talk = sara.AddComponent<SaraTalkControl>();
		talk.m_SaraSprites.Add(Widget<UISprite>("Body", sara.transform));
		talk.m_MouthSprites.Add(Widget<UISprite>("Mouth", sara.transform));
		talk.m_MouthClosedSpriteName = "Sara_Mouth_Closed";
		talk.m_MouthOpenSpriteName = "Sara_Mouth_Open";
		return talk;
	}

	public static CookingStateManager Build()
	{
		GameObject root = BootScene.NewObject("Cooking", null);
		root.tag = "GameScene";
		// The root stays inactive while fields are filled, because Unity defers Awake and OnEnable
		// of components on an inactive object until it is activated.
		root.SetActive(false);
		var cooking = root.AddComponent<CookingStateManager>();
		Transform t = root.transform;

		cooking.m_Menu = BootScene.NewObject("Menu", t);
		cooking.m_MenuHeaderAnim = Anim("MenuHeader", cooking.m_Menu.transform);
		cooking.m_MenuPauseAnim = Anim("PauseButton", cooking.m_Menu.transform);
		cooking.m_MenuPartTimeAnim = Anim("PartTime", cooking.m_Menu.transform);
		Transform partTime = cooking.m_MenuPartTimeAnim.transform;
		cooking.m_Clock = Widget<UISlider>("Clock", partTime);
		cooking.m_Pointer = BootScene.NewObject("Pointer", partTime).transform;
		// The Warning particle system gets no field reference; it only exists as a child of
		// PartTime.
		Widget<ParticleSystem>("Warning", partTime);

		cooking.m_Pause = BootScene.NewObject("Pause", t);
		Transform pause = cooking.m_Pause.transform;
		cooking.m_PauseHeader = Anim("PauseHeader", pause);
		cooking.m_PauseBack = Anim("Back", pause);
		cooking.m_PauseRestart = Anim("Restart", pause);
		cooking.m_PauseRecipes = Anim("Recipes", pause);
		cooking.m_PauseMenu = Anim("MainMenu", pause);
		cooking.m_PauseOptions = Anim("Options", pause);
		cooking.m_FacebookButtonAnim = Anim("Facebook", pause);
		cooking.m_GuideMarkerButtonAnim = Anim("GuideMarker", pause);
		cooking.m_GuideMarkerLabel = Widget<UILabel>("Label", cooking.m_GuideMarkerButtonAnim.transform);
		cooking.m_GuideMarkerSprite = Widget<UISprite>("Icon", cooking.m_GuideMarkerButtonAnim.transform);
		cooking.ButtonWaitTime = 0.1f;

		cooking.m_PartInfo = BootScene.NewObject("PartInfo", t);
		Transform info = cooking.m_PartInfo.transform;
		cooking.m_CharAnim = Anim("Character", info);
		cooking.m_TalkControl = NewSara(cooking.m_CharAnim.transform);
		cooking.m_SpeechBubbleAnim = Anim("SpeechBubble", info);
		cooking.m_SpeechBubbleLabel = Widget<UILabel>("Text", cooking.m_SpeechBubbleAnim.transform);
		cooking.m_ContinueButtonAnim = Anim("Continue", info);

		cooking.m_WaitTime = Anim("WaitTime", t);
		cooking.m_WaitClock = Widget<UISlider>("WaitClock", cooking.m_WaitTime.transform);
		cooking.m_WaitPoint = BootScene.NewObject("WaitPointer", cooking.m_WaitTime.transform).transform;
		cooking.m_DisplayValue = Widget<UILabel>("WaitLabel", cooking.m_WaitTime.transform);
		// WaitTime is deactivated before the root is activated, so it starts hidden.
		cooking.m_WaitTime.gameObject.SetActive(false);

		// Activating the root here runs the manager's Awake and OnEnable with all of its fields
		// already set.
		root.SetActive(true);
		return cooking;
	}

	public static ConfimationPopupControl BuildConfirmationPopup()
	{
		// The root is named "ConfirmationPopUp", which differs from the registered level key
		// "ConfirmationPopup".
		GameObject root = BootScene.NewObject("ConfirmationPopUp", null);
		root.SetActive(false);
		var popup = root.AddComponent<ConfimationPopupControl>();
		popup.m_MainAnim = Anim("Popup", root.transform);
		popup.m_Label = Widget<UILabel>("Text", popup.m_MainAnim.transform);
		root.SetActive(true);
		return popup;
	}

	public static GuideMarkerPopupcontrol BuildGuideMarkerPopup()
	{
		// Follows the same steps as BuildConfirmationPopup, with a GuideMarkerPopupcontrol on a
		// root named "GuideMarkerPopUp".
		GameObject root = BootScene.NewObject("GuideMarkerPopUp", null);
		root.SetActive(false);
		var popup = root.AddComponent<GuideMarkerPopupcontrol>();
		popup.m_MainAnim = Anim("Popup", root.transform);
		popup.m_Label = Widget<UILabel>("Text", popup.m_MainAnim.transform);
		root.SetActive(true);
		return popup;
	}
}
