/// <summary>
/// The advertisement system, handed out by DIContainer.GetAdvertisementSystemWrapper()
/// (AdsServiceAndroidImpl, AdsServiceIOSImpl, AdsServiceNullImpl).
/// </summary>
public interface IAdsService
{
	void Init();
	void ShowNextAd();
	void ShowMoreGames();
	void SetShowAds(bool showAds);
	void SetSandboxEnabled(bool enabled);
}
