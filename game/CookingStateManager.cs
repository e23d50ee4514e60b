/*
 * Drives the cooking screen's UI around the recipe simulation: the part-info intro with a talking
 * character, the part countdown clock, a separate wait clock for timed interactions, and the pause
 * menu with its confirmation-gated restart, recipe-selection and main-menu exits. Update advances
 * the part timer, the pause counter and a realtime wait deadline each frame. It also turns the
 * Escape key or an application resume into pause or resume calls, debounced by a two-second delay.
 * Pausing freezes scroll shaders, particles and animations under the cooktop, worktop and kitchen
 * roots; resuming restarts them, shifts the part start time and wait deadline by the time spent
 * paused, and restores the part timer. Most visual steps are chained with Invoke, so each panel or
 * button starts after the previous clip or a ButtonWaitTime gap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Registers itself as CoreStateMgr.Instance.Cooking and under "Cooking" in the loaded menu scene
/// roots in Awake. Leaving to the main menu or to recipe selection removes that entry and destroys
/// this GameObject.
/// </summary>
public class CookingStateManager : MonoBehaviour
{
    /// <summary>
    /// In-game UI root, hidden while the part-info intro runs (EnableUI, EnableIntro) and shown
    /// again by CharLeave.
    /// </summary>
    public GameObject m_Menu;
    public GameObject m_Pause;
    public GameObject m_PartInfo;

    public Animation m_MenuHeaderAnim;
    public Animation m_MenuPauseAnim;
    public Animation m_MenuPartTimeAnim;

    public Animation m_CharAnim;
    public Animation m_SpeechBubbleAnim;
    public Animation m_PauseHeader;
    public Animation m_PauseBack;
    public Animation m_PauseRestart;

    public Animation m_PauseRecipes;
    public Animation m_PauseMenu;

    public Animation m_PauseOptions;
    public Animation m_WaitTime;

    public Animation m_ContinueButtonAnim;
    public Animation m_FacebookButtonAnim;
    public Animation m_GuideMarkerButtonAnim;

    public UILabel m_SpeechBubbleLabel;
    public UILabel m_GuideMarkerLabel;
    public UISprite m_GuideMarkerSprite;

    /// <summary>
    /// Runs the part clock in Update. Only TabOnScreen starts it fresh; a resume restores the value
    /// saved in m_PartTimerWasEnabled when the pause began.
    /// </summary>
    private bool m_EnablePartTimer;
    private bool m_PartTimerWasEnabled;
    /// <summary>
    /// While set, Update adds frame time to m_PauseCount; it is on from PauseButtonClicked until
    /// BackButtonClicked.
    /// </summary>
    private bool m_EnablePauseCounter;
    public bool m_EnableButtons;
    /// <summary>
    /// True while the pause menu or the intro is up. Update accepts Escape-to-resume only while it
    /// is true and Escape-to-pause only while it is false.
    /// </summary>
    public bool m_MenuActive = true;

    /// <summary>
    /// While either overlay flag is set, Update holds off all Escape handling and keeps counting
    /// down the debounce delay.
    /// </summary>
    private bool m_OverlayFadeIn;
    private bool m_OverlayFadeOut;
    private float m_OverlayCount;

    /// <summary>
    /// Seconds allowed for the current part: the balancing data's part time plus buffer time, so
    /// 120 plus 30 gives 150.
    /// </summary>
    public float m_PartTime;
    private float m_PauseCount;
    /// <summary>
    /// Seconds elapsed in the current part. It is reset only in TabOnScreen and stands still while
    /// paused, because Update stops adding to it.
    /// </summary>
    public float count;

    public UISlider m_Clock;
    public Transform m_Pointer;
    /// <summary>
    /// Gap in seconds between the staggered Enter and Leave animations of the pause buttons.
    /// </summary>
    public float ButtonWaitTime;

    /// <summary>
    /// Together with m_WaitTimeInSec this sets the display scale of the wait clock: real remaining
    /// seconds are multiplied by m_RecipeWaitTimeInSec / m_WaitTimeInSec.
    /// </summary>
    private float m_RecipeWaitTimeInSec;
    private float m_WaitTimeInSec;
    /// <summary>
    /// Absolute deadline in Time.realtimeSinceStartup seconds; a resume pushes it back by the
    /// length of the pause.
    /// </summary>
    private float m_TimeToWait;
    public bool m_EnableTimer;
    public UILabel m_DisplayValue;
    public WaitModul m_Source;
    public UISlider m_WaitClock;
    public Transform m_WaitPoint;

    /// <summary>
    /// Records which pause-menu exit is waiting for confirmation. The three ...ButtonClicked
    /// methods set it before loading the ConfirmationPopup scene; it is None until then.
    /// </summary>
    public LeavePauseState m_LeaveState = LeavePauseState.None;

    public enum LeavePauseState { Restart, Menu, RecipeSelection, None }

    /// <summary>
    /// Set by EnableIntro so that the next CharLeave takes the intro branch, which clears it again.
    /// </summary>
    private bool isForNextPart;

    /// <summary>
    /// Set when a pause hides a running wait clock, so the next resume shows the clock again and
    /// restarts the countdown.
    /// </summary>
    private bool WaitBeforePause;

    /// <summary>
    /// While either inResultMenu or doApperture is true, Escape or an app resume cannot open the
    /// pause menu; PartScoringStart sets inResultMenu.
    /// </summary>
    public bool inResultMenu;
    public bool doApperture;

    #region Voice Init

    /// <summary>
    /// Initialised with the current part identifier before PlaySpeechBubbleAudio hands it to the
    /// voice playback.
    /// </summary>
    public SaraTalkControl m_TalkControl;

    #endregion

    /// <summary>
    /// Escape debounce: set to 2 after each Escape-driven pause or resume and counted down in
    /// Update, which ignores input while it is above zero.
    /// </summary>
    private float delay;
    /// <summary>
    /// Set when the application comes back from the background, and cleared at the end of every
    /// Update.
    /// </summary>
    private bool tryPauseOnResume;

    #region Unity default methods

    /// <summary>
    /// Attaches this object under the core scene root and registers it with CoreStateMgr and
    /// SceneMgr, so other managers can reach it and ProzessMenu or ProzessRecipe can later remove
    /// the entry.
    /// </summary>
    private void Awake()
    {
        transform.parent = CoreStateMgr.Instance.SceneRoot;
        SceneMgr.Instance.LoadedMenuSceneRoots.Add("Cooking", this.gameObject);

        CameraMgr.Instance.AddAllCameras();
        CoreStateMgr.Instance.Cooking = this;

        // Starting with the fade-in flag set holds off Escape handling in Update until the flag
        // clears.
        m_OverlayFadeIn = true;
        CoreStateMgr.Instance.Overlay.SetActiveRecursively(true);

        // The part-info panel stays hidden until EnableUI or EnableIntro shows it.
        m_PartInfo.SetActiveRecursively(false);
    }

    /// <summary>
    /// Runs four independent pieces of per-frame work: the overlay flags, the part clock, the pause
    /// counter and the wait clock. It then handles Escape or a pending resume.
    /// </summary>
    private void Update()
    {
        if (m_OverlayFadeIn)
        {
            Debug.Log("Overlay fade in");

            m_OverlayCount += Time.deltaTime;
            if (m_OverlayCount <= 1.0f)
            {
                m_OverlayCount = 0.0f;
                m_OverlayFadeIn = false;
            }
        }

        if (m_OverlayFadeOut)
        {
            m_OverlayCount += Time.deltaTime;
            if (m_OverlayCount <= 1.0f)
            {
                m_OverlayCount = 0.0f;
                m_OverlayFadeOut = false;
            }
        }

        // The part clock uses the scaled frame time, so it stops whenever this flag is cleared by
        // a pause or by LeaveGameUI.
        if (m_EnablePartTimer)
        {
            count += Time.deltaTime;

            // Once count reaches m_PartTime the clock stops until TabOnScreen restarts it; with
            // m_PartTime at zero this happens on the first frame.
            if (count >= m_PartTime)
            {
                m_EnablePartTimer = false;
                m_MenuPartTimeAnim.Stop();
                m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>().Stop();
            }
            else
            {
                // Slider and pointer follow the elapsed fraction: after 75 s of 150 s the slider
                // is 0.5 and the pointer stands at 180 degrees.
                m_Clock.sliderValue = count / m_PartTime;
                m_Pointer.eulerAngles = new Vector3(0.0f, 0.0f, (count / m_PartTime) * 360.0f);

                // Below 268 degrees the warning particles are kept stopped, so they can only show
                // in the last stretch of the dial.
                if (((count / m_PartTime) * 360.0f) < 268.0f && m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>() != null)
                {
                    m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>().Stop();
                }

                // Fires the warning once, on the frame the angle crosses 268 degrees and lands no
                // further than 272. With m_PartTime 150 that is about 111.7 s in. A frame that
                // jumps from below 268 to beyond 272 plays no warning.
                if ((((count - Time.deltaTime) / m_PartTime) * 360.0f) < 268.0f && ((count / m_PartTime) * 360.0f) >= 268.0f && ((count / m_PartTime) * 360.0f) <= 272.0f)
                {
                    m_MenuPartTimeAnim.Play("Warning");

                    if (m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>() != null)
                    {
                        m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>().Play();
                    }

                    AudioMgr.Instance.PlayWorkingSoundOneShot("time up");
                }

                if (((count / m_PartTime) * 360.0f) >= 360.0f)
                {
                    m_MenuPartTimeAnim.Stop();

                    if (m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>() != null)
                    {
                        m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>().Stop();
                    }
                }
            }
        }

        // Measures the length of the current pause; resume adds it to the wait deadline and to the
        // part start time.
        if (m_EnablePauseCounter)
        {
            m_PauseCount += Time.deltaTime;
        }

        if (m_EnableTimer)
        {
            // The countdown ends once real time since startup reaches the deadline set through
            // InitWaitTimer and pushed back on each resume.
            if (m_TimeToWait <= Time.realtimeSinceStartup)
            {
                Debug.Log("Finished Interaction call");
                // Tells the waiting module that its wait is over, then hides the clock with its
                // Leave clip and swaps the ticking loop for the pop-away sound.
                m_Source.FinishInteraction();

                m_EnableTimer = false;

                m_WaitTime.Play("Leave");
                StartCoroutine(DelayedDisable(m_WaitTime["Leave"].length, m_WaitTime.gameObject));
                AudioMgr.Instance.StopWorkingSoundLoop();
                AudioMgr.Instance.PlayWorkingSoundOneShot("clock pop-away");
            }
            else
            {
                // Scales the real remaining time. With recipe 600, wait 60 and 30 real seconds
                // left, the displayed value is 600*30/60 = 300. The slider becomes 1 - 30/60 = 0.5
                // and the pointer -180 degrees, so the dial tracks real time while the label shows
                // the scaled value.
                float actualRemainingTimeInSec = m_RecipeWaitTimeInSec * (m_TimeToWait - Time.realtimeSinceStartup) / m_WaitTimeInSec;
                m_WaitClock.sliderValue = 1.0f - ((actualRemainingTimeInSec * m_WaitTimeInSec / m_RecipeWaitTimeInSec) / m_WaitTimeInSec);
                m_WaitPoint.eulerAngles = new Vector3(0.0f, 0.0f, ((actualRemainingTimeInSec * m_WaitTimeInSec / m_RecipeWaitTimeInSec) / m_WaitTimeInSec) * -360.0f);

                // The label shows the truncated scaled value plus 60, formatted by
                // FormatTimeShort.
                m_DisplayValue.text = LocaHelper.Tr("gen_lbl_wait") + FormatConverter.FormatTimeShort((int)actualRemainingTimeInSec + 60);
            }
        }
        else if (m_WaitTime.gameObject.active && !m_WaitTime.isPlaying)
        {
            // When no countdown is running, the clock object is switched off once its last clip
            // has finished; DelayedDisable also switches it off after the Leave clip.
            m_WaitTime.gameObject.SetActiveRecursively(false);
        }

        // Escape handling waits while the pause button animation plays, the debounce delay is
        // above zero or an overlay flag is set. In that time delay keeps dropping and can go below
        // zero.
        if (m_MenuPauseAnim.isPlaying || delay > 0.0f || m_OverlayFadeIn || m_OverlayFadeOut)
        {
            delay -= Time.deltaTime;
        }
        else if (m_EnableButtons && m_Pause.active && m_MenuActive)
        {
            // On the pause menu, Escape acts like the back button and resumes play.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                delay = 2.0f;
                BackButtonClicked();
            }
        }
        else if (m_EnableButtons && !m_Pause.active && !m_MenuActive && !CoreStateMgr.Instance.LoadingAnimation.active && !inResultMenu && !doApperture)
        {
            // Escape or an app resume pauses only during play: the pause panel is hidden, the menu
            // is inactive, no loading animation is active, the result menu is not open and
            // doApperture is false.
            if (Input.GetKeyUp(KeyCode.Escape) || tryPauseOnResume)
            {
                delay = 2.0f;
                PauseButtonClicked();
            }
        }

        // A resume request lasts one frame; if the conditions above block it on that frame, it is
        // dropped.
        tryPauseOnResume = false;
    }

    /// <summary>
    /// WaitForSeconds counts scaled game time, so the object is switched off once the given clip
    /// length has passed in game time.
    /// </summary>
    private IEnumerator DelayedDisable(float time, GameObject ob)
    {
        yield return new WaitForSeconds(time);
        ob.SetActiveRecursively(false);
    }

    /// <summary>
    /// TimeToWait is the absolute realtimeSinceStartup deadline, while RecipeWaitTimeInSec and
    /// WaitTimeInSec only set the display scale. The ticking loop starts 0.1 s in; the countdown
    /// itself begins once the clock's Enter clip has played.
    /// </summary>
    public void InitWaitTimer(float RecipeWaitTimeInSec, float WaitTimeInSec, float TimeToWait, WaitModul source)
    {
        // A null source is logged but still stored.
        if (source == null)
        {
            Debug.LogError("Kein WaitModul übergeben");
        }
        m_Source = source;

        m_RecipeWaitTimeInSec = RecipeWaitTimeInSec;
        m_WaitTimeInSec = WaitTimeInSec;
        m_TimeToWait = TimeToWait;

        m_WaitTime.gameObject.SetActiveRecursively(true);
        m_WaitTime.Play("Enter");
        AudioMgr.Instance.PlayWorkingSoundOneShot("clock pop-up");

        Invoke("InvokeClockTick", 0.1f);

        Invoke("EnableWaitTimer", m_WaitTime.GetClip("Enter").length);
    }

    /// <summary>
    /// Invoked from InitWaitTimer once the clock's Enter clip has finished, so the countdown starts
    /// only after the clock is fully shown.
    /// </summary>
    private void EnableWaitTimer()
    {
        m_EnableTimer = true;
    }

    #endregion

    /// <summary>
    /// Hides the part clock and pause button for scoring and stops the warning particles.
    /// </summary>
    public void PartScoringStart()
    {
        m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>().Stop();
        m_MenuPartTimeAnim.Play("Leave");
        m_MenuPauseAnim.Play("Leave");

        // Keeps Update from opening the pause menu on Escape or an app resume.
        inResultMenu = true;
    }

    /// <summary>
    /// Shows the part-info intro with character, speech bubble and continue button, and enables the
    /// buttons so that TabOnScreen accepts the tap.
    /// </summary>
    public void EnableUI()
    {
        CoreStateMgr.Instance.Overlay.SetActiveRecursively(true);

        m_Menu.SetActiveRecursively(false);
        m_Pause.SetActiveRecursively(false);
        m_PartInfo.SetActiveRecursively(true);

        m_EnableButtons = true;

        m_CharAnim.Play("Enter");
        // Restores the bubble scale that StartIntoGame shrinks to 0.01.
        m_SpeechBubbleAnim.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        AudioMgr.Instance.PlayWorkingSoundOneShot("NPC_dialog pop-up");
        m_SpeechBubbleAnim.Play("Enter");

        m_SpeechBubbleLabel.text = LocaConverter.GetActualPartText();

        // Voice and Mouth Animation
        Invoke("PlaySpeechBubbleAudio", 0.0f);
        // Init runs inside this call, while the zero-delay Invoke plays the voice later, so the
        // talk control is set up before PlaySpeechBubbleAudio uses it.
        m_TalkControl.Init(LocaConverter.GetActualPartIdent(), false);

        m_ContinueButtonAnim.Play("Enter");
    }

    /// <summary>
    /// Plays the voice clip for the current part identifier through the talk control initialised in
    /// EnableUI or EnableIntro.
    /// </summary>
    private void PlaySpeechBubbleAudio()
    {
        AudioMgr.Instance.PlayVoiceSoundOneShot(LocaConverter.GetActualPartIdent(), m_TalkControl);
    }

    /// <summary>
    /// Sets up the same intro panel as EnableUI, but marks isForNextPart so that CharLeave unblocks
    /// and advances the part's first step. It leaves m_EnableButtons unchanged.
    /// </summary>
    public void EnableIntro()
    {
        // Loads the guide marker popup only when the profile enables it and GuidMarkerPopup is
        // still false.
        if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopupEnable && !ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopup)
        {
            Application.LoadLevelAdditive("GuideMarkerPopup");
        }
        isForNextPart = true;

        CoreStateMgr.Instance.Overlay.SetActiveRecursively(true);

        m_Menu.SetActiveRecursively(false);
        m_Pause.SetActiveRecursively(false);
        m_PartInfo.SetActiveRecursively(true);

        m_CharAnim.Play("Enter");
        m_SpeechBubbleAnim.Play("Enter");
        m_SpeechBubbleAnim.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        AudioMgr.Instance.PlayWorkingSoundOneShot("NPC_dialog pop-up");

        Invoke("PlaySpeechBubbleAudio", 0.0f);
        m_TalkControl.Init(LocaConverter.GetActualPartIdent(), false);

        m_SpeechBubbleLabel.text = LocaConverter.GetActualPartText();
        m_ContinueButtonAnim.Play("Enter");
    }

    /// <summary>
    /// Takes down the intro: the character leaves, the bubble is hidden and the overlay goes off;
    /// CharLeave finishes the switch to play.
    /// </summary>
    public void StartIntoGame()
    {
        m_Pause.SetActiveRecursively(false);

        m_CharAnim.Play("Leave");

        // Shrinking to 0.01 hides the bubble without deactivating it; EnableUI and EnableIntro set
        // it back to 1.
        m_SpeechBubbleAnim.transform.localScale = new Vector3(0.01f, 0.01f, 1.0f);

        CoreStateMgr.Instance.Overlay.SetActiveRecursively(false);
        // CharLeave runs once the character's Leave clip has finished.
        Invoke("CharLeave", m_CharAnim.GetClip("Leave").length);

        m_ContinueButtonAnim.Play("Leave");
    }

    /// <summary>
    /// Brings up the in-game UI after the intro and starts the part's actions, taking the intro
    /// branch when EnableIntro set isForNextPart.
    /// </summary>
    public void CharLeave()
    {
        if (!isForNextPart)
        {
            m_PartInfo.SetActiveRecursively(false);

            m_MenuActive = false;
            m_Menu.SetActiveRecursively(true);

            m_MenuPauseAnim.Play("Enter");
            m_MenuPartTimeAnim.Play("Enter");

            // Stamps the part start. When TabOnScreen led here, this later stamp replaces the one
            // TabOnScreen wrote.
            RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_PartStartTime = System.DateTime.Now;

            // This reads as (not StartedByCode and not RestartByResultScreen) or ForceNextAction.
            // The current step advances on a normal start or when forced, but not after a code
            // start or a result-screen restart.
            if (!SceneMgr.Instance.StartedByCode && !SceneMgr.Instance.RestartByResultScreen || SceneMgr.Instance.ForceNextAction)
            {
                RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_RecipeSteps[RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_CurrentStepIndex].GoToNextAction();
            }

            // The three flags are cleared so that they affect only this one CharLeave.
            SceneMgr.Instance.StartedByCode = false;
            SceneMgr.Instance.RestartByResultScreen = false;
            SceneMgr.Instance.ForceNextAction = false;

            // Recomputes the part length from the current part's balancing data, part time plus
            // buffer time, matching TabOnScreen.
            m_PartTime = RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_BalancingData.GetPartTimeInSec(RecipeMgr.m_ActualRecipe.m_CurrentPartIndex)
                + RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_BalancingData.GetBufferTimeInSec(RecipeMgr.m_ActualRecipe.m_CurrentPartIndex);
        }
        else
        {
            // Intro branch: clears the flag so that the next CharLeave takes the normal branch.
            isForNextPart = false;
            m_PartInfo.SetActiveRecursively(false);

            m_MenuActive = false;
            m_Menu.SetActiveRecursively(true);

            m_MenuPauseAnim.Play("Enter");
            m_MenuPartTimeAnim.Play("Enter");

            // Always takes the part's first step rather than m_CurrentStepIndex. The step is
            // unblocked and ForceNextAction cleared before GoToNextAction runs.
            RecipeStep temp = RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_RecipeSteps[0];
            temp.m_Blocked = false;
            SceneMgr.Instance.ForceNextAction = false;
            temp.GoToNextAction();
        }
    }

    /// <summary>
    /// Leaves the intro on a tap and starts the part clock from zero. It does nothing while
    /// m_EnableButtons is false.
    /// </summary>
    public void TabOnScreen()
    {
        if (m_EnableButtons)
        {
            StartIntoGame();

            RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_PartStartTime = System.DateTime.Now;

            m_PartTime = RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_BalancingData.GetPartTimeInSec(RecipeMgr.m_ActualRecipe.m_CurrentPartIndex)
                + RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_BalancingData.GetBufferTimeInSec(RecipeMgr.m_ActualRecipe.m_CurrentPartIndex);

            count = 0.0f;
            m_EnablePartTimer = true;
            if (m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>() != null)
            {
                m_MenuPartTimeAnim.GetComponentInChildren<ParticleSystem>().Stop();
            }

            // Swaps whatever music is looping for the current recipe's background track.
            AudioMgr.Instance.StopLoopingMusic();
            AudioMgr.Instance.PlayMusicLoop(RecipeMgr.m_ActualRecipe.m_BalancingData.BackgroundMusicId);
        }
    }

    /// <summary>
    /// Resumes from the pause menu, reversing PauseButtonClicked, and does nothing while
    /// m_EnableButtons is false. The in-game UI comes back 0.8 s later through EnterGameUI.
    /// </summary>
    public void BackButtonClicked()
    {
        if (m_EnableButtons)
        {
            // Pushes the wait deadline back by the pause length. A deadline at realtime 100 with a
            // 15 s pause taken at 90 becomes 115, so 10 s still remain after resume.
            m_TimeToWait += m_PauseCount;

            #region Particle/Animation/Anim-Shader InitPause
            // Restarts the cooktop root's scroll shaders, particles and animations.
            if (SceneMgr.Instance.m_Cooktop != null)
            {
                SkinnedMeshRenderer[] smrs = SceneMgr.Instance.m_Cooktop.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (SkinnedMeshRenderer smr in smrs)
                {
                    if (smr.material.HasProperty("_ScrollSpeed"))
                    {
                        // The scroll speed is set to a fixed x of 8, not to a saved value.
                        smr.material.SetVector("_ScrollSpeed", new Vector4(8.0f, 0.0f, 0.0f, 0.0f));
                    }
                }

                ParticleSystem[] particles = SceneMgr.Instance.m_Cooktop.gameObject.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem particle in particles)
                {
                    // Only particles whose parent carries an ItemAssetController in the Spill,
                    // Pour, PourLeft or PourBehind state, or whose parent name contains
                    // "interactionguide" in any case, are played again. All others stay as
                    // PauseButtonClicked left them.
                    if (particle.transform.parent.gameObject.GetComponent<ItemAssetController>() != null)
                    {
                        if (particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("Spill") || particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("Pour") ||
                            particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("PourLeft") || particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("PourBehind"))
                        {
                            particle.Play();
                        }
                    }

                    else if (particle.transform.parent.name.ToLower().Contains("interactionguide"))
                    {
                        particle.Play();
                    }
                }

                Animation[] anims = SceneMgr.Instance.m_Cooktop.gameObject.GetComponentsInChildren<Animation>(true);
                foreach (Animation anim in anims)
                {
                    // Speed 1 restarts every clip that PauseButtonClicked froze at 0.
                    foreach (AnimationState state in anim)
                    {
                        state.speed = 1.0f;
                    }
                }
            }

            // Same restore for the worktop root.
            if (SceneMgr.Instance.m_Worktop != null)
            {
                SkinnedMeshRenderer[] smrs = SceneMgr.Instance.m_Worktop.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (SkinnedMeshRenderer smr in smrs)
                {
                    if (smr.material.HasProperty("_ScrollSpeed"))
                    {
                        smr.material.SetVector("_ScrollSpeed", new Vector4(8.0f, 0.0f, 0.0f, 0.0f));
                    }
                }

                ParticleSystem[] particles = SceneMgr.Instance.m_Worktop.gameObject.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem particle in particles)
                {
                    if (particle.transform.parent.gameObject.GetComponent<ItemAssetController>() != null)
                    {
                        if (particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("Spill") || particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("Pour") ||
                            particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("PourLeft") || particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("PourBehind"))
                        {
                            particle.Play();
                        }
                    }

                    else if (particle.transform.parent.name.ToLower().Contains("interactionguide"))
                    {
                        particle.Play();
                    }
                }

                Animation[] anims = SceneMgr.Instance.m_Worktop.gameObject.GetComponentsInChildren<Animation>(true);
                foreach (Animation anim in anims)
                {
                    foreach (AnimationState state in anim)
                    {
                        state.speed = 1.0f;
                    }
                }
            }

            // Same restore for the kitchen root.
            if (SceneMgr.Instance.m_Kitchen != null)
            {
                SkinnedMeshRenderer[] smrs = SceneMgr.Instance.m_Kitchen.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (SkinnedMeshRenderer smr in smrs)
                {
                    if (smr.material.HasProperty("_ScrollSpeed"))
                    {
                        smr.material.SetVector("_ScrollSpeed", new Vector4(8.0f, 0.0f, 0.0f, 0.0f));
                    }
                }

                ParticleSystem[] particles = SceneMgr.Instance.m_Kitchen.gameObject.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem particle in particles)
                {
                    if (particle.transform.parent.gameObject.GetComponent<ItemAssetController>() != null)
                    {
                        if (particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("Spill") || particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("Pour") ||
                            particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("PourLeft") || particle.transform.parent.gameObject.GetComponent<ItemAssetController>().KitchenObjectData.State.Equals("PourBehind"))
                        {
                            particle.Play();
                        }
                    }

                    else if (particle.transform.parent.name.ToLower().Contains("interactionguide"))
                    {
                        particle.Play();
                    }
                }

                Animation[] anims = SceneMgr.Instance.m_Kitchen.gameObject.GetComponentsInChildren<Animation>(true);
                foreach (Animation anim in anims)
                {
                    foreach (AnimationState state in anim)
                    {
                        state.speed = 1.0f;
                    }
                }
            }
            // Unlike InitWaitTimer, the countdown restarts at once instead of waiting for the
            // Enter clip.
            if (WaitBeforePause)
            {
                m_WaitTime.gameObject.SetActiveRecursively(true);
                m_WaitTime.Play("Enter");
                AudioMgr.Instance.PlayWorkingSoundOneShot("clock pop-up");

                Invoke("InvokeClockTick", 0.1f);
                WaitBeforePause = false;
                m_EnableTimer = true;
            }

            // Re-enables the colliders under every DrawInteractionControl that the pause turned
            // off.
            foreach (DrawInteractionControl drawControl in UnityEngine.Object.FindObjectsOfType(typeof(DrawInteractionControl)))
            {
                foreach (Collider col in drawControl.GetComponentsInChildren<Collider>(true))
                {
                    col.enabled = true;
                }
            }
            #endregion

            // LeaveButtons clears m_EnableButtons until EnterGameUI sets it again.
            LeaveButtons();
            m_EnablePauseCounter = false;
            // Restores the part timer state from when the pause began, so a finished or not yet
            // started timer stays off.
            m_EnablePartTimer = m_PartTimerWasEnabled;
            // Moving the start later by the pause length keeps paused time out of any span
            // measured from m_PartStartTime: a 20 s pause moves it 20 s later.
            RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_PartStartTime = RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_PartStartTime.AddSeconds(m_PauseCount);

            CoreStateMgr.Instance.Overlay.SetActiveRecursively(false);

            m_MenuActive = false;
            m_OverlayCount = 0.0f;
            m_OverlayFadeIn = false;
            // While the fade-out flag is set, Update holds off Escape handling.
            m_OverlayFadeOut = true;

            Invoke("EnterGameUI", 0.8f);
        }
    }

    /// <summary>
    /// Asks for confirmation before restarting. It records Restart in m_LeaveState and loads the
    /// popup scene on top of this one.
    /// </summary>
    public void RestartButtonClicked()
    {
        if (m_EnableButtons)
        {
            m_LeaveState = LeavePauseState.Restart;
            AudioMgr.Instance.PlayWorkingSoundOneShot("button pop up");
            Application.LoadLevelAdditive("ConfirmationPopup");
        }
    }

    /// <summary>
    /// Hides all pause buttons at once before the restart begins.
    /// </summary>
    public void RestartButtonConfirmed()
    {
        LeaveButtonsImmediate();
        RestartRecipe();
    }

    /// <summary>
    /// Logs a restart analytics event with the recipe name, the current part index and a UTC date
    /// and time string joined without a separator. It then shows a 1.5 s loading screen and
    /// restarts 0.9 s in (1.5 - 0.6).
    /// </summary>
    public void RestartRecipe()
    {
        Dictionary<String, String> dict = new Dictionary<string, string>();
        dict.Add("ReceipeName", RecipeMgr.m_ActualRecipe.GetRecipeName());
        dict.Add("CurrentPart", RecipeMgr.m_ActualRecipe.m_CurrentPartIndex.ToString());
        dict.Add("LogTime", System.DateTime.UtcNow.ToShortDateString()  + System.DateTime.UtcNow.ToLongTimeString());
        AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCReceipeRestartedEvent", dict, false);

        AudioMgr.Instance.PlayWorkingSoundOneShot("change page");
        CoreStateMgr.Instance.DoLoadingScreen(1.5f);
        Invoke("InvokeRestartButton", 1.5f - 0.6f);
    }

    /// <summary>
    /// Restarts the current recipe by its own name and brings the in-game UI back 0.8 s later.
    /// </summary>
    public void InvokeRestartButton()
    {
        RecipeMgr.StartRecipe(RecipeMgr.m_ActualRecipe.GetRecipeName());
        Invoke("EnterGameUI", 0.8f);
    }

    /// <summary>
    /// Asks for confirmation before leaving to recipe selection, recording RecipeSelection in
    /// m_LeaveState.
    /// </summary>
    public void RecipeButtonClicked()
    {
        if (m_EnableButtons)
        {
            m_LeaveState = LeavePauseState.RecipeSelection;
            AudioMgr.Instance.PlayWorkingSoundOneShot("button pop up");
            Application.LoadLevelAdditive("ConfirmationPopup");
        }
    }

    /// <summary>
    /// Clears the core level name, hides the pause buttons, shows the loading screen and loads the
    /// menu atlases before the scene swap.
    /// </summary>
    public void RecipeButtonConfirmed()
    {
        CoreStateMgr.Instance.m_LevelToLoad = string.Empty;
        LeaveButtonsImmediate();
        AudioMgr.Instance.PlayWorkingSoundOneShot("choose dishes");
        CoreStateMgr.Instance.DoLoadingScreen(1.5f);
        UIAtlasMgr.Instance.UnloadAtlasesAndLoadMenuAtlases();
        // ProzessRecipe waits for the loading animation's Enter clip, so the swap starts once that
        // clip has played.
        Invoke("ProzessRecipe", CoreStateMgr.Instance.LoadingAnim.GetClip("Enter").length);
    }

    /// <summary>
    /// Asks for confirmation before leaving to the main menu, recording Menu in m_LeaveState.
    /// </summary>
    public void MenuButtonClicked()
    {
        if (m_EnableButtons)
        {
            m_LeaveState = LeavePauseState.Menu;
            AudioMgr.Instance.PlayWorkingSoundOneShot("button pop up");
            Application.LoadLevelAdditive("ConfirmationPopup");
        }
    }

    /// <summary>
    /// Same sequence as RecipeButtonConfirmed, but it ends in ProzessMenu.
    /// </summary>
    public void MenuButtonConfirmed()
    {
        CoreStateMgr.Instance.m_LevelToLoad = string.Empty;
        LeaveButtonsImmediate();
        AudioMgr.Instance.PlayWorkingSoundOneShot("choose menu");
        CoreStateMgr.Instance.DoLoadingScreen(1.5f);
        UIAtlasMgr.Instance.UnloadAtlasesAndLoadMenuAtlases();
        Invoke("ProzessMenu", CoreStateMgr.Instance.LoadingAnim.GetClip("Enter").length);
    }

    /// <summary>
    /// Freezes the scene and opens the pause menu. It has no m_EnableButtons check of its own; the
    /// Escape path in Update checks it before calling.
    /// </summary>
    public void PauseButtonClicked()
    {
        #region Particle/Animation/Anim-Shader Pause

        // For the cooktop, worktop and kitchen roots in turn: scroll shaders go to zero, every
        // particle system pauses and every animation clip drops to speed 0, inactive children
        // included.
        if (SceneMgr.Instance.m_Cooktop != null)
        {
            SkinnedMeshRenderer[] smrs = SceneMgr.Instance.m_Cooktop.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer smr in smrs)
            {
                if (smr.material.HasProperty("_ScrollSpeed"))
                {
                    smr.material.SetVector("_ScrollSpeed", new Vector4(0.0f, 0.0f, 0.0f, 0.0f));
                }
            }

            ParticleSystem[] particles = SceneMgr.Instance.m_Cooktop.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem particle in particles)
            {
                particle.Pause();
            }

            Animation[] anims = SceneMgr.Instance.m_Cooktop.gameObject.GetComponentsInChildren<Animation>(true);

            foreach (Animation anim in anims)
            {
                foreach (AnimationState state in anim)
                {
                    state.speed = 0.0f;
                }
            }

        }

        if (SceneMgr.Instance.m_Worktop != null)
        {
            SkinnedMeshRenderer[] smrs = SceneMgr.Instance.m_Worktop.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer smr in smrs)
            {
                if (smr.material.HasProperty("_ScrollSpeed"))
                {
                    smr.material.SetVector("_ScrollSpeed", new Vector4(0.0f, 0.0f, 0.0f, 0.0f));
                }
            }

            ParticleSystem[] particles = SceneMgr.Instance.m_Worktop.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem particle in particles)
            {
                particle.Pause();
            }

            Animation[] anims = SceneMgr.Instance.m_Worktop.gameObject.GetComponentsInChildren<Animation>(true);

            foreach (Animation anim in anims)
            {
                foreach (AnimationState state in anim)
                {
                    state.speed = 0.0f;
                }
            }

        }

        if (SceneMgr.Instance.m_Kitchen != null)
        {
            SkinnedMeshRenderer[] smrs = SceneMgr.Instance.m_Kitchen.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer smr in smrs)
            {
                if (smr.material.HasProperty("_ScrollSpeed"))
                {
                    smr.material.SetVector("_ScrollSpeed", new Vector4(0.0f, 0.0f, 0.0f, 0.0f));
                }
            }

            ParticleSystem[] particles = SceneMgr.Instance.m_Kitchen.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem particle in particles)
            {
                particle.Pause();
            }

            Animation[] anims = SceneMgr.Instance.m_Kitchen.gameObject.GetComponentsInChildren<Animation>(true);
            foreach (Animation anim in anims)
            {
                foreach (AnimationState state in anim)
                {
                    state.speed = 0.0f;
                }
            }

        }

        // A running wait clock is hidden and flagged in WaitBeforePause. m_TimeToWait stays as it
        // is, and resume pushes it back by m_PauseCount.
        if (m_EnableTimer)
        {
            m_EnableTimer = false;

            m_WaitTime.Play("Leave");
            StartCoroutine(DelayedDisable(m_WaitTime["Leave"].length, m_WaitTime.gameObject));
            AudioMgr.Instance.PlayWorkingSoundOneShot("clock pop-away");

            WaitBeforePause = true;
        }

        // Disabling the colliders under each DrawInteractionControl takes them out of physics and
        // raycast hits while paused; resume enables them again.
        foreach (DrawInteractionControl drawControl in UnityEngine.Object.FindObjectsOfType(typeof(DrawInteractionControl)))
        {
            foreach (Collider col in drawControl.GetComponentsInChildren<Collider>(true))
            {
                col.enabled = false;
            }
        }      

        #endregion

        CoreStateMgr.Instance.Overlay.SetActiveRecursively(true);
        m_MenuActive = true;
        // Saves the part timer state for BackButtonClicked to restore, then stops the clock.
        m_PartTimerWasEnabled = m_EnablePartTimer;
        m_EnablePartTimer = false;
        // The pause counter restarts from zero for each pause, so resume adds only this pause's
        // length.
        m_PauseCount = 0.0f;
        m_EnablePauseCounter = true;
        m_Pause.SetActiveRecursively(true);

        m_MenuPauseAnim.Play("Leave");
        m_MenuPartTimeAnim.Play("Leave");

        // EnablePause starts the pause panel half a second after the part clock's Leave clip ends.
        Invoke("EnablePause", m_MenuPartTimeAnim.GetClip("Leave").length + 0.5f);
    }

    /// <summary>
    /// Hides the pause buttons, disables input and loads the options scene on top after 0.5 s.
    /// </summary>
    public void OptionButtonClicked()
    {
        if (m_EnableButtons)
        {
            LeaveButtonsImmediate();
            m_EnableButtons = false;
            AudioMgr.Instance.PlayWorkingSoundOneShot("change page");

            Invoke("LoadOptions", 0.5f);
        }
    }

    private void LoadOptions()
    {
        Application.LoadLevelAdditive("Options");
    }

    /// <summary>
    /// Leaves cooking for the main menu: destroys objects tagged GameScene, switches SceneMgr to
    /// the MainMenu state and re-initialises the current recipe by its own name.
    /// </summary>
    private void ProzessMenu()
    {
        SceneMgr.Instance.isInMenu = true;
        SceneMgr.Instance.PlayMainMenuMusic();

        GameObject[] strays = GameObject.FindGameObjectsWithTag("GameScene");

        foreach (GameObject stray in strays)
        {
            Destroy(stray);
        }

        SceneMgr.Instance.GoToState("MainMenu");
        RecipeMgr.m_ActualRecipe.Init(RecipeMgr.m_ActualRecipe.GetRecipeName());

        m_Menu.SetActiveRecursively(false);
        m_Pause.SetActiveRecursively(false);
        m_PartInfo.SetActiveRecursively(false);

        // Removes the registration from Awake before this object is destroyed.
        SceneMgr.Instance.LoadedMenuSceneRoots.Remove("Cooking");
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Leaves cooking for recipe selection by reloading the kitchen, main and cookbook scenes.
    /// </summary>
    private void ProzessRecipe()
    {
        SceneMgr.Instance.isInMenu = true;
        SceneMgr.Instance.PlayMainMenuMusic();

        GameObject[] strays = GameObject.FindGameObjectsWithTag("GameScene");

        foreach (GameObject stray in strays)
        {
            Destroy(stray);
        }

        // LoadLevel replaces the loaded scenes with Kitchen, then Main and Cookbook are added on
        // top.
        Application.LoadLevel("Kitchen");
        Application.LoadLevelAdditive("Main");
        Application.LoadLevelAdditive("Cookbook");

        m_Menu.SetActiveRecursively(false);
        m_Pause.SetActiveRecursively(false);
        m_PartInfo.SetActiveRecursively(false);

        // The delayed recipe-selection coroutine runs on SceneMgr, because coroutines started on
        // this object stop when it is destroyed two lines below.
        SceneMgr.Instance.StartCoroutine(ScoringMgr.InvokeRecipeSelectionDelayed(1.0f));
        SceneMgr.Instance.LoadedMenuSceneRoots.Remove("Cooking");
        Destroy(this.gameObject);
    }

    #region Pause Display Animation

    /// <summary>
    /// Shows the pause header and back button, then starts the staggered entry of the other pause
    /// buttons.
    /// </summary>
    public void EnablePause()
    {
        m_PauseHeader.Play("Enter");
        m_PauseBack.Play("Enter");

        // Setting the fade-in flag holds off Escape handling while it is set.
        m_OverlayFadeIn = true;
        m_OverlayCount = 0.0f;

        // After the back button's Enter clip, Restart enters, then Recipes, Menu, Options,
        // Facebook and the guide marker button each follow ButtonWaitTime later. With a 0.5 s clip
        // and a ButtonWaitTime of 0.1, the last button enters 1.0 s after EnablePause.
        Invoke("StartPauseButtons", m_PauseBack.GetClip("Enter").length);
    }

    private void StartPauseButtons()
    {
        m_PauseRestart.Play("Enter");
        Invoke("EnterRecipeButton", ButtonWaitTime);
    }

    private void EnterRecipeButton()
    {
        m_PauseRecipes.Play("Enter");
        Invoke("EnterMenuButton", ButtonWaitTime);
    }

    private void EnterMenuButton()
    {
        m_PauseMenu.Play("Enter");
        Invoke("EnterOptionButton", ButtonWaitTime);
    }

    private void EnterOptionButton()
    {
        m_PauseOptions.Play("Enter");
        Invoke("EnterFacebookButton", ButtonWaitTime);
    }

    private void EnterFacebookButton()
    {
        m_FacebookButtonAnim.Play("Enter");
        Invoke("EnterHelperButtons", ButtonWaitTime);
    }

    /// <summary>
    /// Last step of the entry chain. It shows the guide marker button matching the profile and
    /// turns a null or unknown setting into On, saving the profile in that case.
    /// </summary>
    private void EnterHelperButtons()
    {
        if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings != null)
        {
            if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.On.ToString()))
            {
                m_GuideMarkerLabel.text = LocaHelper.Tr("mgo_btn_guideon");
                m_GuideMarkerSprite.spriteName = "Okay";
            }
            else if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
            {
                m_GuideMarkerLabel.text = LocaHelper.Tr("mgo_btn_guideoff");
                m_GuideMarkerSprite.spriteName = "Cancel";
            }
            else
            {
                ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings = GuidMarkerSetting.On.ToString();
                m_GuideMarkerLabel.text = LocaHelper.Tr("mgo_btn_guideon");
                m_GuideMarkerSprite.spriteName = "Okay";
                ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
            }
        }
        else
        {
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings = GuidMarkerSetting.On.ToString();
            m_GuideMarkerLabel.text = LocaHelper.Tr("mgo_btn_guideon");
            m_GuideMarkerSprite.spriteName = "Okay";
            ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
        }
        m_GuideMarkerButtonAnim.Play("Enter");
        // Buttons are enabled only once the whole entry chain has run.
        m_EnableButtons = true;
    }

    /// <summary>
    /// Toggles the guide marker setting; any value other than On, including Off, becomes On. It
    /// expects GuidMarkerSettings to be non-null, which EnterHelperButtons ensures before it shows
    /// this button.
    /// </summary>
    public void GuidemarkerButtonClicked()
    {
        if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.On.ToString()))
        {
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings = GuidMarkerSetting.Off.ToString();
            // Both popup flags are set on every toggle, so EnableIntro's popup condition (enabled
            // and not yet shown) is false afterwards.
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopup = true;
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopupEnable = true;
            m_GuideMarkerLabel.text = LocaHelper.Tr("mgo_btn_guideoff");
            m_GuideMarkerSprite.spriteName = "Cancel";
            ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
            // Markers are rebuilt only while SceneMgr does not report isInMenu.
            if (!SceneMgr.Instance.isInMenu)
            {
                RefreshAllGuideMarkers();
            }
        }
        else
        {
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings = GuidMarkerSetting.On.ToString();
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopup = true;
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopupEnable = true;
            m_GuideMarkerLabel.text = LocaHelper.Tr("mgo_btn_guideon");
            m_GuideMarkerSprite.spriteName = "Okay";
            ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
            if (!SceneMgr.Instance.isInMenu)
            {
                RefreshAllGuideMarkers();
            }
        }

    }

    /// <summary>
    /// For the kitchen, cooktop and worktop roots in turn: destroys every interaction guide object,
    /// re-initialises each interaction module with its own balancing data and refreshes each door's
    /// marker, inactive children included.
    /// </summary>
    private void RefreshAllGuideMarkers()
    {
        if (SceneMgr.Instance.m_Kitchen != null)
        {
            foreach (IInteractionGuide guide in SceneMgr.Instance.m_Kitchen.GetComponentsInChildren<IInteractionGuide>(true))
            {
                Destroy(guide.gameObject);
            }
            foreach (IInteractionModul modul in SceneMgr.Instance.m_Kitchen.GetComponentsInChildren<IInteractionModul>(true))
            {
                modul.Init(modul.BalancingData);
            }
            foreach (DoorController door in SceneMgr.Instance.m_Kitchen.GetComponentsInChildren<DoorController>(true))
            {
                door.RefreshMarker();
            }
        }

        if (SceneMgr.Instance.m_Cooktop != null)
        {
            foreach (IInteractionGuide guide in SceneMgr.Instance.m_Cooktop.GetComponentsInChildren<IInteractionGuide>(true))
            {
                Destroy(guide.gameObject);
            }
            foreach (IInteractionModul modul in SceneMgr.Instance.m_Cooktop.GetComponentsInChildren<IInteractionModul>(true))
            {
                modul.Init(modul.BalancingData);
            }
            foreach (DoorController door in SceneMgr.Instance.m_Cooktop.GetComponentsInChildren<DoorController>(true))
            {
                door.RefreshMarker();
            }
        }

        if (SceneMgr.Instance.m_Worktop != null)
        {
            foreach (IInteractionGuide guide in SceneMgr.Instance.m_Worktop.GetComponentsInChildren<IInteractionGuide>(true))
            {
                Destroy(guide.gameObject);
            }
            foreach (IInteractionModul modul in SceneMgr.Instance.m_Worktop.GetComponentsInChildren<IInteractionModul>(true))
            {
                modul.Init(modul.BalancingData);
            }
            foreach (DoorController door in SceneMgr.Instance.m_Worktop.GetComponentsInChildren<DoorController>(true))
            {
                door.RefreshMarker();
            }
        }
    }

    /// <summary>
    /// Disables input and starts the staggered exit: Options, Menu, Recipes, Restart, Facebook and
    /// the guide marker button, ButtonWaitTime apart, and finally the header and back button.
    /// </summary>
    private void LeaveButtons()
    {
        m_EnableButtons = false;
        m_PauseOptions.Play("Leave");
        Invoke("LeaveMenuButton", ButtonWaitTime);
    }

    private void LeaveMenuButton()
    {
        m_PauseMenu.Play("Leave");
        Invoke("LeaveRecipeButton", ButtonWaitTime);
    }

    private void LeaveRecipeButton()
    {
        m_PauseRecipes.Play("Leave");
        Invoke("LeaveRestartButton", ButtonWaitTime);
    }

    private void LeaveRestartButton()
    {
        m_PauseRestart.Play("Leave");
        Invoke("LeaveFacebookButton", ButtonWaitTime);
    }

    private void LeaveFacebookButton()
    {
        m_FacebookButtonAnim.Play("Leave");
        Invoke("LeaveGuideMarkerButton", ButtonWaitTime);
    }

    private void LeaveGuideMarkerButton()
    {
        m_GuideMarkerButtonAnim.Play("Leave");
        Invoke("LeaveHeaderButtons", ButtonWaitTime);
    }

    private void LeaveHeaderButtons()
    {
        m_PauseHeader.Play("Leave");
        m_PauseBack.Play("Leave");
    }

    /// <summary>
    /// Plays every pause button's Leave clip at once. It leaves m_EnableButtons as it is; callers
    /// that need input off clear it themselves.
    /// </summary>
    private void LeaveButtonsImmediate()
    {
        m_PauseHeader.Play("Leave");
        m_PauseBack.Play("Leave");
        m_PauseRestart.Play("Leave");
        m_PauseRecipes.Play("Leave");
        m_PauseMenu.Play("Leave");
        m_PauseOptions.Play("Leave");
        m_FacebookButtonAnim.Play("Leave");
        m_GuideMarkerButtonAnim.Play("Leave");
    }

    /// <summary>
    /// Hides the pause panel, brings back the pause button and part clock, and enables input.
    /// </summary>
    private void EnterGameUI()
    {
        m_Pause.SetActiveRecursively(false);

        m_MenuPauseAnim.Play("Enter");
        m_MenuPartTimeAnim.Play("Enter");

        m_EnableButtons = true;
    }

    /// <summary>
    /// Stops the part timer directly, without saving its state to m_PartTimerWasEnabled.
    /// </summary>
    public void LeaveGameUI()
    {
        m_MenuPauseAnim.Play("Leave");
        m_MenuPartTimeAnim.Play("Leave");

        m_EnablePartTimer = false;
    }

    #endregion

    /// <summary>
    /// Sets the fade-in flag, which holds off Escape handling in Update while it is set.
    /// </summary>
    public void FadeInOverlay()
    {
        m_OverlayFadeIn = true;
    }

    /// <summary>
    /// Starts the ticking loop for the wait clock; Update stops it when the wait deadline passes.
    /// </summary>
    private void InvokeClockTick()
    {
        AudioMgr.Instance.PlayWorkingSoundLoop("counting(loop)");
    }

	/// <summary>
	/// Only a resume is acted on: it marks a pause request for the next Update, which opens the
	/// pause menu if play is running there.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		if (!paused) {
			tryPauseOnResume = true;
		}
	}
}
