using UnityEngine;

// The objects of the `Result` level as its scene holds them, registered as a level builder so that
// SceneMgr.LoadResult's Application.LoadLevelAdditive("Result") brings them:
// root "Result" (ScoringMgr) > "ResultMenu" (ResultAnimationControl with the header, Sara, bubble, total score,
// Facebook, premium, repeat and continue animations; the buttons call ScoringMgr.PlayAgain/NextPart),
// one ScoreControl a part (3 or 4, as the running recipe has parts) and the total score (inactive until shown),
// the recipe icon (inactive) and the presentation slot container with its "Presentation_1" slot (inactive).
// ScoringMgr.Awake scores at once, so the root is built inactive and woken when its fields are set.
public static class ResultScene
{
	public static void Register()
	{
		// Assigning by key replaces any earlier builder, so calling Register again leaves one.
		EngineHost.LevelBuilders["Result"] = () => Build();
	}

	private static Animation Anim(string name, Transform parent) { return BootScene.NewAnimation(name, parent); }

	private static T Widget<T>(string name, Transform parent) where T : Component
	{
		return BootScene.NewObject(name, parent).AddComponent<T>();
	}

	private static Animation Button(string name, Transform parent, GameObject target, string method)
	{
		Animation anim = Anim(name, parent);
		var clicked = anim.gameObject.AddComponent<ButtonClicked>();
		clicked.m_GameObjectToCall = target;
		// The script is found by name on the root, so this string must match the ScoringMgr
		// component.
		clicked.m_ScriptToCall = "ScoringMgr";
		clicked.m_MethodToCall = method;
		return anim;
	}

	private static ScoreControl NewScore(string name, Transform parent)
	{
		GameObject go = BootScene.NewObject(name, parent);
		// The total score's Animation is read back from this component, so it must exist on every
		// score object.
		go.AddComponent<Animation>();
		var score = go.AddComponent<ScoreControl>();
		score.AnimationRoot = go;
		score.m_NameLabel = Widget<UILabel>("Name", go.transform);
		score.m_ScoreLabel = Widget<UILabel>("Score", go.transform);
		for (int i = 1; i <= 3; i++)
		{
			UISprite star = Widget<UISprite>("Star_" + i, go.transform);
			star.spriteName = "Star_Empty";
			score.m_Stars.Add(star);
		}
		go.SetActive(false);
		return score;
	}

	public static ScoringMgr Build()
	{
		GameObject root = BootScene.NewObject("Result", null);
		// Setting the root inactive before ScoringMgr is added keeps its Awake from running while
		// every field below is still unset.
		root.SetActive(false);
		var scoring = root.AddComponent<ScoringMgr>();
		Transform t = root.transform;

		GameObject menu = BootScene.NewObject("ResultMenu", t);
		var anim = menu.AddComponent<ResultAnimationControl>();
		Transform m = menu.transform;
		anim.m_ScoringControl = scoring;
		anim.m_HeaderAnim = Anim("Header", m);
		anim.m_CharacterAnim = Anim("Character", m);
		scoring.m_TalkControl = CookingScene.NewSara(anim.m_CharacterAnim.transform);
		anim.m_BubbleAnim = Anim("SpeechBubble", m);
		anim.m_BubbleControl = anim.m_BubbleAnim.gameObject.AddComponent<SpeechBubbleControl>();
		anim.m_BubbleControl.BubbleContent = Widget<UILabel>("Text", anim.m_BubbleAnim.transform);
		anim.m_RepeatButtonAnim = Button("RepeatButton", m, root, "PlayAgain");
		anim.m_RepeatButton = anim.m_RepeatButtonAnim.gameObject.AddComponent<UIButtonPlayAnimation>();
		anim.m_ContinueButtonAnim = Button("ContinueButton", m, root, "NextPart");
		anim.m_ContinueButton = anim.m_ContinueButtonAnim.gameObject.AddComponent<UIButtonPlayAnimation>();
		anim.m_FacebookButtonAnim = Anim("FacebookButton", m);
		// One Animation serves both the menu and ScoringMgr, so they always drive the same button.
		anim.m_BuyPremiumAppButton = scoring.m_BuyPremiumAppButton = Anim("BuyPremiumAppButton", m);
		anim.m_CharacterDelay = 0.2f;
		anim.m_ButtonDelay = 0.2f;
		scoring.m_AnimationControl = anim;

		// A missing recipe or any part count other than 3 gives four slots, so a 5-part recipe
		// still gets 4.
		int parts = RecipeMgr.m_ActualRecipe != null && RecipeMgr.m_ActualRecipe.m_RecipeParts.Count == 3 ? 3 : 4;
		for (int i = 1; i <= parts; i++)
		{
			scoring.m_PartScoreController.Add(NewScore("PartScore_" + i, t));
		}
		scoring.m_CompleteScoreController = NewScore("TotalScore", t);
		anim.m_TotalScoreAnim = scoring.m_CompleteScoreController.GetComponent<Animation>();

		scoring.m_Icon = BootScene.NewObject("Icon", t);
		scoring.m_IconSprite = scoring.m_Icon.AddComponent<UISprite>();
		scoring.m_Icon.SetActive(false);

		GameObject presentation = BootScene.NewObject("Presentation", t);
		// The slot is created before SlotContainer is added, so it is already a child when the
		// container is attached.
		BootScene.NewObject("Presentation_1", presentation.transform).AddComponent<WorktopSlotController>().gameObject.SetActive(false);
		presentation.AddComponent<SlotContainer>();

		// This must stay the last step: anything assigned after it is not yet there when
		// ScoringMgr.Awake runs.
		root.SetActive(true);
		return scoring;
	}
}
