using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class TestSetup
{
	// The tests keep their player prefs in a file of their own.
	[ModuleInitializer]
	internal static void Init()
	{
		// The folder carries the process id, so separate test processes never share or delete each
		// other's prefs file.
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "scc-tests-" + Environment.ProcessId, "PlayerPrefs.json"));
		Debug.WriteToConsole = false;
	}
}

// Each test starts from a fresh engine, no stored prefs and the game's static state as at program start.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// The static fields of these types are reset before each test; ResetStatics says what reset
	/// means.
	/// </summary>
	private static readonly Type[] s_StaticHolders =
	{
		typeof(ClientInfo), typeof(DIContainer), typeof(RecipeMgr), typeof(BalancingDataProvider), typeof(MultiAppMgr),
		typeof(ProfileMgr<Player>), typeof(LocaInitializer), typeof(TestWorktopController), typeof(Version),
	};

	protected GameTest()
	{
		// The engine is reset first, so the previous test's objects are gone before prefs and
		// statics are cleared.
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		// Save writes the emptied prefs, so the file on disk is empty too, not only the table in
		// memory.
		PlayerPrefs.Save();
		foreach (Type t in s_StaticHolders) ResetStatics(t);
		AnalyticsPluginMgr.Reset();
		PurchaseSystemManager.Reset();
		ChartboostSDK.Chartboost.Shown.Clear();
	}

	public virtual void Dispose()
	{
		EngineHost.Reset();
	}

	private static void ResetStatics(Type type)
	{
		foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			// Constants and readonly fields are skipped, so readonly collections keep their
			// contents.
			if (f.IsLiteral || f.IsInitOnly) continue;
			object value = f.GetValue(null);
			// Lists and dictionaries are cleared in place, so whatever holds the same instance
			// sees it empty. Other fields go to their default: a zeroed struct or null.
			if (value is IList list) list.Clear();
			else if (value is IDictionary dict) dict.Clear();
			else f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
	}

	protected static bool Logged(string text)
	{
		// This is a substring match against every line logged so far.
		return Debug.History.Any(line => line.Contains(text));
	}

	// Boots the game as the example does and runs until the menu levels are loaded.
	protected static CoreStateMgr Boot()
	{
		CoreStateMgr core = BootScene.Create();
		EngineHost.Run(2.5f);
		return core;
	}

	// Starts a recipe as the recipe overview's start button does: the Cooking UI is loaded and the loading screen
	// starts the recipe (RecipeMgr.StartRecipe); when it is gone, the part's intro shows. The game's levels are built.
	protected static CookingStateManager StartCooking(string recipeName)
	{
		// Boot comes first, because KitchenScenes.Register fills the managers only once
		// GameObjectMgr.Instance exists.
		Boot();
		CookingScene.Register();
		KitchenScenes.Register();
		MenuScenes.Register();
		SceneMgr.Instance.isInMenu = false;
		Application.LoadLevelAdditive("Cooking");
		// The level to load is set before the loading screen starts. Four seconds of run time
		// cover the two-second loading screen and the start of the part's intro.
		CoreStateMgr.Instance.m_LevelToLoad = recipeName;
		CoreStateMgr.Instance.DoLoadingScreen(2f);
		EngineHost.Run(4f);
		return CoreStateMgr.Instance.Cooking;
	}

	protected static void AssertNoExceptions()
	{
		Assert.True(EngineHost.Exceptions.Count == 0, string.Join("\n", EngineHost.Exceptions.Select(e => e.ToString())));
	}
}
