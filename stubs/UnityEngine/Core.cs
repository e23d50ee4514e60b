// Stand-ins for UnityEngine's Time, Debug, Application, Screen, SystemInfo and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		/// <summary>
		/// realtimeSinceStartup advances by the simulated step and ignores timeScale, not by
		/// wall-clock time as in Unity.
		/// </summary>
		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += dt * timeScale;
			realtimeSinceStartup += dt;
		}

		internal static void Reset()
		{
			deltaTime = 0f;
			time = 0f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	// One line on standard output for each message; the host can read back what was logged.
	public static class Debug
	{
		public static readonly List<string> History = new List<string>();
		public static bool WriteToConsole = true;

		private static void Write(string prefix, object message)
		{
			string line = prefix + (message == null ? "Null" : message.ToString());
			lock (History)
			{
				History.Add(line);
			}
			if (WriteToConsole) Console.WriteLine(line);
		}

		public static void Log(object message) { Write(string.Empty, message); }
		public static void Log(object message, Object context) { Write(string.Empty, message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		internal static string s_LoadedLevelName = string.Empty;
		internal static int s_LoadedLevel = -1;

		// What this machine is: set by the host (a test may play another platform or language).
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static readonly List<string> OpenedURLs = new List<string>();

		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static int loadedLevel { get { return s_LoadedLevel; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }

		// No scene files exist: a level is whatever EngineHost.LevelBuilders builds for its name.
		// As in Unity, the load happens at the end of the frame.
		public static void LoadLevel(string name) { Engine.QueueLevelLoad(name, false); }

		public static void LoadLevelAdditive(string name) { Engine.QueueLevelLoad(name, true); }

		public static void OpenURL(string url)
		{
			// The URL is only recorded and logged here, while Unity hands it to the system to
			// open.
			OpenedURLs.Add(url);
			Debug.Log("Application.OpenURL: " + url);
		}

		internal static void Reset()
		{
			s_LoadedLevelName = string.Empty;
			s_LoadedLevel = -1;
			platform = RuntimePlatform.LinuxPlayer;
			systemLanguage = SystemLanguage.English;
			OpenedURLs.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static float dpi = 132f;

		internal static void Reset()
		{
			width = 1024;
			height = 768;
			dpi = 132f;
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Every format is reported as supported in this stub, while Unity answers from the
		/// graphics hardware.
		/// </summary>
		public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is dropped in this stub, so adding the script adds nothing else, where
		/// Unity adds the required component with it.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}
}
