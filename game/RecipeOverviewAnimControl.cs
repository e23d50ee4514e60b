/*
 * Drives the recipe overview page. Init stores the recipe name, fills the header, the star count
 * ("n/3"), the icon and the speech text, and decides whether a buy button replaces the start
 * button. Enter slides the page in, and Update waits for that to finish before playing the child
 * buttons' entries and enabling input. In parallel, ShowCharacter runs when the slide ends, and
 * LoadSpeechBubble follows once the character has entered, starting talk control and voice. The
 * button handlers branch from here to cooking, the detail page, the recipe selection or a
 * purchase. m_EnableButtons is public because the other page controllers set it when they hand
 * control back.
 */
using UnityEngine;

public class RecipeOverviewAnimControl : MonoBehaviour {
	
	public UnityEngine.Animation m_MainAnimation;
	public UnityEngine.Animation m_BackButton;	
	public UnityEngine.Animation m_StarDisplay;
	public UnityEngine.Animation m_Recipe;
	public UnityEngine.Animation m_Start;
	public UnityEngine.Animation m_Buy;
	
	public UILabel m_Header;
	public UILabel m_StarLabel;
	public UILabel m_SpeechBubbleLabel;
	
	public UISprite m_Icon;
	
	bool m_ShowBuyButton;
	
	bool m_EnableUpdate;
	
	public bool m_EnableButtons;
	
	string m_Name;
	
	public SaraTalkControl m_TalkControl;
	
	public void Init(string name){
		m_Name = name;
		m_Header.text = LocaConverter.GetRecipeNameByFilename(name);
		
		m_StarLabel.text = PlayerOperations.GetCollectedStarsInRecipe(name)+"/3";		
				
		// Buying is offered if either the recipe itself or the whole current cookbook is of the
		// buy type.
		m_ShowBuyButton = (PlayerOperations.GetRecipeType(name) == RecipeType.buy || PlayerOperations.GetCookbookType(RecipeMgr.m_ActualCookBook) == RecipeType.buy);			
		
		if (RecipeMgr.m_ActualCookBook!=null)
		{
			UIAtlas atlas = null;
			if(UIAtlasMgr.Instance.TryGetAtlas(RecipeMgr.m_ActualCookBook.AtlasNameId,out atlas))
			{
				m_Icon.atlas = atlas;
			}
		}
		m_Icon.spriteName = PlayerOperations.GetRecipeIconName(name);
		
		m_SpeechBubbleLabel.text = LocaConverter.GetRecipeOverviewTextByFilename(name);
		 
		CoreStateMgr.Instance.Overlay.SetActiveRecursively(true);
	}
	
	void Update () 
	{	
		if(m_EnableUpdate){
			
			m_EnableButtons = false;
			
			if (!m_MainAnimation.isPlaying) {
				// Start enters only when nothing is for sale. Buy enters only when the recipe is
				// for sale but its cookbook is not. If the cookbook is for sale, neither button
				// enters. Example: a buy recipe in a free cookbook shows Buy, and a buy cookbook
				// shows neither.
				if(!m_ShowBuyButton){
					m_Start.Play("Enter");
				}else if(PlayerOperations.GetCookbookType(RecipeMgr.m_ActualCookBook) != RecipeType.buy){
					m_Buy.Play("Enter");
				}
				
				
				m_StarDisplay.Play("Enter");
				
				
				m_BackButton.Play("Enter");
				m_Recipe.Play("Enter");
				
				m_EnableUpdate = false;
				
				m_EnableButtons = true;
			}
		}
		
		if(m_EnableButtons)
		if (Input.GetKeyUp(KeyCode.Escape)) {
			BackButtonClicked();
		}		
	}
	
	public void Enter(){		
		m_MainAnimation.Play("Enter_Right");

		// ShowCharacter is timed to the end of the Enter_Right clip, while Update separately
		// reveals the buttons when the animation stops.
		Invoke("ShowCharacter",m_MainAnimation.GetClip("Enter_Right").length);		
		m_EnableUpdate = true;
	}
	
