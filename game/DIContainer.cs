using UnityEngine;

/// <summary>
/// Hands out the services of the game, each created once on first use.
/// </summary>
public static class DIContainer
{
	/// <summary>
	/// Static fields live as long as the app domain, and nothing here resets them.
	/// </summary>
	private static IAdsService m_AdsService;
	private static RuntimePlatform m_AdsServicePlatform;
	private static PlayerPrefsService m_PlayerPrefsService;
	private static PremiumService m_PremiumService;
	private static StorageSystemWrapper m_StorageSystemWrapper;
	private static InputService m_InputService;

	/// <summary>
	/// The advertisement system of the platform the game runs on
	/// (created again only if the host switched the platform, as a test may).
	/// </summary>
	public static IAdsService GetAdvertisementSystemWrapper()
	{
		if (m_AdsService == null || m_AdsServicePlatform != Application.platform)
		{
			m_AdsServicePlatform = Application.platform;
			switch (Application.platform)
			{
			case RuntimePlatform.Android:
				m_AdsService = new AdsServiceAndroidImpl();
				break;
			case RuntimePlatform.IPhonePlayer:
				m_AdsService = new AdsServiceIOSImpl();
				break;
			default:
				m_AdsService = new AdsServiceNullImpl();
				break;
			}
			Debug.Log("DIContainer: advertisement system " + m_AdsService.GetType().Name + " created");
		}
		return m_AdsService;
	}

	public static PlayerPrefsService GetPlayerPrefsService()
	{
		// Created on the first call; every later call returns the same instance.
		if (m_PlayerPrefsService == null)
		{
			m_PlayerPrefsService = new PlayerPrefsService();
		}
		return m_PlayerPrefsService;
	}

	public static PremiumService GetPremiumService()
	{
		if (m_PremiumService == null)
		{
			m_PremiumService = new PremiumService();
		}
		return m_PremiumService;
	}

	public static StorageSystemWrapper GetStorageSystemWrapper()
	{
		if (m_StorageSystemWrapper == null)
		{
			m_StorageSystemWrapper = new StorageSystemWrapper();
		}
		return m_StorageSystemWrapper;
	}

	/// <summary>
	/// The input service, a MonoBehaviour on its own object that is kept across levels
	/// (created again when that object was destroyed).
	/// </summary>
	public static InputService GetInputService()
	{
		// Unity's == reports a destroyed component as null, so a destroyed service object leads to
		// a new one.
		if (m_InputService == null)
		{
			GameObject go = new GameObject("InputService");
			// Kept across level loads so subscribed drag handlers keep receiving events.
			Object.DontDestroyOnLoad(go);
			m_InputService = go.AddComponent<InputService>();
			Debug.Log("DIContainer: input service created");
		}
		return m_InputService;
	}
}
