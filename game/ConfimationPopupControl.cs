/*
 * Shows a confirmation popup that asks whether to leave or restart the cooking level, depending on
 * the cooking state manager's leave state. On creation it registers itself under a fixed key in
 * the scene manager's loaded menu roots and disables the cooking buttons. It then plays an enter
 * animation and accepts clicks only after that clip's length. Yes carries out the chosen leave
 * action and No clears the leave state. Both then close the popup: they play the leave animation,
 * re-enable the cooking buttons and, after that clip, unregister and destroy the object.
 */
using System.Collections.Generic;
using Bellanor.SarasCookingClass.Localization;
using UnityEngine;

public class ConfimationPopupControl:MonoBehaviour
{
	public Animation m_MainAnim;
	public UILabel m_Label;
	
	public bool m_ButtonsEnabled;

	private CookingStateManager m_CookingStateMgr;

	private void Awake ()
	{
		transform.parent = CoreStateMgr.Instance.SceneRoot;
		SceneMgr.Instance.LoadedMenuSceneRoots.Add ("ConfirmationPopUp", gameObject);
		CameraMgr.Instance.AddAllCameras ();
		m_CookingStateMgr = CoreStateMgr.Instance.Cooking;
	}

	private void Start ()
	{
		m_CookingStateMgr.m_EnableButtons = false;
		// Menu and recipe selection share the leave warning text. Every other state, including
		// Restart, gets the restart warning.
		if (m_CookingStateMgr.m_LeaveState == CookingStateManager.LeavePauseState.Menu || m_CookingStateMgr.m_LeaveState == CookingStateManager.LeavePauseState.RecipeSelection)
			m_Label.text = LocaHelper.Tr( "pc_txt_warningleave" );
		else
			m_Label.text = LocaHelper.Tr( "pc_txt_warningrestart" );

		m_MainAnim.Play ("Enter");
		Invoke ("EnableButtons", m_MainAnim.GetClip ("Enter").length);
	}

	private void EnableButtons ()
	{
		m_ButtonsEnabled = true;
	}

	/// <summary>
	/// YesButton pressed: will wait until animation is finished and restart level
	/// </summary>
	public void YesButtonClicked ()
	{
		if (m_ButtonsEnabled)
		{
			switch (m_CookingStateMgr.m_LeaveState)
			{
				case CookingStateManager.LeavePauseState.Restart :
					m_CookingStateMgr.RestartButtonConfirmed ();
					break;
				case CookingStateManager.LeavePauseState.Menu :
					m_CookingStateMgr.MenuButtonConfirmed ();
					break;
				case CookingStateManager.LeavePauseState.RecipeSelection :
					m_CookingStateMgr.RecipeButtonConfirmed ();
					break;
			}
			Close ();
		}
	}

	/// <summary>
	/// NoButton pressed: Cancles reset 
	/// </summary>
	public void NoButtonClicked ()
	{
		if (m_ButtonsEnabled)
		{
			m_CookingStateMgr.m_LeaveState = CookingStateManager.LeavePauseState.None;
			Close ();
		}
	}

	private void Close ()
	{
		m_ButtonsEnabled = false;
		m_MainAnim.Play ("Leave");
		m_CookingStateMgr.m_EnableButtons = true;
		Invoke ("InvokeDestroy", m_MainAnim.GetClip ("Leave").length);
	}

	/// <summary>
	/// Animation ended - now we can destroy the object
	/// </summary>
	private void InvokeDestroy ()
	{
		SceneMgr.Instance.LoadedMenuSceneRoots.Remove ("ConfirmationPopUp");
		Destroy (gameObject);
	}
}