	public void ShowCharacter()
	{
		CookbookUIMgr cookbookUIMgr = transform.parent.GetComponent<CookbookUIMgr>();
		
		m_TalkControl.RefreshSarahSprites();
		
		cookbookUIMgr.m_CharacterIdle.SetActiveRecursively(true);
		cookbookUIMgr.m_CharacterAnim.Play("Enter");
		cookbookUIMgr.m_SpeechBubble.SetActiveRecursively(true);

		// The speech bubble waits for the full length of the character's Enter clip.
		Invoke("LoadSpeechBubble",cookbookUIMgr.m_CharacterAnim.GetClip("Enter").length);
	}
	
	void LoadSpeechBubble(){
		CookbookUIMgr cookbookUIMgr = transform.parent.GetComponent<CookbookUIMgr>();
		cookbookUIMgr.m_SpeechBubbleAnim.Play("Enter");
		cookbookUIMgr.m_SpeechBubble.transform.localScale = new Vector3(1,1,1);
		
		AudioMgr.Instance.PlayWorkingSoundOneShot("NPC_dialog pop-up");
		
		// Talk control is initialised before the voice call below, which passes m_TalkControl to
		// the audio manager.
		m_TalkControl.Init(LocaConverter.GetRecipeOverviewIdentByFilename(m_Name),false);				
		
		// A zero-delay Invoke schedules the voice call instead of making it inside this method.
		Invoke("PlaySpeechBubbleAudio",0.0f);
	}
	
	void PlaySpeechBubbleAudio(){
		AudioMgr.Instance.PlayVoiceSoundOneShot(LocaConverter.GetRecipeOverviewIdentByFilename(m_Name),m_TalkControl);
	}
	
	public void StartButtonClicked(){		
		if(m_EnableButtons){
			Debug.Log("Starte Cooking");
			// Cooking loads after 0.2 s. CleanUp waits for the loading animation's Enter clip, and
			// m_LevelToLoad is set before the loading screen starts.
			Invoke("StartCooking", 0.2f);
			Debug.Log("Start recipe: "+ m_Name);
			Invoke("CleanUp",CoreStateMgr.Instance.LoadingAnim.GetClip("Enter").length);
			CoreStateMgr.Instance.m_LevelToLoad = m_Name;
			CoreStateMgr.Instance.DoLoadingScreen(2);	
			m_EnableButtons = false;			
			SceneMgr.Instance.isInMenu = false;
			AudioMgr.Instance.StopLoopingMusic();

			// capture analytics event
			System.Collections.Generic.Dictionary<string, string> parametersDictionary = new System.Collections.Generic.Dictionary<string, string>();
			parametersDictionary.Add("name", m_Name);			
			AnalyticsPluginMgr.GetAnalyticsSystem().trackSpilEvent("Recipe Start", parametersDictionary);
		}
	}
	
	public void BuyButtonClicked(){		
		if(m_EnableButtons){
			Debug.Log("Try to Purchase Item: "+ m_Name);				
			
			// Removing before adding keeps repeated clicks from subscribing a handler twice. Each
			// handler removes only itself when it fires.
			PurchaseSystemManager.ItemPurchased -= PurchaseSystemManager_ItemPurchased;
			PurchaseSystemManager.ItemPurchased += PurchaseSystemManager_ItemPurchased;
			
			PurchaseSystemManager.PurchaseFailed -= PurchaseSystemManager_PurchaseFailed;
			PurchaseSystemManager.PurchaseFailed += PurchaseSystemManager_PurchaseFailed;
			
			// The product id passed to the purchase system is the lower-cased recipe name.
			PurchaseSystemManager.PurchaseItem(m_Name.ToLower());
			// The buy button leaves at once, and PurchaseSystemManager_PurchaseFailed brings it
			// back if the purchase fails.
			m_Buy.Play("Leave");
		}
	}
	
	private void PurchaseSystemManager_PurchaseFailed()
	{
		m_Buy.Play("Enter");
		PurchaseSystemManager.PurchaseFailed -= PurchaseSystemManager_PurchaseFailed;
	}
	
