using System;
using UnityEngine;

/// <summary>
/// Chooses and stores the language (the class name of a localization table) under "user_language".
/// When none is stored yet, the table of the system language is stored.
/// Raises LocaChanged with the class name whenever a language is stored.
/// </summary>
public static class LocaInitializer
{
	public const string UserLanguageKey = "user_language";
	public const string DefaultLocaClassName = "English__United_States_";

	public static event Action<string> LocaChanged;

	// the languages that have a table of their own (SystemLanguage name == class name)
	private static readonly string[] m_OwnTables = { "French", "Dutch", "German", "Italian", "Polish", "Russian", "Spanish", "Swedish" };

	/// <summary>
	/// Stores the system language's table when no language is stored yet; returns the stored class name.
	/// </summary>
	public static string Init()
	{
		string stored = DIContainer.GetPlayerPrefsService().GetString(UserLanguageKey);
		// An empty stored string counts as no language.
		if (!string.IsNullOrEmpty(stored))
		{
			return stored;
		}

		string locaClassName = GetLocaClassName(Application.systemLanguage);
		Debug.Log("LocaInitializer: no language stored, system language " + Application.systemLanguage + " -> " + locaClassName);
		SetLanguage(locaClassName);
		return locaClassName;
	}

	/// <summary>
	/// Stores the language (class name of a localization table) and raises LocaChanged.
	/// </summary>
	public static void SetLanguage(string locaClassName)
	{
		// Written and saved at once so it survives quitting. LocaHelper reads it back through
		// PlayerPrefsService.
		PlayerPrefs.SetString(UserLanguageKey, locaClassName);
		PlayerPrefs.Save();
		Debug.Log("LocaInitializer: language set to " + locaClassName);

		// Raised after saving, so handlers that read "user_language" get the new name.
		if (LocaChanged != null)
		{
			LocaChanged(locaClassName);
		}
	}

	/// <summary>
	/// The localization table of a system language: English -> English__United_States_,
	/// Portuguese -> Portuguese__Brazil_, a language with its own table -> that table, others -> English__United_States_.
	/// </summary>
	private static string GetLocaClassName(SystemLanguage language)
	{
		string name = language.ToString();
		if (name == "English")
		{
			return "English__United_States_";
		}
		if (name == "Portuguese")
		{
			return "Portuguese__Brazil_";
		}
		// m_OwnTables names must equal both the SystemLanguage names and the table class names.
		// Unlisted languages fall to English.
		if (Array.IndexOf(m_OwnTables, name) >= 0)
		{
			return name;
		}
		return DefaultLocaClassName;
	}
}
