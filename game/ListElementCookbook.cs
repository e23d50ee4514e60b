/*
 * Fills one row of the cookbook list and handles clicks on it. Init takes a cookbook and the
 * selection controller, and sets the localized name, the buy icon, the icon atlas and sprite, a
 * preview pattern and the collected star count. OnClick stores the cookbook in SceneMgr, logs an
 * analytics event and hands the cookbook to the controller.
 */
using UnityEngine;
using System.Collections.Generic;
using CookbookType = RecipeType;

public class ListElementCookbook : MonoBehaviour
{
	public UISprite m_Icon;
	public UILabel m_Name1;
	public UILabel m_ValueStars;
	public UISprite m_BuyIcon;

	public Transform m_AnimationTransform;

	private CookbookSelectionAnimationControl m_Ctrl;
	private CookbookData m_Data;
	
	public void Init(CookbookData data, CookbookSelectionAnimationControl ctrl)
	{
        // inject list object
        this.GetComponent<UIDragObject>().target = ctrl.m_CookbookList.transform;
		m_Ctrl = ctrl;
		m_Data = data;
		
		m_Name1.text = LocaHelper.Tr(data.NameId);
		
		UIAtlas managed = null;
		// The buy icon appears for any cookbook type other than available.
		if (PlayerOperations.GetCookbookType(data) != CookbookType.available)
		{
			m_BuyIcon.enabled = true;
		}
		else
		{
			m_BuyIcon.enabled = false;
		}
		// Two specific cookbooks share one atlas, a third has its own, and all others use the
		// default. If TryGetAtlas fails, the icon keeps its current atlas.
		if (data.NameId.Equals("gen_lbl_cookbook_italy") || data.NameId.Equals("gen_lbl_cookbook_mexican"))
		{
			if (UIAtlasMgr.Instance.TryGetAtlas("Sara_ItalianAndMexican", out managed))
			{
				Debug.Log("ATLAS: " + managed.name);
				m_Icon.atlas = managed;
			}
		}
		else if (data.NameId.Equals("gen_lbl_cookbook_xmas"))
		{
			if (UIAtlasMgr.Instance.TryGetAtlas("Sara_Christmas", out managed))
			{
				Debug.Log("ATLAS: " + managed.name);
				m_Icon.atlas = managed;
			}
		}
		else
		{
			if (UIAtlasMgr.Instance.TryGetAtlas("Sara", out managed))
			{
				Debug.Log("ATLAS: " + managed.name);
				m_Icon.atlas = managed;
			}
		}
		
		// The pattern name is a prefix plus NameId without its first 8 characters. For
		// "gen_lbl_cookbook_italy" that part is "cookbook_italy". A null result is tolerated.
		GameObject go = GameObjectMgr.Instance.InstanciatePattern("sara_"+data.NameId.Substring(8), "sara_"+data.NameId.Substring(8), m_AnimationTransform);
		
		Debug.LogWarning("sara_"+data.NameId.Substring(8));
		if (go != null)
		{
		    go.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);
		}
		Debug.Log("Spritename: " + data.NameId.Substring(8));
		
		if (data.NameId.Substring(8).Equals("cookbook_italy"))
		{
			m_Icon.spriteName = "Cookbook_italian";
		}
		else
		{
			// Skipping 9 characters drops the lowercase "c" as well, and "C" is put back. For
			// example, "gen_lbl_cookbook_xmas" gives "Cookbook_xmas". Italy is special-cased
			// because its sprite is named "Cookbook_italian".
			string spriteName = data.NameId.Substring(9);
			spriteName = "C" + spriteName;
			m_Icon.spriteName = spriteName;
		}

		m_ValueStars.text = PlayerOperations.GetCollectedStarsInCookbook(data).ToString();
	}
	
	private void OnClick()
	{
		// The cookbook is stored before the controller is notified, so code reached from
		// CookbookClicked can read it from SceneMgr.
		SceneMgr.Instance.m_ActualCookbook = m_Data;
		
		Dictionary<string,string> cookbookClickParams = new Dictionary<string, string>();
		cookbookClickParams.Add("CookbookName", m_Data.NameId);
		cookbookClickParams.Add("LogTime", System.DateTime.UtcNow.ToShortDateString() + System.DateTime.UtcNow.ToLongTimeString());
		AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCCookbookClickedEvent", cookbookClickParams, false);
		
		m_Ctrl.CookbookClicked(m_Data);
	}
}
