// Stand-in for UnityEngine.Resources: reads the game's Resources/ folder (copied beside the program):
// JSON or text as a TextAsset, a .wav as an AudioClip; a missing file gives null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private readonly string m_Text;
		public TextAsset(string text) { m_Text = text ?? string.Empty; }
		public string text { get { return m_Text; } }
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(m_Text); } }
	}

	public static class Resources
	{
		private static readonly string[] s_TextExtensions = { ".json", ".txt", ".xml", ".bytes", ".csv" };
		private static readonly string[] s_AudioExtensions = { ".wav" };
		private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		// The Resources folder beside the program; UNITY_RESOURCES_PATH can point elsewhere.
		public static string RootPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
				return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "Resources") : env;
			}
		}

		public static Object Load(string path)
		{
			Object cached;
			if (s_Cache.TryGetValue(path, out cached)) return cached;
			string basePath = Path.Combine(RootPath, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(basePath);
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(basePath) + ".*")
				.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(basePath));
			Object asset = file == null ? null : LoadFile(file);
			if (asset != null) s_Cache[path] = asset;
			return asset;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(RootPath, path.Replace('/', Path.DirectorySeparatorChar));
			if (!Directory.Exists(dir)) return new Object[0];
			var result = new List<Object>();
			foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
			{
				string relative = Path.GetRelativePath(RootPath, file);
				string key = Path.ChangeExtension(relative, null).Replace(Path.DirectorySeparatorChar, '/');
				Object asset = Load(key);
				if (asset != null) result.Add(asset);
			}
			return result.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Returns at once and frees nothing: the load cache keeps every asset until Reset.
			// Unity unloads the assets that nothing references.
			return new AsyncOperation();
		}

		private static Object LoadFile(string file)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			Object asset = null;
			if (s_TextExtensions.Contains(ext)) asset = new TextAsset(File.ReadAllText(file));
			else if (s_AudioExtensions.Contains(ext)) asset = AudioClip.FromWave(File.ReadAllBytes(file));
			if (asset != null) asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		internal static void Reset() { s_Cache.Clear(); }
	}
}
