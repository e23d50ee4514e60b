/*
 * Tests AudioMgr's music, working-sound and voice sources, the sound and music switches and their
 * saved profile values, how voice clips are chosen by the stored language, the localization tables
 * behind LocaHelper.Tr, and the replacement fonts for each language. The language comes from the
 * "user_language" PlayerPrefs entry at each call, so tests switch it between calls without booting
 * again.
 */
using System.Collections.Generic;
using Bellanor.SarasCookingClass.Localization;
using UnityEngine;
using Xunit;

// Sound, voice, language and fonts.
public class SoundAndLanguageTests : GameTest
{
	[Fact]
	public void AudioMgrPlaysMusicLoopsOneShotsAndWorkingSoundsFromResources()
	{
		Boot();
		AudioMgr audio = AudioMgr.Instance;

		audio.StopLoopingMusic();
		// The pizza recipe's background music id resolves to the SCC_Cooking clip loaded from
		// resources.
		audio.PlayMusicLoop(BalancingDataProvider.GetRecipe("Recipe_1_Homemade_Pizza").BackgroundMusicId);
		audio.PlayWorkingSoundOneShot("change page");
		EngineHost.Run(0.25f);
		Assert.Equal("SCC_Cooking", audio.m_MusicSource.clip.name);
		Assert.True(audio.m_WorkingSource.isPlaying);
		// By 1.75 s the short page sound has ended, while the looping music keeps playing.
		EngineHost.Run(1.5f);
		Assert.True(audio.m_MusicSource.isPlaying);
		Assert.False(audio.m_WorkingSource.isPlaying);

		audio.StopLoopingMusic();
		// A one-shot music clip stops on its own within 1.5 s instead of looping.
		audio.PlayMusicOneShot("SCC_LevelComplete");
		Assert.True(audio.m_MusicSource.isPlaying);
		EngineHost.Run(1.5f);
		Assert.False(audio.m_MusicSource.isPlaying);

		// A missing clip is logged and nothing plays.
		audio.PlayMusicLoop("SCC_NoSuchMusic");
		Assert.True(Logged("Kein Musicfile: SCC_NoSuchMusic"));
		Assert.False(audio.m_MusicSource.isPlaying);
		AssertNoExceptions();
	}

	[Fact]
	public void SoundAndMusicSwitchesMuteTheSourcesAreSavedAndComeBackWithFocus()
	{
		Boot();
		AudioMgr audio = AudioMgr.Instance;

		audio.TurnSoundOn(false);
		audio.TurnMusicOn(false);
		// Switching music off and on again leaves it unmuted, while the sound switch mutes both
		// the voice source and the working source.
		audio.TurnMusicOn(true);
		Assert.True(audio.m_SoundSource.mute && audio.m_WorkingSource.mute);
		Assert.False(audio.m_MusicSource.mute);
		// Reloading the profile shows the switches were saved as 0 for sound and 1 for music.
		ProfileMgr<Player>.GetProfileMgr().CurrentProfile = null;
		Assert.True(ProfileMgr<Player>.GetProfileMgr().LoadCurrentProfile());
		Assert.Equal(0f, PlayerOperations.CurrentPlayer.SoundSettings);
		Assert.Equal(1f, PlayerOperations.CurrentPlayer.MusicSettings);

		// Losing focus mutes all three sources; regaining it restores them as the switches stand.
		EngineHost.Broadcast("OnApplicationFocus", false);
		Assert.True(audio.m_MusicSource.mute && audio.m_SoundSource.mute && audio.m_WorkingSource.mute);

		EngineHost.Broadcast("OnApplicationFocus", true);
		Assert.True(audio.m_SoundSource.mute && audio.m_WorkingSource.mute);
		Assert.False(audio.m_MusicSource.mute);
		Assert.False(audio.IsSoundOn());
		AssertNoExceptions();
	}

	[Fact]
	public void StandardVoicesTakeTheLanguagePrefixOfTheStoredLanguage()
	{
		Boot();
		SaraTalkControl sara = CookingScene.NewSara(null);
		// Each stored language paired with the clip name the voice call is expected to play.
		var expected = new Dictionary<string, string>
		{
			{ "Portuguese__Brazil_", "English__United_States_mm_txt_sarawelcome_01" },
			{ "French", "French_mm_txt_sarawelcome_01" },
			{ "Spanish", "Portuguese__Brazil_mm_txt_sarawelcome_01" },
			{ "Polish", "English__United_States_mm_txt_sarawelcome_01" },
		};

		foreach (KeyValuePair<string, string> language in expected)
		{
			PlayerPrefs.SetString("user_language", language.Key);
			// Cleared before each call, so the assertion shows that the call itself turns talking
			// on.
			sara.m_EnableTalk = false;
			AudioMgr.Instance.PlayStandardVoiceSoundOneShot("mm_txt_sarawelcome_01", sara);

			Assert.Equal(language.Value, AudioMgr.Instance.m_SoundSource.clip.name);
			Assert.True(AudioMgr.Instance.m_SoundSource.isPlaying);
			Assert.True(sara.m_EnableTalk);
		}
		AssertNoExceptions();
	}

