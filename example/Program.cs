// Starts Sara's Cooking Class the way Unity's player would: the first scene's objects wake up, then the
// frame loop runs for a few simulated seconds (an optional argument gives the seconds).
using System.Globalization;
using UnityEngine;

internal static class Program
{
	private static void Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 4f;
		Debug.Log("Sara's Cooking Class: loading the first scene");
		CoreStateMgr core = BootScene.Create();

		int shownQuarter = 0;
		int frames = Mathf.RoundToInt(seconds / EngineHost.DefaultStep);
		for (int frame = 0; frame < frames; frame++)
		{
			EngineHost.Step();
			int quarter = Mathf.FloorToInt(core.Progressbar.sliderValue * 4f);
			if (quarter > shownQuarter)
			{
				shownQuarter = quarter;
				Debug.Log("Loading bar: " + (quarter * 25) + "%");
			}
		}

		Debug.Log("Level loaded last: " + Application.loadedLevelName + ", after " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s");
		PlayerPrefs.Save();
	}
}
