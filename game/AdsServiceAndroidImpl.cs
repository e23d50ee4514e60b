/*
 * Android ad service behind IAdsService. Init picks a setup routine from the current app id and
 * then loads the recipes for that same app id. Ad and more-games requests go to Chartboost at the
 * home-screen location.
 */
using System;
using System.Collections.Generic;

class AdsServiceAndroidImpl : IAdsService
{

	static Dictionary<String, int> blacklist;

	public AdsServiceAndroidImpl()
    {

	}

	public void Init()
    {
		// Each known app id maps to one setup routine, and any id not listed falls through to the
		// dev setup.
		switch (MultiAppMgr.GetMultiAppData().AppId)
        {
		case "de.fenvatia.sarascookingclass":
			SetupDevVersion();
			break;
		case "de.fenvatia.saracookingclass":
			SetupDevVersion();
			break;
		case "com.selrinex.saracookingclass":
			SetupStandardVersion();
			break;
		case "de.fenvatia.saracookingclasslite":
			SetupDevVersion();
			break;
		case "com.selrinex.saracookingclasslite":
			SetupStandardLiteVersion();
			break;
		default:
			SetupDevVersion();
			break;
		}
		// Recipe loading runs after the switch, whichever branch was taken.
		RecipeMgr.InitRecipesForApp(MultiAppMgr.GetMultiAppData().AppId);
	}

	private void SetupStandardVersion()
    {
		
	}

	private void SetupDevVersion()
    {
		
	}

	private void SetupStandardLiteVersion() 
    {

	}

    public void ShowNextAd()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
    }

    public void ShowMoreGames()
    {
        ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.HomeScreen);
    }

    public void SetShowAds(bool showAds)
    {
    }

    public void SetSandboxEnabled(bool enabled)
    {

    }
}
