/*
 * IAdsService implementation with no ad SDK. Most calls only log a warning. Init still loads the
 * recipes for the current app id, and ShowMoreGames opens a web page through Application.OpenURL.
 */
using UnityEngine;

internal class AdsServiceNullImpl : IAdsService
{
	public AdsServiceNullImpl(){}

	public void Init()
    {
		Debug.LogWarning("Init for Ads fired but not Implemented!");
		RecipeMgr.InitRecipesForApp(MultiAppMgr.GetMultiAppData().AppId);
	}

	public void ShowNextAd()
    {
		Debug.LogWarning("Show Next Ad fired but not Implemented!");
	}

	public void ShowMoreGames()
    {
		Application.OpenURL("http://moregames.example/games");
	}

	public void SetShowAds(bool showAds)
    {
		Debug.LogWarning("Set Show Ads fired with value = " + showAds + " but not Implemented!");
	}

    public void SetSandboxEnabled(bool enabled)
    {
          Debug.LogWarning("Set Sandbox Enabled fired with value = " + enabled + " but not Implemented!");
    }
}