	private void PurchaseSystemManager_ItemPurchased(PurchaseArgs obj)
	{
		m_Start.Play("Enter");
		// Clearing the flag makes BackButtonClicked play the start button's Leave instead of the
		// buy button's.
		m_ShowBuyButton = false;
		
		// capture analytics event
		System.Collections.Generic.Dictionary<string, string> parametersDictionary = new System.Collections.Generic.Dictionary<string, string>();
		parametersDictionary.Add("ItemName", obj.m_PurchasedItem);			
		parametersDictionary.Add("TransactionReceipt", obj.m_TransactionReceipt);
		// Date and time are concatenated with no separator between them.
		parametersDictionary.Add("LogTime", System.DateTime.UtcNow.ToShortDateString()+System.DateTime.UtcNow.ToLongTimeString());
				
		AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCItemPurchasedEvent",parametersDictionary, false);

		PurchaseSystemManager.ItemPurchased -= PurchaseSystemManager_ItemPurchased;
	}
	
	void StartCooking(){
		
		// The Cooking scene is loaded additively only if it is not already registered as a loaded
		// scene root.
		if(!SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Cooking")){
			AudioMgr.Instance.VoiceFadeOut();
			Debug.LogWarning("LoadCooking");
			Application.LoadLevelAdditive("Cooking");
		}
	}
	
	void CleanUp(){
		foreach(Transform child in CoreStateMgr.Instance.SceneRoot){
			// Every scene root child except Overlay and Cooking is destroyed and also removed from
			// LoadedMenuSceneRoots, so a later load of that menu is not skipped.
			if(!child.name.Equals("Overlay")&&!child.name.Equals("Cooking")){
				SceneMgr.Instance.LoadedMenuSceneRoots.Remove(child.name);
				Destroy(child.gameObject);
			}
		}
	}
	
	public void RecipeButtonClicked(){
		
		if(m_EnableButtons){
			AudioMgr.Instance.VoiceFadeOut();
			CookbookUIMgr cookbookUIMgr = transform.parent.GetComponent<CookbookUIMgr>();
			cookbookUIMgr.m_SpeechBubbleAnim.Play("Leave");			
			cookbookUIMgr.ActivateRecipeDetails(m_Name);
			m_EnableButtons = false;
			
			// capture analytics event
			System.Collections.Generic.Dictionary<string, string> parametersDictionary = new System.Collections.Generic.Dictionary<string, string>();
			parametersDictionary.Add("name", m_Name);			
			AnalyticsPluginMgr.GetAnalyticsSystem().trackSpilEvent("Recipe Read", parametersDictionary);
		}
	}
	
	public void BackButtonClicked(){
		
		if(m_EnableButtons){
			AudioMgr.Instance.VoiceFadeOut();
			// This mirrors the branch in Update, so only the buttons that entered get a Leave
			// animation.
			if(!m_ShowBuyButton){
				m_Start.Play("Leave");
			}else if(PlayerOperations.GetCookbookType(RecipeMgr.m_ActualCookBook) != RecipeType.buy){
				m_Buy.Play("Leave");
			}
			
			
			m_StarDisplay.Play("Leave");
			
			
			m_BackButton.Play("Leave");
			m_Recipe.Play("Leave");
		
			m_MainAnimation.Play("Leave_Right");
			AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
			
			m_EnableButtons = false;
			
			CookbookUIMgr cookbookUIMgr = transform.parent.GetComponent<CookbookUIMgr>();
			
			cookbookUIMgr.m_CharacterAnim.Play("Leave");
			// The bubble is shrunk almost to nothing and deactivated. The next bubble pop-up
			// restores its scale to 1.
			cookbookUIMgr.m_SpeechBubble.transform.localScale = new Vector3(0.001f,0.001f,1);
			cookbookUIMgr.m_SpeechBubble.SetActiveRecursively(false);
			cookbookUIMgr.m_RecipeSelection.SetActiveRecursively(true);
						
			cookbookUIMgr.m_RecipeSelectionAnimCtrl.m_MainAnimation.Play("Enter_Left");
			// The selection's buttons are enabled here because only Enter_Left is played; its
			// Update entry sequence is not started.
			cookbookUIMgr.m_RecipeSelectionAnimCtrl.m_EnableButtons = true;
			cookbookUIMgr.m_RecipeSelectionAnimCtrl.m_RecipeList.SetActiveRecursively(true);
		}
	}
}