	[Fact]
	public void VoicesComeFromTheVoiceContainerFallBackToUSEnglishAndFadeOut()
	{
		Boot();
		SaraTalkControl sara = CookingScene.NewSara(null);
		AudioMgr audio = AudioMgr.Instance;

		PlayerPrefs.SetString("user_language", "French");
		audio.PlayVoiceSoundOneShot("mro_txt_homemadepizza", sara);
		Assert.Equal("French_mro_txt_homemadepizza", audio.m_SoundSource.clip.name);
		float length = audio.m_SoundSource.clip.length;
		EngineHost.Run(length / 2);

		// German has no clip of its own here, so the call falls back to the US English one.
		PlayerPrefs.SetString("user_language", "German");
		audio.PlayVoiceSoundOneShot("mro_txt_homemadepizza", sara); // the first line's end does not cut this one
		// Runs to 1.25 clip lengths after the first line started, past where that line would have
		// ended, to show the second line still plays.
		EngineHost.Run(length * 0.75f);
		Assert.True(audio.m_SoundSource.isPlaying);
		Assert.Equal("English__United_States_mro_txt_homemadepizza", audio.m_SoundSource.clip.name);
		Assert.True(sara.m_EnableTalk);

		// Within about 0.6 s the fade lowers the volume, stops the source, restores the volume to
		// 1 and turns talking off.
		audio.VoiceFadeOut();
		EngineHost.Run(0.25f);
		Assert.True(audio.m_SoundSource.isPlaying);
		Assert.InRange(audio.m_SoundSource.volume, 0.3f, 0.7f);
		EngineHost.Run(0.35f);
		Assert.False(audio.m_SoundSource.isPlaying);
		Assert.Equal(1f, audio.m_SoundSource.volume);
		Assert.False(sara.m_EnableTalk);
		AssertNoExceptions();
	}

	[Fact]
	public void EveryLocalizationTableIsReachableThroughTrByItsClassName()
	{
		var tables = new Dictionary<string, Dictionary<string, string>>
		{
			{ "French", French.Texts }, { "Dutch", Dutch.Texts }, { "English", English.Texts },
			{ "English__United_Kingdom_", English__United_Kingdom_.Texts }, { "English__United_States_", English__United_States_.Texts },
			{ "German", German.Texts }, { "Italian", Italian.Texts }, { "Polish", Polish.Texts },
			{ "Portuguese__Brazil_", Portuguese__Brazil_.Texts }, { "Russian", Russian.Texts },
			{ "Spanish", Spanish.Texts }, { "Swedish", Swedish.Texts },
		};

		foreach (KeyValuePair<string, Dictionary<string, string>> table in tables)
		{
			// Each key is both the stored language and the table's class name, so Tr has to pick
			// that class's table.
			PlayerPrefs.SetString("user_language", table.Key);
			Assert.Equal(table.Value["mro_txt_homemadepizza"], LocaHelper.Tr("mro_txt_homemadepizza"));
		}
	}

	[Fact]
	public void ReplacementFontsFollowTheLanguageOnStartAndOnLocaChanged()
	{
		PlayerPrefs.SetString("user_language", "Russian");
		Boot(); // the boot scene's fonts, through the menu's level loads
		ReplacementFontManager fonts = Object.FindObjectOfType<ReplacementFontManager>();
		Assert.True(Logged("Loca changed to: Russian"));
		// Russian gets its own header, label and text fonts.
		Assert.Equal("Russian_header", fonts.FontToReplaceHeader.replacement.name);
		Assert.Equal("Russian_label", fonts.FontToReplaceLabel.replacement.name);
		Assert.Equal("Russian_text", fonts.FontToReplaceText.replacement.name);

		// Switching to German clears all three replacements and leaves no font assets waiting to
		// be unloaded.
		LocaInitializer.SetLanguage("German");
		Assert.Null(fonts.FontToReplaceHeader.replacement);
		Assert.Null(fonts.FontToReplaceLabel.replacement);
		Assert.Null(fonts.FontToReplaceText.replacement);
		Assert.Equal(0, fonts.FontAssetProvider.GetAssetsToUnloadCount());
		AssertNoExceptions();
	}
}
