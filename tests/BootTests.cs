/*
 * Boots the game from a blank state and checks it reaches the Kitchen menu with a new saved
 * profile, loaded recipes and cookbooks and menu music; a second boot must read a changed setting
 * back from the saved profile.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void BootReachesTheMenuWithTheAppsRecipesAndASavedProfile()
	{
		Boot();

		AssertNoExceptions();
		Assert.True(Logged("No PlayerProfile, new creation!"));
		Assert.True(PlayerPrefs.HasKey("profile_Player"));
		Assert.Contains(RecipeMgr.m_Recipes, r => r.GetRecipeName() == "Recipe_1_Homemade_Pizza");
		Assert.Equal(BalancingDataProvider.GetCookbooks().CookbooksPerApp().Count, RecipeMgr.m_AllCookbooks.Count);
		Assert.True(SceneMgr.Instance.isInMenu);
		Assert.Equal("Kitchen", Application.loadedLevelName);
		Assert.True(Logged("Loaded level Kitchen"));
		Assert.Equal("SCC_Mainmenu", AudioMgr.Instance.m_MusicSource.clip.name);
		Assert.True(AudioMgr.Instance.m_MusicSource.isPlaying);
	}

	[Fact]
	public void ASecondStartLoadsTheStoredProfile()
	{
		Boot();
		PlayerOperations.CurrentPlayer.MusicSettings = 0;
		ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
		EngineHost.Reset();
		// Dropping the in-memory profile leaves the saved player prefs as the only source of
		// MusicSettings 0 on the next boot.
		ProfileMgr<Player>.GetProfileMgr().CurrentProfile = null;

		Boot();

		Assert.True(Logged("Existing PlayerProfile loaded"));
		Assert.Equal(0, PlayerOperations.CurrentPlayer.MusicSettings);
		Assert.True(AudioMgr.Instance.m_MusicSource.mute);
	}
}
