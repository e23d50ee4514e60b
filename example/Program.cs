// Starts Sara's Cooking Class the way Unity's player would: the first scene's objects wake up, then the
// frame loop runs for a few simulated seconds.
using UnityEngine;

internal static class Program
{
	private static void Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 4f;
		Debug.Log("Sara's Cooking Class: loading the first scene");
		BootScene.Create();
		EngineHost.Run(seconds);
		Debug.Log("Level loaded last: " + Application.loadedLevelName + ", after " + Time.time.ToString("0.0") + " s");
		PlayerPrefs.Save();
	}
}
