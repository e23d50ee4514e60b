using UnityEngine;

/// <summary>
/// Read access to the player prefs, handed out by DIContainer.GetPlayerPrefsService().
/// </summary>
public class PlayerPrefsService
{
	/// <summary>
	/// The stored string, "" when the key is absent.
	/// </summary>
	public string GetString(string key)
	{
		// An absent key gives "", so callers can test with string.IsNullOrEmpty.
		if (!PlayerPrefs.HasKey(key))
		{
			return string.Empty;
		}
		return PlayerPrefs.GetString(key);
	}

	public bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}
}
