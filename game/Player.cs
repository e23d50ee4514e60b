using System.Collections.Generic;

namespace Profile
{
	/// <summary>
	/// The player's profile: settings, unlocked (bought) recipes and the best points per recipe.
	/// Kept as JSON in the player prefs by ProfileMgr.
	/// </summary>
	public class Player
	{
		// 1 = on, 0 = off
		public float SoundSettings = 1.0f;
		/// <summary>
		/// Same 1 = on, 0 = off scale as SoundSettings.
		/// </summary>
		public float MusicSettings = 1.0f;

		// a GuidMarkerSetting as string ("On" / "Off")
		public string GuidMarkerSettings = GuidMarkerSetting.On.ToString();
		public bool GuidMarkerPopup;
		public bool GuidMarkerPopupEnable;

		// purchased items (recipe file names or cookbook name ids)
		public List<string> UnlockedRecipies = new List<string>();

		// best points per recipe
		public List<RecipePoints> RecipePoints = new List<RecipePoints>();
	}
}
