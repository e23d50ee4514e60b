/*
 * Builds and animates the cookbook selection menu. Awake fills the grid with one list element per
 * cookbook whose app id matches the current app, sums their recipe counts and appends diagnostic
 * text to a test controller. Enter starts the menu's slide-in. Update waits for it to finish
 * before showing the star, back and premium buttons and enabling input. Back hands control to the
 * main menu and destroys the parent after the slide-out, while clicking a cookbook opens its
 * recipe selection.
 */
using System;
using UnityEngine;

public class CookbookSelectionAnimationControl : MonoBehaviour
{
    public Animation m_MainAnimation;
    
    public Animation m_BackButton;
    public Animation m_StarDisplay;
    public Animation m_BuyPremiumAppButton;

    public GameObject m_ListElementCookbookPrefab;
    public UIGrid m_CookbookList;
    public UIDraggablePanel Panel;

    private int RecipeCount = 0;
    
    private bool m_EnableUpdate;
    public bool m_EnableButtons;
    
    private void Awake ()
    {
        CookbooksData CookbooksData = BalancingDataProvider.GetCookbooks ();
        // The current app id and every cookbook's app id are appended to a shared step-name string
        // for diagnostics.
        TestWorktopController.StepName += MultiAppMgr.GetMultiAppData().AppId + " | ";
        RecipeCount = 0;

        foreach (CookbookData cookbook in CookbooksData.CookbooksPerApp())
        {
            TestWorktopController.StepName += cookbook.AppId + " | ";
            if (cookbook.AppId.Equals(MultiAppMgr.GetMultiAppData().AppId))
            {
                RecipeCount += cookbook.GetRecipes().RecipeNames.Count;
                if(m_ListElementCookbookPrefab == null){
                    TestWorktopController.ErrorEnabled = true;
                    TestWorktopController.Errors += "kein Prefab cookbook";
                }
                else
                {
                    GameObject listCookbook =
                        (GameObject) Instantiate (m_ListElementCookbookPrefab,
                                                                   m_CookbookList.transform.position, Quaternion.identity);
                    listCookbook.transform.parent = m_CookbookList.transform;
                    listCookbook.GetComponent<ListElementCookbook> ().Init (cookbook, this);
                }
            }
        }
        m_CookbookList.Reposition ();

        // With more than two cookbooks per app, the grid is repositioned again after a short delay
        // and the panel is reset. Otherwise a second immediate reposition is done.
        if (CookbooksData.CookbooksPerApp().Count > 2)
        {
            Invoke ("RepositionList", 0.1f);
        }
        else
        {
            m_CookbookList.Reposition ();
        }
    }

    private void RepositionList()
    {
        m_CookbookList.Reposition ();
        Panel.ResetPosition ();
    }

    private void Update ()
    {
        if (m_EnableUpdate)
        {
            // Buttons are held disabled on every frame while the main animation plays, and they
            // are enabled once it stops.
            m_EnableButtons = false;
            if (!m_MainAnimation.isPlaying)
            {
                m_StarDisplay.Play ("Enter");
                m_BackButton.Play ("Enter");
                if (!CoreStateMgr.Instance.premiumApp)
                {
                    m_BuyPremiumAppButton.Play ("Enter");
                }
                else
                {
                    m_BuyPremiumAppButton.gameObject.SetActive(false);
                }
                m_EnableUpdate = false;
                m_EnableButtons = true;
            }
        }
        // Escape acts as the back button, but only while buttons are enabled.
        if(m_EnableButtons && Input.GetKeyUp(KeyCode.Escape))
            BackButtonClicked();
    }

    /// <summary>
    /// Function to call if the menu enter animation should play
    /// </summary>
    public void Enter ()
    {
        m_MainAnimation.Play ("Enter_Right");
        m_EnableUpdate = true;
        // Each recipe is worth three stars, so with 10 recipes the label shows the collected stars
        // over 30.
        m_StarDisplay.GetComponentInChildren <UILabel> ().text = PlayerOperations.GetCollectedStars () + "/" + (RecipeCount*3);
    }

    /// <summary>
    /// back button clicked, will play the leaving animation 
    /// </summary>
    public void BackButtonClicked ()
    {
        if (m_EnableButtons)
        {
            m_EnableButtons = false;
            m_StarDisplay.Play ("Leave");
            m_BackButton.Play ("Leave");
            if(!CoreStateMgr.Instance.premiumApp){
                m_BuyPremiumAppButton.Play("Leave");
            }
			
			
			m_MainAnimation.Play ("Leave_Right");
            GameObject mainMenuControl;
            // Looks up the main menu root under the key Main and resets its controller so it can
            // be entered again and accepts input.
            SceneMgr.Instance.LoadedMenuSceneRoots.TryGetValue("Main", out mainMenuControl);
			mainMenuControl.GetComponentInChildren<MainMenuAnimationControl>().m_Once = false;
			mainMenuControl.GetComponentInChildren<MainMenuAnimationControl>().m_EnableButtons = true;
			mainMenuControl.GetComponentInChildren<MainMenuAnimationControl>().m_MoreGamesAnim.Play("Enter");
			mainMenuControl.GetComponentInChildren<Animation> ().Play ("Enter_Left");

            AudioMgr.Instance.PlayWorkingSoundOneShot ("change page");
            // The cookbook root is unregistered at once, while destruction of the parent waits for
            // the length of the slide-out clip.
            SceneMgr.Instance.LoadedMenuSceneRoots.Remove ("Cookbook");
            Invoke ("CleanUp", m_MainAnimation.GetClip ("Leave_Right").length);
        }
    }

    public void CookbookClicked (CookbookData data)
    {
        if (m_EnableButtons)
        {
            Debug.Log (data.NameId + " clicked");
			CookbookUIMgr cookbookUI = transform.parent.GetComponent<CookbookUIMgr> ();
            cookbookUI.ActivateRecipeSelection (data);
			// Places the recipe list at x -172. If the list has a spring position, its target is
			// moved there too, so the spring does not pull the list elsewhere.
			cookbookUI.m_RecipeSelectionAnimCtrl.m_RecipeList.transform.localPosition = new Vector3(-172, 0, 0);
			SpringPosition position = cookbookUI.m_RecipeSelectionAnimCtrl.m_RecipeList.GetComponent<SpringPosition> ();
			if (position != null) {
				position.target = new Vector3(-172, 0, 0);
			}
			// Input stays disabled until Enter runs again and its animation finishes.
			m_EnableButtons = false;
			RecipeMgr.m_ActualCookBook = data;
        }
    }
	
	private void CleanUp()
	{
		Destroy(transform.parent.gameObject);
	}
}
