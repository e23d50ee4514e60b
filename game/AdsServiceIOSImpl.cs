/*
 * iOS ad service behind IAdsService. Init chooses a setup routine from the current app id, and ad
 * and more-games requests go to Chartboost at its default location.
 */
using System;
using System.Collections.Generic;

class AdsServiceIOSImpl : IAdsService
{

	static Dictionary<String, int> blacklist;

	public AdsServiceIOSImpl(){}

	public void Init()
    {
		// This is the same app id table as the Android service, and ids not listed use the dev
		// setup.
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
        // The interstitial and more-apps calls both pass CBLocation.Default as the placement.
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
    }

    public void ShowMoreGames()
    {
        ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
    }

	public void SetShowAds(bool showAds)
    {
	}

    public void SetSandboxEnabled(bool enabled)
    {
        
    }

}
