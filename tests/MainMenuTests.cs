/*
 * Drives the booted game through the main menu, options and credits, and checks animation states,
 * labels, audio clips and scene roots. EngineHost.Run advances simulated seconds and
 * EngineHost.Step advances one frame. Each check follows the wait that lets the relevant animation
 * or load finish. The constructor registers the menu scenes for each test. MainMenu and
 * OpenOptions then look up scene roots by name through MenuScenes.Root. A scene that has been left
 * disappears from SceneMgr.LoadedMenuSceneRoots. Its destroyed root then compares equal to null
 * under Unity's object equality.
 */
using UnityEngine;
using Xunit;

// The main menu, options and credits, as the game loads them after boot.
public class MainMenuTests : GameTest
{
	public MainMenuTests()
	{
		// xUnit builds a new instance for every Fact, so registration happens before each test.
		// The MoreGames test repeats it after its own EngineHost.Reset.
		MenuScenes.Register();
	}

	private static MainMenuAnimationControl MainMenu()
	{
		// The control is found under the current "Main" root on every call. After GoToState
		// reloads Main, a new call returns the new instance.
		return MenuScenes.Root<MainStateMgr>("Main").GetComponentInChildren<MainMenuAnimationControl>();
	}

	// Boots, waits for the intro's end and opens the options with the options button.
	private static OptionsStateManager OpenOptions()
	{
		Boot();
		// The intro test shows that the options, social and premium buttons are only enabled after
		// 1.5 seconds. The helper waits that long before clicking.
		EngineHost.Run(1.5f);
		MenuScenes.Root<MainStateMgr>("Main").OptionsButtonClicked();
		// One second lets the options scene load and enter before its root is fetched.
		EngineHost.Run(1f);
		return MenuScenes.Root<OptionsStateManager>("Options");
	}

	[Fact]
	public void MainMenu_IntroPlaysLogoSaraStartAndTheWelcomeInThePlayersLanguageThenOptionsThenEnablesTheButtons()
	{
		// The language is set before Boot, so the welcome text and voice are German from the start
		// of the intro.
		LocaInitializer.SetLanguage("German");
		Boot();

		// logo, Sara and the start button are in, Sara welcomes in German with her German voice; options still wait
		MainMenuAnimationControl menu = MainMenu();
		// Right after Boot these first Enter animations have already ended, while the start
		// button's Enter state stays enabled.
		Assert.False(menu.m_LogoAnim.isPlaying || menu.m_CharacterAnim.isPlaying || menu.m_StartButtonAnim.isPlaying);
		Assert.True(menu.m_StartButtonAnim["Enter"].enabled);
		string welcome = menu.m_SpeechBubble.GetComponentInChildren<UILabel>().text;
		Assert.StartsWith("Willkommen", welcome);
		Assert.Equal(Vector3.one, menu.m_SpeechBubble.transform.localScale);
		Assert.StartsWith("German_mm_txt_sarawelcome_0", AudioMgr.Instance.m_SoundSource.clip.name);
		// Stripping the "German_" prefix from the clip name gives a Tr key. That key's text equals
		// the bubble text, so voice and subtitle share one key.
		Assert.Equal(welcome, LocaHelper.Tr(AudioMgr.Instance.m_SoundSource.clip.name.Substring("German_".Length)));
		Assert.True(menu.m_TalkControl.m_EnableTalk);
		Assert.False(menu.m_OptionButtonAnim["Enter"].enabled || menu.m_FaceBookButton["Enter"].enabled || menu.m_PremiumButton["Enter"].enabled);
		Assert.False(menu.m_EnableButtons);

		EngineHost.Run(1.5f);

		Assert.True(menu.m_OptionButtonAnim["Enter"].enabled && menu.m_FaceBookButton["Enter"].enabled && menu.m_PremiumButton["Enter"].enabled);
		Assert.True(menu.m_PremiumButton.gameObject.activeSelf);
		Assert.True(menu.m_EnableButtons);
		AssertNoExceptions();
	}

	[Fact]
	public void MainMenu_MoreGamesSpritesFollowTheStoredLanguageOrElseTheSystemLanguage()
	{
		// No language is stored yet, so the German system language selects the "_de" ending.
		Application.systemLanguage = SystemLanguage.German;
		Boot();
		Assert.Equal("ZaldaLio_de", MainMenu().m_MoreGamesEnding.spriteName);

		// A fresh host needs the scenes registered again. This time the stored British English
		// language takes precedence, giving "_couk" with the shared "_Base" address.
		EngineHost.Reset();
		MenuScenes.Register();
		LocaInitializer.SetLanguage("English__United_Kingdom_");
		Boot();
		Assert.Equal("ZaldaLio_Base", MainMenu().m_MoreGamesAddress.spriteName);
		Assert.Equal("ZaldaLio_couk", MainMenu().m_MoreGamesEnding.spriteName);
	}

