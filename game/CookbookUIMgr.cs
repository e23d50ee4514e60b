/*
 * Drives the cookbook menu as a chain of four panels: cookbook selection, recipe selection, recipe
 * overview and recipe details. Each Activate step shows and initialises the next panel, plays
 * Leave_Left on the previous panel's animation, plays the page sound and starts the next panel's
 * entry, and ActivateCookbookSelection returns to the start. The scene registers itself with
 * SceneMgr and CameraMgr when it loads.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CookbookUIMgr : MonoBehaviour
{
	public 	GameObject 	m_CookbookSelection;
	public 	GameObject 	m_RecipeSelection;
	public 	GameObject 	m_RecipeOverview;
	public 	GameObject 	m_RecipeDetails;
	public 	GameObject 	m_CharacterIdle;
	
	public CookbookSelectionAnimationControl	m_CookbookSelectionAnimCtrl; 
	public RecipeSelectionAnimControl			m_RecipeSelectionAnimCtrl;
	public RecipeOverviewAnimControl			m_RecipeOverviewAnimCtrl;
	public RecipeDetailAnimControl				m_RecipeDetailAnimCtrl;
	
	public Animation			m_CharacterAnim;
	
	public GameObject			m_SpeechBubble;
	public Animation			m_SpeechBubbleAnim;
	
	void Awake()
	{
		transform.parent = CoreStateMgr.Instance.SceneRoot;
		// Dictionary.Add throws if a "Cookbook" root is already registered. AddAllCameras lets
		// CameraMgr keep or destroy this scene's cameras.
		SceneMgr.Instance.LoadedMenuSceneRoots.Add("Cookbook", this.gameObject);
		CameraMgr.Instance.AddAllCameras();

		m_CookbookSelection.SetActiveRecursively(true);
		
		m_RecipeDetails.SetActiveRecursively(false);
		m_RecipeOverview.SetActiveRecursively(false);
		m_RecipeSelection.SetActiveRecursively(false);		
	}
	
	void Start ()
	{
		GameObject tempObj;
		// Expects a "Main" root to be registered already; otherwise tempObj stays null and the
		// next line throws.
		SceneMgr.Instance.LoadedMenuSceneRoots.TryGetValue ("Main", out tempObj);
		tempObj.GetComponentInChildren<Animation>().Play("Leave_Left");
		m_CookbookSelectionAnimCtrl.Enter();
	}
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Hides details and overview but leaves the recipe selection panel active.
	/// </summary>
	public void ActivateCookbookSelection()
	{
		m_CookbookSelection.SetActiveRecursively(true);
		m_CookbookSelectionAnimCtrl.m_MainAnimation.Play ("Enter_Left");
		m_CookbookSelectionAnimCtrl.m_EnableButtons = true;
		
		m_RecipeDetails.SetActiveRecursively(false);
		m_RecipeOverview.SetActiveRecursively(false);
	}
	
	public void ActivateRecipeSelection(CookbookData data)
	{
		m_RecipeSelection.SetActiveRecursively(true);
		m_RecipeSelectionAnimCtrl.Init(data);
		
		m_CookbookSelectionAnimCtrl.m_MainAnimation.Play ("Leave_Left");
		AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
		m_RecipeSelectionAnimCtrl.Enter();
	}
	
	public void ActivateRecipeOverview(String name)
	{
		m_RecipeOverview.SetActiveRecursively(true);
		m_RecipeOverviewAnimCtrl.Init(name);
		
		m_RecipeSelectionAnimCtrl.m_MainAnimation.Play ("Leave_Left");
		AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
		m_RecipeOverviewAnimCtrl.Enter();
	}
	
	public void ActivateRecipeDetails(String name)
	{
		m_RecipeDetails.SetActiveRecursively(true);
		m_CharacterIdle.SetActiveRecursively(true);
		m_RecipeDetailAnimCtrl.Init(name);
		
		m_RecipeOverviewAnimCtrl.m_MainAnimation.Play ("Leave_Left");
		AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
		m_RecipeDetailAnimCtrl.Enter();
		
		Dictionary<string,string> eventParameters = new Dictionary<string, string>();
		eventParameters.Add("ReceipeName", name);
		// The short date and the long time are joined with no separator between them.
		eventParameters.Add("LogTime", DateTime.UtcNow.ToShortDateString()+DateTime.UtcNow.ToLongTimeString());	

		AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCReceipeDetailViewedEvent",eventParameters,false) ;
	}
}
