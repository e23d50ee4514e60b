/*
 * Shows one recipe in the recipe list as an icon, a name, an optional star count and an optional
 * buy icon. The display depends on the recipe's type, which is available, locked, buy or another
 * type. Init saves the name and controller, hides the buy icon, swaps in the cookbook's atlas and
 * draws the row. OnEnable draws it again once a name is set, so reactivated rows show the current
 * state. Clicks open the full-version flow for preview rows; otherwise they log an event and pass
 * the recipe name to the controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListElementRecipe : MonoBehaviour
{
	public UISprite m_Icon;
	public UILabel m_NameLabel;
	public UILabel m_Stars;
	public bool isPreview;
	public UISprite m_BuyIcon;
		
	private RecipeSelectionAnimControl m_Ctrl;
	private string m_Name;
	
	public void OnEnable()
	{
		// Before Init has run there is no name, so nothing is drawn.
		if (!string.IsNullOrEmpty(m_Name))
		{
			SetupPresentation(m_Name);
		}
	}
	
	public void Init(string name, CookbookData cbd, RecipeSelectionAnimControl ctrl)
	{
		m_Ctrl = ctrl;
		m_Name = name;
		if (m_BuyIcon)
		{
			UISprite s = m_BuyIcon.GetComponent<UISprite>();
			if (s)
			{
				// The buy icon starts hidden, and SetupPresentation shows it again only for the
				// buy type.
				s.enabled = false;
			}
		}
		
		UIAtlas managed = null;
		// A null cookbook leaves the icon's atlas unchanged.
		if (cbd != null)
		{
			Debug.LogWarning("recipeListElement: " + cbd.AtlasNameId);
			if (UIAtlasMgr.Instance.TryGetAtlas(cbd.AtlasNameId, out managed))
			{
				m_Icon.atlas = managed;
			}
		}
		
		SetupPresentation(name);
	}
	
	private void SetupPresentation(string name)
	{
		// The type is looked up again for each branch. A recipe with no points record shows "0"
		// stars. m_Stars is optional and is checked before every write.
		if (PlayerOperations.GetRecipeType(name) == RecipeType.available)
		{
			string iconName = PlayerOperations.GetRecipeIconName(m_Name);
			m_Icon.spriteName = iconName;
				
			m_NameLabel.text = LocaConverter.GetRecipeNameByFilename(name);
			
			RecipePoints pts1 = PlayerOperations.GetRecipePointsByNameID(name);
			if (pts1 != null)
			{
				if (m_Stars)
				{
					m_Stars.text = pts1.RecipeStars.ToString();
				}
			}
			else
			{
				if (m_Stars)
				{
					m_Stars.text = "0";
				}
			}
		}
		else if (PlayerOperations.GetRecipeType(name) == RecipeType.locked)
		{
			// A locked recipe hides its real icon and name behind a generic locked sprite and
			// label.
			m_Icon.spriteName = "Locked";
			m_NameLabel.text = LocaHelper.Tr("mrs_lbl_locked");
			if (m_Stars)
			{
				m_Stars.text = "0";
			}
		}
		else if (PlayerOperations.GetRecipeType(name) == RecipeType.buy)
		{
			m_Icon.spriteName = PlayerOperations.GetRecipeIconName(m_Name);
			m_NameLabel.text = LocaConverter.GetRecipeNameByFilename(name);
			if (m_Stars)
			{
				m_Stars.text = "0";
			}
			if (m_BuyIcon)
			{
				UISprite s = m_BuyIcon.GetComponent<UISprite>();
				if (s)
				{
					s.enabled = true;
				}
			}
		}
		else
		{
			m_Icon.spriteName = PlayerOperations.GetRecipeIconName(m_Name);
			// Unlike the available and buy branches, this fallback passes the raw name to
			// LocaHelper.Tr instead of converting it as a filename.
			m_NameLabel.text = LocaHelper.Tr(name);
			RecipePoints pts1 = PlayerOperations.GetRecipePointsByNameID(name);
			if (pts1 != null)
			{
				if (m_Stars)
				{
					m_Stars.text = pts1.RecipeStars.ToString();
				}
			}
			else
			{
				if (m_Stars)
				{
					m_Stars.text = "0";
				}
			}
		}
	}
	
	private void OnClick()
	{
		if (isPreview)
		{
			CoreStateMgr.Instance.OnFullVersionKlicked();
		}
		else
		{
			Dictionary<string, string> recipeClickParameters = new Dictionary<string, string>();
			recipeClickParameters.Add("RecipeName", m_Name);
			recipeClickParameters.Add("LogTime", System.DateTime.UtcNow.ToShortDateString() + System.DateTime.UtcNow.ToLongTimeString());
			AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCRecipeClickedEvent", recipeClickParameters, false);
			m_Ctrl.RecipeClicked(m_Name);
		}
	}
	
	private void OnClickPreview()
	{
		// Opens a fixed store address in the external browser or store app.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.selrinex.saracookingclass");
	}
}
