using System;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the current profile of type T and stores it as JSON in the player prefs.
/// </summary>
public class ProfileMgr<T> where T : class
{
	/// <summary>
	/// Statics of a generic class exist once per closed type, so each T gets its own manager.
	/// </summary>
	private static ProfileMgr<T> m_Instance;

	/// <summary>
	/// The profile classes use public fields, which System.Text.Json skips unless IncludeFields is
	/// set.
	/// </summary>
	private static readonly JsonSerializerOptions m_JsonOptions = new JsonSerializerOptions { IncludeFields = true };

	/// <summary>
	/// One prefs key per profile type, e.g. ProfileMgr&lt;RecipePoints&gt; uses
	/// "profile_RecipePoints".
	/// </summary>
	private readonly string m_PrefsKey = "profile_" + typeof(T).Name;

	private T m_CurrentProfile;

	public static ProfileMgr<T> GetProfileMgr()
	{
		if (m_Instance == null)
		{
			m_Instance = new ProfileMgr<T>();
		}
		return m_Instance;
	}

	public T CurrentProfile
	{
		get { return m_CurrentProfile; }
		set { m_CurrentProfile = value; }
	}

	/// <summary>
	/// Loads the stored profile. Returns false when none is stored (or it can't be read).
	/// </summary>
	public bool LoadCurrentProfile()
	{
		if (!PlayerPrefs.HasKey(m_PrefsKey))
		{
			Debug.Log("ProfileMgr: no stored profile " + m_PrefsKey);
			return false;
		}

		string json = PlayerPrefs.GetString(m_PrefsKey);
		if (string.IsNullOrEmpty(json))
		{
			Debug.Log("ProfileMgr: stored profile " + m_PrefsKey + " is empty");
			return false;
		}

		// On every false return, m_CurrentProfile keeps whatever it held before.
		T profile = null;
		try
		{
			profile = JsonSerializer.Deserialize<T>(json, m_JsonOptions);
		}
		catch (Exception e)
		{
			Debug.LogError("ProfileMgr: stored profile " + m_PrefsKey + " can't be read: " + e.Message);
			return false;
		}

		// A stored JSON literal null deserializes to null without throwing.
		if (profile == null)
		{
			return false;
		}

		m_CurrentProfile = profile;
		Debug.Log("ProfileMgr: profile " + m_PrefsKey + " loaded");
		return true;
	}

	/// <summary>
	/// Writes the current profile to the player prefs and saves them.
	/// </summary>
	public void SaveCurrentProfile()
	{
		// Saving without a profile leaves the stored one untouched.
		if (m_CurrentProfile == null)
		{
			Debug.LogWarning("ProfileMgr: no current profile to save");
			return;
		}

		PlayerPrefs.SetString(m_PrefsKey, JsonSerializer.Serialize(m_CurrentProfile, m_JsonOptions));
		// Writes the prefs to storage now rather than waiting for the application to quit.
		PlayerPrefs.Save();
		Debug.Log("ProfileMgr: profile " + m_PrefsKey + " saved");
	}
}
