using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Credits screen, registered as "Credits" in LoadedMenuSceneRoots from Awake until CleanUp.
/// </summary>
public class CreditsStateManager : MonoBehaviour {
	
	//Animations are stored here
	public Animation m_CreditsDetailAnim;
	public Animation m_CharacterAnim;
	public Animation m_BackButtonAnim;
	
	//Are the menu buttons enabled?
	private bool m_ButtonsEnabled;
	
	//Bring the credits menu into the scene hierarchy
	private void Awake()
	{
		transform.parent = CoreStateMgr.Instance.SceneRoot;
		// Dictionary Add throws if "Credits" is still registered, so CleanUp must run before the
		// credits are opened again.
		SceneMgr.Instance.LoadedMenuSceneRoots.Add("Credits", gameObject);
		CameraMgr.Instance.AddAllCameras();
	}
	
	//Wait for Back Keydown (Android) to return to menu
	private void Update()
	{
		// Escape is ignored until the back button has entered.
		if (m_ButtonsEnabled && Input.GetKeyUp(KeyCode.Escape))
		{
			BackButtonClicked();
		}
	}
	
	//Start the entry animation
	private void Start()
	{
		StartIntro();
	}
	
		//Enter animation
	private void StartIntro()
	{
		m_CreditsDetailAnim.Play("Enter_Right");
		Invoke("BackButtonEnter", m_CreditsDetailAnim.GetClip("Enter_Right").length);
	}
	
	//This method is currently not in use.
	//The only parameter to worry about is the clip length, everything else is edited in the animation and does not need to be changed here.
	private void CharacterEnter()
	{
		m_CharacterAnim.Play("Enter");
		Invoke("BackButtonEnter", m_CharacterAnim.GetClip("Enter").length);
	}
	
	//Showing the back (close window) button
	private void BackButtonEnter()
	{
		m_BackButtonAnim.Play("Enter");
		m_ButtonsEnabled = true;
	}
	
	//When the back button is clicked, start the fade out animations.
	//Check the generic button events in order to find out which event to call for which button.
	public void BackButtonClicked()
	{
		if (m_ButtonsEnabled)
		{
			// Cleared first, so a second click or Escape during the leave animation does nothing.
			m_ButtonsEnabled = false;
			StartLeave();
		}
	}
	
		//Start Cleaning up the screen
	private void StartLeave()
	{
		m_BackButtonAnim.Play("Leave");
		m_CreditsDetailAnim.Play("Leave_Right");
		GameObject go;
		// Requires the Options menu to be registered; otherwise go stays null.
		SceneMgr.Instance.LoadedMenuSceneRoots.TryGetValue("Options",out go);
		go.GetComponent<OptionsStateManager>().EnableMenuAfterCredits();
		Invoke("CleanUp", m_CreditsDetailAnim.GetClip("Leave_Right").length);
	}
	
	//This method is currently not in use, just like CharacterEnter().
	private void CharacterLeave()
	{
		m_CharacterAnim.Play("Leave");
		m_CreditsDetailAnim.Play("Leave_Right");
		GameObject go;
		SceneMgr.Instance.LoadedMenuSceneRoots.TryGetValue("Options", out go);
		go.GetComponent<OptionsStateManager>().EnableMenuAfterCredits();
		Invoke("CleanUp", m_CreditsDetailAnim.GetClip("Leave_Right").length);
	}
	
		
	private void CleanUp()
	{
		// Unregisters before destroying, so the credits can be loaded again.
		SceneMgr.Instance.LoadedMenuSceneRoots.Remove("Credits");
		Destroy(this.gameObject);
	}
}
