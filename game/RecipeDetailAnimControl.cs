/*
 * Shows one recipe's detail page in the cookbook UI. Init fills the header, body text and icon
 * from the recipe file name, and picks the icon atlas from the current cookbook's name id. Enter
 * hides the speech bubble by scaling it to zero and slides the page in. Update then waits for that
 * animation to stop before showing the back button and accepting input. BackButtonClicked slides
 * the page out and hands control back to the overview controller on the same parent CookbookUIMgr,
 * which brings the speech bubble back once its own Enter_Left clip has run.
 */
using UnityEngine;

public class RecipeDetailAnimControl : MonoBehaviour {
	
	public UnityEngine.Animation m_MainAnimation;
	public UnityEngine.Animation m_BackButton;
	public UILabel m_Header;
	
	bool m_EnableUpdate;
	bool m_EnableButtons;
	
	public BoxCollider m_Collider;
	
	public UILabel m_Content;	
	public UISprite m_Icon;
	
	
	public void Init(string name){
		
		m_Header.text = LocaConverter.GetRecipeNameByFilename(name);
		
		UIAtlas atlas=null;
		
		Debug.LogWarning(RecipeMgr.m_ActualCookBook.NameId);
		// Favourites and sweets share one atlas, and Italian and Mexican share another. Any other
		// cookbook asks PlayerOperations for its atlas name. If TryGetAtlas fails, the sprite
		// keeps whatever atlas it already had.
		if(RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_favourites")||RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_sweets")){
			
			if(UIAtlasMgr.Instance.TryGetAtlas("Icons_Cookbook_FavouritesAndSweets", out atlas)){
				m_Icon.atlas = atlas;
			}
			
		}else if(RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_italy")||RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_mexican")){
			
			if(UIAtlasMgr.Instance.TryGetAtlas("Icons_Cookbook_ItalianAndMexican", out atlas)){
				m_Icon.atlas = atlas;
			}
			
		}else{	
		
			if(UIAtlasMgr.Instance.TryGetAtlas(PlayerOperations.GetRecipeIconAtlasName(RecipeMgr.m_ActualCookBook.NameId), out atlas)){
				m_Icon.atlas = atlas;
			}
		}
		
		m_Content.text = LocaConverter.GetRecipeDetailTextByFilename(name);
				
		m_Icon.spriteName = PlayerOperations.GetRecipeIconName(name);
	}

	// Update is called once per frame
	void Update () 
	{	
		if(m_EnableUpdate){	
			
			// Buttons are forced off on every frame while the slide-in plays, so neither Escape
			// nor the back button can leave mid-animation.
			m_EnableButtons = false;
			
			if (!m_MainAnimation.isPlaying) {
				m_BackButton.Play("Enter");
				
				m_EnableUpdate = false;
				
				m_EnableButtons = true;
			}
		}
		
		// Escape takes the same path as the on-screen back button, so it is also ignored until the
		// entry animation has finished.
		if(m_EnableButtons)
		if (Input.GetKeyUp(KeyCode.Escape)) {
			BackButtonClicked();
		}	
	}
	
	public void Enter(){

		CookbookUIMgr cookbookUIMgr = transform.parent.GetComponent<CookbookUIMgr>();
		cookbookUIMgr.m_SpeechBubble.transform.localScale = new Vector3(0,0,0);
		
		m_MainAnimation.Play("Enter_Right");
		Invoke("EnterCharacter",m_MainAnimation.GetClip("Enter_Right").length);
		m_EnableUpdate = true;
	}
	
	public void BackButtonClicked(){
		
		// The guard makes a second click or Escape press a no-op once leaving has started, because
		// m_EnableButtons is cleared below.
		if(m_EnableButtons){		
			m_MainAnimation.Play("Leave_Right");
			AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
			
			CookbookUIMgr cookbookUIMgr = transform.parent.GetComponent<CookbookUIMgr>();		
			
			cookbookUIMgr.m_RecipeOverviewAnimCtrl.m_MainAnimation.Play("Enter_Left");
			// Overview buttons are enabled directly because its Update entry sequence is not run
			// again on this return path.
			cookbookUIMgr.m_RecipeOverviewAnimCtrl.m_EnableButtons = true;
			cookbookUIMgr.m_SpeechBubble.SetActiveRecursively(true);
			m_EnableButtons = false;
			
			// The bubble reload waits for the overview's Enter_Left clip length, so it pops up
			// only after the page has finished sliding back in.
			cookbookUIMgr.m_RecipeOverviewAnimCtrl.Invoke("LoadSpeechBubble", cookbookUIMgr.m_RecipeOverviewAnimCtrl.m_MainAnimation.GetClip("Enter_Left").length);	
		}
	}
	
	void EnterCharacter(){
		
	}
}
