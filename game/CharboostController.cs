using UnityEngine;

/// <summary>
/// Paces the interstitial ads: an ad may be shown once m_MinAdIntervalInSec have passed since the timer
/// was last reset (or since start). Sits on the boot scene's object "ChartboostCb", which ScoringMgr finds by name.
/// </summary>
public class CharboostController : MonoBehaviour
{
	// minimum time between two ads in seconds
	public float m_MinAdIntervalInSec = 120.0f;

	private float m_LastResetTime;

	void Awake()
	{
		// ScoringMgr looks for this object after the level changes
		if (transform.parent == null)
		{
			DontDestroyOnLoad(gameObject);
		}
		// Start counts as a reset, so the first ad waits the full interval. Realtime ignores
		// timeScale.
		m_LastResetTime = Time.realtimeSinceStartup;
	}

	public bool canDisplayAd()
	{
		bool canDisplay = Time.realtimeSinceStartup - m_LastResetTime >= m_MinAdIntervalInSec;
		Debug.Log("CharboostController: can display ad = " + canDisplay);
		return canDisplay;
	}

	public void resetTimer()
	{
		m_LastResetTime = Time.realtimeSinceStartup;
		Debug.Log("CharboostController: ad timer reset");
	}
}
