using UnityEngine;

/// <summary>
/// Root of the Main scene (the main menu): registers as "Main", starts the menu animations
/// and handles the main menu buttons.
/// </summary>
public class MainStateMgr : MonoBehaviour
{
	public Animation m_MainAnim;

	private MainMenuAnimationControl m_MenuAnimCtrl;

	//Bring the main menu into the scene hierarchy
	private void Awake()
	{
		transform.parent = CoreStateMgr.Instance.SceneRoot;
		if (SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Main"))
		{
			Debug.LogWarning("MainStateMgr: Main already registered, replaced");
		}
		// The indexer replaces an earlier entry where Add would throw.
		SceneMgr.Instance.LoadedMenuSceneRoots["Main"] = gameObject;
		CameraMgr.Instance.AddAllCameras();

		if (m_MainAnim == null)
		{
			m_MainAnim = GetComponent<Animation>();
		}
		// Only active children are searched. Without the control, Start logs an error and the menu
		// stays still.
		m_MenuAnimCtrl = GetComponentInChildren<MainMenuAnimationControl>();
	}

	//Start the menu: the full intro the first time, at once afterwards
	private void Start()
	{
		if (m_MenuAnimCtrl == null)
		{
			Debug.LogError("MainStateMgr: no MainMenuAnimationControl found");
			return;
		}

		if (!SceneMgr.Instance.MainLoadedOnce)
		{
			Debug.Log("MainStateMgr: start main menu first time");
			// Set before starting, so every later load of Main takes the instant path.
			SceneMgr.Instance.MainLoadedOnce = true;
			m_MenuAnimCtrl.StartAnimationsFirstTime();
		}
		else
		{
			Debug.Log("MainStateMgr: start main menu instant");
			m_MenuAnimCtrl.StartAnimationsInstant();
		}
	}

	private bool ButtonsEnabled()
	{
		return m_MenuAnimCtrl != null && m_MenuAnimCtrl.m_EnableButtons;
	}

	//Start button: go to the cookbooks
	public void StartButtonClicked()
	{
		if (ButtonsEnabled())
		{
			// Cleared before loading so a second click cannot load again. More games leaves the
			// buttons enabled.
			m_MenuAnimCtrl.m_EnableButtons = false;
			AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
			SceneMgr.Instance.LoadMenuLevel("Cookbook");
		}
	}

	//Options button: open the options
	public void OptionsButtonClicked()
	{
		if (ButtonsEnabled())
		{
			m_MenuAnimCtrl.m_EnableButtons = false;
			AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
			SceneMgr.Instance.LoadMenuLevel("Options");
		}
	}

	//More games button
	public void MoreGamesButtonClicked()
	{
		if (ButtonsEnabled())
		{
			DIContainer.GetAdvertisementSystemWrapper().ShowMoreGames();
		}
	}

	private void OnDestroy()
	{
		if (SceneMgr.Instance == null)
		{
			return;
		}

		GameObject registered;
		// Removes only this object's entry, so a newer Main that replaced it stays registered.
		if (SceneMgr.Instance.LoadedMenuSceneRoots.TryGetValue("Main", out registered) && ReferenceEquals(registered, gameObject))
		{
			SceneMgr.Instance.LoadedMenuSceneRoots.Remove("Main");
		}
	}
}
