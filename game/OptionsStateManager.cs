using UnityEngine;

/// <summary>
/// Root of the Options scene: registers as "Options", enters, opens the credits and leaves again,
/// back to the main menu or, in the game, back to the pause menu.
/// </summary>
public class OptionsStateManager : MonoBehaviour
{
	public Animation m_MainAnim;

	//Are the menu buttons enabled?
	private bool m_ButtonsEnabled;

	//Bring the options menu into the scene hierarchy
	private void Awake()
	{
		transform.parent = CoreStateMgr.Instance.SceneRoot;
		if (SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Options"))
		{
			Debug.LogWarning("OptionsStateManager: Options already registered, replaced");
		}
		SceneMgr.Instance.LoadedMenuSceneRoots["Options"] = gameObject;
		CameraMgr.Instance.AddAllCameras();

		if (m_MainAnim == null)
		{
			m_MainAnim = GetComponent<Animation>();
		}
	}

	//Start the entry animation
	private void Start()
	{
		EnterMenu();
	}

	//Wait for Back Keydown (Android) to return
	private void Update()
	{
		// Escape is the Android back key. It is honoured only while the buttons are enabled.
		if (m_ButtonsEnabled && Input.GetKeyUp(KeyCode.Escape))
		{
			BackButtonClicked();
		}
	}

	private void EnterMenu()
	{
		m_MainAnim.Play("Enter");
		// Buttons unlock only when the Enter clip ends, so Back or Credits cannot cut it short.
		// The same holds after the credits.
		Invoke("EnableButtons", m_MainAnim.GetClip("Enter").length);
	}

	private void EnableButtons()
	{
		m_ButtonsEnabled = true;
	}

	//Credits button: hide the options and show the credits
	public void CreditsButtonClicked()
	{
		if (m_ButtonsEnabled)
		{
			// Set again only by EnterMenu, once the credits call EnableMenuAfterCredits.
			m_ButtonsEnabled = false;
			m_MainAnim.Play("Leave");
			AudioMgr.Instance.PlayWorkingSoundOneShot("change page");

			// LoadMenuLevel marks the menu as active; in the game the options only lie over the pause menu
			bool wasInMenu = SceneMgr.Instance.isInMenu;
			SceneMgr.Instance.LoadMenuLevel("Credits");
			SceneMgr.Instance.isInMenu = wasInMenu;
		}
	}

	//Called by the credits when they leave
	public void EnableMenuAfterCredits()
	{
		EnterMenu();
	}

	//Back button: leave the options
	public void BackButtonClicked()
	{
		if (m_ButtonsEnabled)
		{
			m_ButtonsEnabled = false;
			m_MainAnim.Play("Leave");
			AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
			// The object is destroyed only after the Leave clip has played.
			Invoke("CleanUp", m_MainAnim.GetClip("Leave").length);
		}
	}

	private void CleanUp()
	{
		// Unregistered before the destroy, so SceneMgr holds no root that is gone.
		SceneMgr.Instance.LoadedMenuSceneRoots.Remove("Options");

		if (SceneMgr.Instance.isInMenu)
		{
			// give the main menu its buttons back
			SceneMgr.Instance.GoToState("MenuOption");
		}
		else if (CoreStateMgr.Instance.Cooking != null)
		{
			// back to the pause menu of the game
			CoreStateMgr.Instance.Cooking.EnablePause();
		}

		Destroy(this.gameObject);
	}
}
