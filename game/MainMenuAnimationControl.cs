/*
 * Runs the main menu's entry sequence. Awake picks the localized sprites for the more-games
 * banner. StartAnimationsInstant plays every enter animation at once and enables the buttons.
 * StartAnimationsFirstTime starts a staged sequence, which Update moves forward with the counters
 * m_LogoReady, m_CharacterReady and m_OptionsButtonReady: 0 means not started, 1 means its enter
 * clip is playing and 2 means done. The stages run logo, then character, then start button with
 * speech bubble and voice, then the options group. m_EnableButtons is set only after the last
 * stage. The premium button appears only when the app is not the premium build.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuAnimationControl : MonoBehaviour
{
	//List of animation states
	public Animation m_LogoAnim, m_CharacterAnim, m_StartButtonAnim, m_OptionButtonAnim, m_SpeechBubbleAnim, m_FaceBookButton, m_PremiumButton;
	
	public GameObject m_SpeechBubble;
	public UIButtonPlayAnimation m_StartButton;
	public UIButtonPlayAnimation m_OptionButton;
	private int m_LogoReady;
	private int m_CharacterReady;
	private int m_StartButtonReady;
	private int m_OptionsButtonReady;
	private bool Started;
	public Animation m_MoreGamesAnim;
	private int m_SpeechBubbleRandom = 1;
	public float m_CharacterDelay;
	public float m_OptionsDelay;
	public bool m_EnableButtons;
	public bool m_Once;
	private string m_AudiotoPlay;
	public SaraTalkControl m_TalkControl;
	public UISprite m_MoreGamesAddress;
	public UISprite m_MoreGamesEnding;
	
	//Prepare for animation start
	private void Awake()
	{		
		// A stored empty user language falls back to the system language's enum name, for example
		// "German", which the switch then matches.
		string language = DIContainer.GetPlayerPrefsService().GetString("user_language");
		Debug.LogWarning(language);
        TestWorktopController.ErrorEnabled = true;
        TestWorktopController.Errors += language;
		if (language.Equals(string.Empty))
		{
			language = Application.systemLanguage.ToString();
		}
		
        switch (language)
		{
			case "German":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_de";
				break;
			case "Spanish":
				m_MoreGamesAddress.spriteName = "ZaldaLio_JuegosDeChicas_1";
				m_MoreGamesEnding.spriteName = "ZaldaLio_JuegosDeChicas_2";
				break;
			case "Swedish":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_se";
				break;
			case "Polish":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_pl";
				break;
			case "Portuguese":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_combr";
				break;
			case "Italian":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_it";
				break;
			case "Dutch":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_nl";
				break;
			case "French":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_fr";
				break;
			case "Russian":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_ru";
				break;
			case "English__United_Kingdom_":
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_couk";
				break;
            // US English and any unmatched language, including ones that are not listed, get the
            // same base and ending sprites.
            case "English__United_States_":
			default:
				m_MoreGamesAddress.spriteName = "ZaldaLio_Base";
				m_MoreGamesEnding.spriteName = "ZaldaLio_com";
				break;
		}
		
		// The sprites are resized to their new images' native pixel sizes after they are swapped.
		m_MoreGamesAddress.MakePixelPerfect();
		m_MoreGamesEnding.MakePixelPerfect();
	}
	
	//Start animations without a delay, check CoreStateMgr
	public void StartAnimationsInstant()
	{
		// Skips the staged sequence. Every element enters together, buttons are enabled at once
		// and ads are allowed to show.
		m_TalkControl.RefreshSarahSprites(true);
		m_LogoAnim.Play("Enter");
		m_CharacterAnim.Play("Enter");
		m_OptionButtonAnim.Play("Enter");
		m_StartButtonAnim.Play("Enter");
		m_MoreGamesAnim.Play("Enter");
		m_FaceBookButton.Play("Enter");

        if (!CoreStateMgr.Instance.premiumApp)
        {
            m_PremiumButton.gameObject.SetActive(true);
            m_PremiumButton.Play("Enter");
        }     
        else
        {
            m_PremiumButton.gameObject.SetActive(false);
            m_PremiumButton.enabled = false;
        }
		m_EnableButtons = true;
		DIContainer.GetAdvertisementSystemWrapper().SetShowAds(true);
	}
	
	//Start animations from the beginning, check CoreStateMgr 
	public void StartAnimationsFirstTime()
	{
		m_LogoAnim.Play("Enter");
		// Moving the logo to stage 1 with Started set hands control to Update, which waits for the
		// logo clip to end.
		m_LogoReady = 1;
		Started = true;
	}
	
	//Start Sara's animations
	private void StartCharacter()
	{
		// Scheduled by Update after m_CharacterDelay. Setting m_CharacterReady to 1 lets Update
		// watch the character's enter clip.
		m_TalkControl.RefreshSarahSprites(true);
		m_CharacterAnim.Play("Enter");
		m_CharacterReady = 1;
		
		//log event about main menu entered
		AnalyticsPluginMgr.GetAnalyticsSystem().trackSpilEvent("main mene", null);
	}
	
	//Speech bubble pop-up
	private void StartSpeechBubble()
	{
		m_SpeechBubbleAnim.Play("Enter");
		// The text key uses m_SpeechBubbleRandom, so the number must be chosen before this runs,
		// as Update does.
		m_SpeechBubble.GetComponentInChildren<UILabel>().text = LocaHelper.Tr("mm_txt_sarawelcome_0"+m_SpeechBubbleRandom);
		m_SpeechBubble.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		AudioMgr.Instance.PlayWorkingSoundOneShot("NPC_dialog pop-up");
	}
	
	//Start the options button's animation
	private void StartOptions()
	{
		m_OptionButtonAnim.Play("Enter");
		m_FaceBookButton.Play("Enter");
		m_MoreGamesAnim.Play("Enter");

        // Same premium handling as StartAnimationsInstant: the button is shown and animated only
        // for non-premium builds.
        bool premium = CoreStateMgr.Instance.premiumApp;
        if (!premium)
        {
            m_PremiumButton.gameObject.SetActive(true);
            m_PremiumButton.Play("Enter");
        }
        else
        {
            m_PremiumButton.gameObject.SetActive(false);
            m_PremiumButton.enabled = false;
        }
		// Scheduled by Update after m_OptionsDelay. Setting this to 1 lets Update wait for the
		// options enter clip before enabling buttons.
		m_OptionsButtonReady = 1;	
	}

	
	private void InvokePlayStandardVoice()
	{
		// Reads m_AudiotoPlay, so Update assigns it before scheduling this call.
		AudioMgr.Instance.PlayStandardVoiceSoundOneShot(m_AudiotoPlay, m_TalkControl);
	}
	
	private void Update()
	{
		if (Started)
		{
			//wait for the logo to be done
			if (m_LogoReady == 1)
			{
				if (!m_LogoAnim.IsPlaying("Enter"))
				{
					// Moving to stage 2 first means StartCharacter is scheduled only once, even
					// though Update runs every frame.
					m_LogoReady = 2;
					Invoke("StartCharacter", m_CharacterDelay);
				}
			}
			else if (m_LogoReady == 2)
			{
				if (m_CharacterReady == 1)
				{
					//not finished
					if (!m_CharacterAnim.IsPlaying("Enter"))
					{
						//Progress
						m_CharacterReady = 2;
						m_StartButtonAnim.Play("Enter");
						m_StartButtonReady = 1;
						// Integer Random.Range excludes its upper bound, so this gives 1 or 2 and
						// selects "mm_txt_sarawelcome_01" or "_02". The same key is used for the
						// voice, the talk control and the bubble text.
						m_SpeechBubbleRandom = Random.Range(1,3);
						m_AudiotoPlay = "mm_txt_sarawelcome_0" + m_SpeechBubbleRandom;
						// The voice starts after a 0.005 second delay, once m_AudiotoPlay has been
						// set.
						Invoke("InvokePlayStandardVoice", 0.005f);
						m_TalkControl.Init("mm_txt_sarawelcome_0"+m_SpeechBubbleRandom, true);
						Invoke("StartOptions", m_OptionsDelay);
						StartSpeechBubble();
					}
				}
				else if (m_CharacterReady == 2)
				{
 					//not finished
					if (m_OptionsButtonReady == 1 && !m_OptionButtonAnim.IsPlaying("Enter"))
					{
						//Progress
						m_OptionsButtonReady = 2;
						m_StartButtonReady = 2;
						// m_Once makes sure buttons are enabled at most once, even if this stage
						// is reached again.
						if (!m_Once)
						{
							m_EnableButtons = true;
							m_Once = true;
						}
					}
				}
			}
		}
	}
}