	[Fact]
	public void MainMenu_GoToStateReloadsKitchenAndMainWhichEntersAtOnceAndAWrongStateIsLogged()
	{
		Boot();
		EngineHost.Run(1.5f);
		GameObject firstMain = MenuScenes.Root<MainStateMgr>("Main").gameObject;
		// Stopping the music here lets the later isPlaying check prove that the reload starts it
		// again.
		AudioMgr.Instance.StopLoopingMusic();

		SceneMgr.Instance.GoToState("MainMenu");
		EngineHost.Run(0.2f);

		// Two lines are expected: one from the boot and one from GoToState.
		Assert.Equal(2, Debug.History.FindAll(line => line.Contains("Loaded level Kitchen")).Count);
		MainMenuAnimationControl menu = MainMenu();
		Assert.NotSame(firstMain, menu.transform.parent.gameObject);
		// Only 0.2 seconds after the reload, the Enter animations are still running and the
		// buttons are already enabled. At boot, by contrast, the buttons wait for the intro.
		Assert.True(menu.m_LogoAnim.IsPlaying("Enter") && menu.m_CharacterAnim.IsPlaying("Enter") && menu.m_OptionButtonAnim.IsPlaying("Enter"));
		Assert.True(menu.m_EnableButtons);
		Assert.True(AudioMgr.Instance.m_MusicSource.isPlaying);

		// "Kitchen" is not a state GoToState accepts, so the call only logs "Wrong State".
		SceneMgr.Instance.GoToState("Kitchen");
		Assert.True(Logged("Wrong State"));
		AssertNoExceptions();
	}

	[Fact]
	public void MainMenu_FacebookAndPremiumButtonsOpenTheirAddresses()
	{
		Boot();
		MainMenuAnimationControl menu = MainMenu();

		// OnClick is called directly, without waiting for the intro. The opened URLs are recorded
		// in click order.
		menu.m_FaceBookButton.GetComponent<FaceBookPremiumButtonScript>().OnClick();
		menu.m_PremiumButton.GetComponent<FaceBookPremiumButtonScript>().OnClick();

		Assert.Equal(new[] { "https://social.example/cookingclass", "https://store.example/apps/details?id=com.example.cookingclass" }, Application.OpenedURLs);
	}

	[Fact]
	public void Options_ShowTheLanguageFollowItsChangesSwitchTheSoundAndBackSendsTheMainMenuIn()
	{
		OptionsStateManager options = OpenOptions();
		OptionsController controller = options.GetComponent<OptionsController>();
		// This test sets no language, so the icon shows US English.
		Assert.Equal("Language_English__United_States_", controller.m_CurrentLanguageIcon.spriteName);

		// Changing the language while the options are open updates the icon without reopening
		// them.
		LocaInitializer.SetLanguage("French");
		Assert.Equal("Language_French", controller.m_CurrentLanguageIcon.spriteName);

		// the sound button names OptionsController.m_SoundButton_Clicked
		options.transform.Find("SoundButton").SendMessage("OnClick");
		// One frame lets the click take effect before the volume is read.
		EngineHost.Step();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Sound_Off", controller.m_SoundIcon.spriteName);
		// A second click toggles back to volume 1 and "Sound_On".
		options.transform.Find("SoundButton").SendMessage("OnClick");
		EngineHost.Step();
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("Sound_On", controller.m_SoundIcon.spriteName);

		MainMenuAnimationControl menu = MainMenu();
		// While the options are shown, the main menu keeps its buttons disabled until Back.
		Assert.False(menu.m_EnableButtons);
		options.BackButtonClicked();
		EngineHost.Run(1f);

		Assert.True(options == null);
		Assert.False(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Options"));
		Assert.True(MenuScenes.Root<MainStateMgr>("Main").m_MainAnim["Leave_Right"].enabled);
		Assert.True(menu.m_EnableButtons);
		AssertNoExceptions();
	}

	[Fact]
	public void Credits_EnterEnableBackAndEscapeLeavesHandsTheMenuToTheOptionsAndRemovesItself()
	{
		OptionsStateManager options = OpenOptions();
		options.CreditsButtonClicked();
		EngineHost.Run(0.2f);
		CreditsStateManager credits = MenuScenes.Root<CreditsStateManager>("Credits");
		// Credits are parented directly to the core scene root, not to the options.
		Assert.Same(CoreStateMgr.Instance.SceneRoot, credits.transform.parent);
		Assert.True(credits.m_CreditsDetailAnim.IsPlaying("Enter_Right"));
		// The back button's Enter has not started yet. It plays only after the further 0.5
		// seconds.
		Assert.False(credits.m_BackButtonAnim["Enter"].enabled);

		EngineHost.Run(0.5f);
		Assert.True(credits.m_BackButtonAnim.IsPlaying("Enter"));

		// An Escape key-up acts like the back button.
		Input.SimulateKeyUp(KeyCode.Escape);
		EngineHost.Step();
		Assert.True(credits.m_CreditsDetailAnim.IsPlaying("Leave_Right"));
		Assert.True(options.m_MainAnim.IsPlaying("Enter"));

		// After the leave animation the credits root is destroyed and unregistered, while the
		// options stay loaded.
		EngineHost.Run(1f);
		Assert.True(credits == null);
		Assert.False(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Credits"));
		Assert.True(SceneMgr.Instance.LoadedMenuSceneRoots.ContainsKey("Options"));
		AssertNoExceptions();
	}
}
