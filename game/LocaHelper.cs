using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Translates localization keys with the table (of part 001) whose class name "user_language" holds.
/// </summary>
public static class LocaHelper
{
	private const string LocaNamespace = "Bellanor.SarasCookingClass.Localization";

	private static Dictionary<string, Dictionary<string, string>> m_Tables = new Dictionary<string, Dictionary<string, string>>();

	/// <summary>
	/// The text of the key in the current language, the key itself when it is missing.
	/// </summary>
	public static string Tr(string key)
	{
		return Tr(key, key);
	}

	/// <summary>
	/// The text of the key in the current language, the fallback when it is missing.
	/// </summary>
	public static string Tr(string key, string fallback)
	{
		// Dictionary lookups throw on a null key, so null goes straight to the fallback.
		if (key == null)
		{
			return fallback;
		}

		Dictionary<string, string> table = GetCurrentTable();
		string text;
		if (table != null && table.TryGetValue(key, out text))
		{
			return text;
		}
		return fallback;
	}

	private static Dictionary<string, string> GetCurrentTable()
	{
		// The language is read on every call, so a change takes effect with the next Tr.
		string locaClassName = DIContainer.GetPlayerPrefsService().GetString(LocaInitializer.UserLanguageKey);
		if (string.IsNullOrEmpty(locaClassName))
		{
			locaClassName = LocaInitializer.Init();
		}

		Dictionary<string, string> table = GetTable(locaClassName);
		// If the default table is missing too, table stays null and Tr returns the fallback.
		if (table == null && locaClassName != LocaInitializer.DefaultLocaClassName)
		{
			Debug.LogWarning("LocaHelper: no localization table " + locaClassName + ", using " + LocaInitializer.DefaultLocaClassName);
			table = GetTable(LocaInitializer.DefaultLocaClassName);
		}
		return table;
	}

	// the static Texts dictionary of the table class, reached by its name
	private static Dictionary<string, string> GetTable(string locaClassName)
	{
		Dictionary<string, string> table;
		// Only found tables are cached. A missing name is searched by reflection on every call.
		if (m_Tables.TryGetValue(locaClassName, out table))
		{
			return table;
		}

		// The type only locates the assembly. locaClassName must name a class in LocaNamespace.
		System.Type type = typeof(Bellanor.SarasCookingClass.Localization.English__United_States_).Assembly.GetType(LocaNamespace + "." + locaClassName);
		if (type != null)
		{
			FieldInfo field = type.GetField("Texts", BindingFlags.Public | BindingFlags.Static);
			if (field != null)
			{
				table = field.GetValue(null) as Dictionary<string, string>;
			}
		}

		if (table != null)
		{
			m_Tables[locaClassName] = table;
		}
		return table;
	}
}
