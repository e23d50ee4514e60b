/*
 * Builds and animates a cookbook's scrollable recipe list. Init instantiates one list element per
 * recipe and then one per preview recipe under m_RecipeList, lays them out with UIGrid, and writes
 * the collected/total star count. Update reveals the star, back and buy controls once the slide-in
 * ends, and shows or hides the scroll arrows from the list's x position. It also runs the timed
 * scroll that the arrow clicks start. Clicking a recipe hands off to CookbookUIMgr's overview, and
 * back returns to cookbook selection and destroys the list elements after the leave clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecipeSelectionAnimControl : MonoBehaviour {
	
	public UnityEngine.Animation m_MainAnimation;
	public UnityEngine.Animation m_BackButton;	
	public UnityEngine.Animation m_StarDisplay;
	public UnityEngine.Animation m_BuyButton;
	public UnityEngine.Animation m_Tutorial;
	
	public GameObject m_RecipeList;
	public GameObject m_ListElementRecipePrefab;
	public GameObject m_ListElementPreviewRecipePrefab;
	
	public GameObject m_ArrowLeft;
	public GameObject m_ArrowRight;
	
	public UIDraggablePanel m_DraggablePanel;
	
	CookbookData m_ActualCookbook;
	
	bool m_EnableUpdate;
	public bool m_EnableButtons;
	
	bool m_ShowBuyButton;
	
	/// <summary>
	/// One arrow click moves the list 500 units over 0.5 seconds.
	/// </summary>
	float m_ScrollTime = 0.5f;
	float m_ScrollAmount = 500f;
	bool m_EnableScrollRight=false;
	bool m_EnableScrollLeft=false;
	float m_ActualScrollTime;
	float m_StartX;
	
	public void Init(CookbookData data){
		m_ActualCookbook = data;
		
		m_ShowBuyButton = PlayerOperations.GetCookbookType(data) == RecipeType.buy;
		
		foreach(string recipeName in data.GetRecipes().RecipeNames){
			GameObject listElement = (GameObject)GameObject.Instantiate(m_ListElementRecipePrefab);	
			listElement.transform.parent = m_RecipeList.transform;
			// Each element gets this controller so it can call back into RecipeClicked.
			listElement.GetComponent<ListElementRecipe>().Init(recipeName,data,this);
		}
		
		if (data.PreviewRecipeList != null)
		{
			foreach (string recipeName in data.PreviewRecipeList.RecipeNames)
			{
				GameObject listElement = (GameObject)GameObject.Instantiate(m_ListElementPreviewRecipePrefab);	
				listElement.transform.parent = m_RecipeList.transform;
				listElement.GetComponent<ListElementRecipe>().Init(recipeName,data,this);
			}
		}
		
		m_RecipeList.GetComponent<UIGrid>().Reposition();
		
		// The grid is laid out again 0.1 s later by RepositionList, which in the premium app also
		// resets the draggable panel.
		Invoke("RepositionList", 0.1f);
		
		foreach(UILabel label in m_StarDisplay.GetComponentsInChildren<UILabel>()){
			// The total counts three stars per regular recipe only; preview recipes add none.
			// Example: 8 recipes with 11 stars collected shows "11/24".
			label.text = PlayerOperations.GetCollectedStarsInCookbook(data)+"/"+(data.GetRecipes().RecipeNames.Count*3);
		}		
		
		m_RecipeList.GetComponent<UIGrid>().Reposition();
		
		// A speed of -1 makes every tutorial animation state play backwards.
		foreach(AnimationState animState in m_Tutorial){
			animState.speed = -1;			
		}
	}
	
	void RepositionList()
	{
		m_RecipeList.GetComponent<UIGrid>().Reposition();
		if(CoreStateMgr.Instance.premiumApp)
			m_DraggablePanel.ResetPosition();
	}
	
	public void Enter(){
		m_MainAnimation.Play("Enter_Right");		
		m_EnableUpdate = true;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(m_EnableUpdate){	
			
			m_EnableButtons = false;
			
			if (!m_MainAnimation.isPlaying) {
				m_StarDisplay.Play("Enter");
				
				m_BackButton.Play("Enter");
				// The premium app hides the buy button instead of animating it in.
				if(!CoreStateMgr.Instance.premiumApp){
					m_BuyButton.Play("Enter");
				}
				else{
					m_BuyButton.gameObject.SetActive(false);
				}
				m_EnableUpdate = false;
				
				m_EnableButtons = true;
			}
		}
		
		// With two or fewer elements, both arrows and the colliders on their parent objects are
		// switched off.
		if(m_RecipeList.transform.childCount <= 2)
		{
			m_ArrowLeft.GetComponent<Renderer>().enabled = false;
			m_ArrowRight.GetComponent<Renderer>().enabled = false;				
			m_ArrowLeft.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			m_ArrowRight.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;				
		}
		else
		{			
			// The left arrow appears only after the list's local x has moved left past -255.
			if(m_RecipeList.transform.localPosition.x > -255)
			{
				m_ArrowLeft.GetComponent<Renderer>().enabled = false;
				m_ArrowLeft.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				m_ArrowLeft.GetComponent<Renderer>().enabled = true;
				m_ArrowLeft.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
		
			// The right arrow's limit scales with the element count. Example: 6 children hide it
			// below local x -1800.
			if(m_RecipeList.transform.localPosition.x < -300 * m_RecipeList.transform.childCount)
			{
				m_ArrowRight.GetComponent<Renderer>().enabled = false;
				m_ArrowRight.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				m_ArrowRight.GetComponent<Renderer>().enabled = true;
				m_ArrowRight.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(m_EnableButtons)
		if (Input.GetKeyUp(KeyCode.Escape)) {
			BackButtonClicked();
		}
		
		if(m_EnableScrollLeft)
		{
			m_ActualScrollTime += Time.deltaTime;
			
			// Mathf.Lerp clamps its fraction to 1, so the last frame lands exactly 500 units from
			// m_StartX.
			float posX = Mathf.Lerp(m_StartX,m_StartX+m_ScrollAmount,m_ActualScrollTime/m_ScrollTime);
			
			m_RecipeList.transform.position = new Vector3(posX,m_RecipeList.transform.position.y,m_RecipeList.transform.position.z);
			
			if(m_ActualScrollTime >= m_ScrollTime)
			{
				m_ActualScrollTime = 0;				
				m_EnableScrollLeft = false;
			}
			
			// The leftward scroll cannot push the list's world x beyond -209.
			if(m_RecipeList.transform.position.x > -209)
			{
				m_RecipeList.transform.position = new Vector3(-209,m_RecipeList.transform.position.y,m_RecipeList.transform.position.z);
			}
		}
		
		if(m_EnableScrollRight)
		{
			m_ActualScrollTime += Time.deltaTime;
			
			float posX = Mathf.Lerp(m_StartX,m_StartX-m_ScrollAmount,m_ActualScrollTime/m_ScrollTime);
			
			m_RecipeList.transform.position = new Vector3(posX,m_RecipeList.transform.position.y,m_RecipeList.transform.position.z);
			
			if(m_ActualScrollTime >= m_ScrollTime)
			{
				m_ActualScrollTime = 0;				
				m_EnableScrollRight = false;
			}	
			
			// The rightward scroll is clamped at -310 per child. Example: 6 children stop it at
			// world x -1860.
			if(m_RecipeList.transform.position.x < -310 * m_RecipeList.transform.childCount)
			{
				m_RecipeList.transform.position = new Vector3(-310 * m_RecipeList.transform.childCount,m_RecipeList.transform.position.y,m_RecipeList.transform.position.z);
			}
		}
	}
	
	public void BackButtonClicked(){
		
		if(m_EnableButtons){	
			
			m_StarDisplay.Play("Leave");
			
			
			m_BackButton.Play("Leave");
			if(!CoreStateMgr.Instance.premiumApp){
				m_BuyButton.Play("Leave");
			}
						
			m_MainAnimation.Play("Leave_Right");
			AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
			transform.parent.GetComponent<CookbookUIMgr>().ActivateCookbookSelection();
			m_EnableButtons = false;
			
			// Elements are destroyed only after the Leave_Right clip, so the list stays visible
			// while the page slides out.
			Invoke("CleanUp",m_MainAnimation.GetClip("Leave_Right").length);
		}
	}
	
	public void BuyButtonClicked(){		
		if(m_EnableButtons){
			// Buying the full version is handed to CoreStateMgr.
			CoreStateMgr.Instance.OnFullVersionKlicked();
		}
	}
	
	private void PurchaseSystemManager_PurchaseFailed()
	{
		m_BuyButton.Play("Enter");
		// On failure the buy button re-enters, and this handler removes itself.
		PurchaseSystemManager.PurchaseFailed -= PurchaseSystemManager_PurchaseFailed;
	}
	
	private void PurchaseSystemManager_ItemPurchased(PurchaseArgs obj)
	{
		m_ShowBuyButton = false;
		
		// capture analytics event
		System.Collections.Generic.Dictionary<string, string> parametersDictionary = new System.Collections.Generic.Dictionary<string, string>();
		parametersDictionary.Add("ItemName", obj.m_PurchasedItem);			
		parametersDictionary.Add("TransactionReceipt", obj.m_TransactionReceipt);
		parametersDictionary.Add("LogTime", System.DateTime.UtcNow.ToShortDateString()+System.DateTime.UtcNow.ToLongTimeString());
		AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCItemPurchasedEvent",parametersDictionary, false);

		PurchaseSystemManager.ItemPurchased -= PurchaseSystemManager_ItemPurchased;
	}
	
	public void RecipeClicked(string name){
		if(m_EnableButtons){
			CookbookUIMgr cookbookUIMgr = transform.parent.GetComponent<CookbookUIMgr>();
			cookbookUIMgr.ActivateRecipeOverview(name);
			m_EnableButtons = false;
			
			// The list is deactivated after the length of the Leave_Left clip.
			Invoke("DisableRecipeList",m_MainAnimation.GetClip("Leave_Left").length);			
		}
	}
	
	void DisableRecipeList(){
		m_RecipeList.SetActiveRecursively(false);
	}
	
	void CleanUp(){
		// Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
		// during this loop and the indexes stay valid.
		for(int i=0; i<m_RecipeList.transform.childCount; i++){
			Destroy(m_RecipeList.transform.GetChild(i).gameObject);
		}
	}
	
	public void ArrowRightClicked(){
		Debug.LogWarning("Arrow Right Clicked");
		// A scroll starts from the list's current world x.
		m_StartX = m_RecipeList.transform.position.x;
		m_EnableScrollRight=true;
	}
	
	public void ArrowLeftClicked(){
		Debug.LogWarning("Arrow Left Clicked");
		m_StartX = m_RecipeList.transform.position.x;
		m_EnableScrollLeft=true;
	}
}
