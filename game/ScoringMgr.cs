/*
 * Result screen for a cooking recipe. Awake scores each recipe part from its start and end times,
 * totals the parts, and saves a new high score to the profile when the total beats the stored one.
 * When the screen is entered, each part's score is animated in turn up to the part just played,
 * through chained callbacks, ending in a spoken rating bubble. After the last part it also shows
 * the recipe icon and the total score, then raises OnGotNewHighScore. NextPart and PlayAgain fade
 * the screen out and then load the next part, rebuild the menu scenes, or restart the recipe.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class ScoringMgr : MonoBehaviour
{
    #region Event Declarations
    /**********************************************************************************************************************
    *********************************** Event Declarations 
    **********************************************************************************************************************/
    public event uScriptEventHandler OnEnterResultScreen
    {
        // Handlers are kept in the private invoker field, which RaiseOnEnterResultScreen calls.
        add { OnEnterResultScreenInvoker += value; }
        remove { OnEnterResultScreenInvoker -= value; }
    }
    #endregion
    private uScriptEventHandler OnEnterResultScreenInvoker;
    
    public UISprite ResultSprite;
    AsyncOperation loadKitchen;

    #region Event Declarations
    public event uScriptEventHandler OnGotNewHighScore
    {
        // Handlers are kept in the private invoker field, which RaiseOnGotNewHighScore calls.
        add { OnGotNewHighScoreInvoker += value; }
        remove { OnGotNewHighScoreInvoker -= value; }
    }
    #endregion
    private uScriptEventHandler OnGotNewHighScoreInvoker;
    
    private Recipe m_Recipe = null;
    public bool m_IsRecipeIn4Parts = false;
    public ResultAnimationControl m_AnimationControl;

    public string m_FilledSpriteName = "Star_Filled";
    /// <summary>
    /// These per-part arrays are allocated in CalculateScore with one slot per recipe part, 3 or 4.
    /// Index i matches m_Recipe.m_RecipeParts[i].
    /// </summary>
    public float[] m_PartScores;
    public int[] m_PartStars;
    public string[] m_PartNameId;
    /// <summary>
    /// Sum of all part scores, built up from 0 by CalculateRecipeScore.
    /// </summary>
    public float m_RecipeScores = 0;
    public int m_RecipeStars = 0;
    public List<ScoreControl> m_PartScoreController = new List<ScoreControl>();
    public bool m_IsPartScore = false;
    /// <summary>
    /// Index of the part whose score animation runs next. OnCalculatePartScoreDone advances it.
    /// </summary>
    private int m_CurrentCalculatingScore = 0;
    public ScoreControl m_CompleteScoreController;

    public GameObject m_Icon;
    public UISprite m_IconSprite;
    public Animation m_BuyPremiumAppButton;

    public bool m_EnableGui = false;

    /// <summary>
    /// SetNewHighScore sets this during Awake. It is read only after the total score animation
    /// finishes.
    /// </summary>
    private bool m_NewHighScore;

    #region time scores
    /// <summary>
    /// Maximum time points per part. CalculateScore sets 1000 for 4-part recipes and 1500 for
    /// 3-part ones.
    /// </summary>
    public int m_TimeBonus = 1000;
    /// <summary>
    /// Overwritten for each part with that part's target time in seconds before its time score is
    /// computed.
    /// </summary>
    public int m_TotalTime = 1000;
    /// <summary>
    /// Total-score thresholds for 2 and 3 stars. They are also applied to 3-part recipes.
    /// </summary>
    public int[] m_4PartStarTable = new int[2] { 2000, 4500 };
    #endregion

    public SaraTalkControl m_TalkControl;
    /// <summary>
    /// Audio key for the rating line. It is set before the Invoke that plays it.
    /// </summary>
    private String m_SpeechBubbleAudio = String.Empty;

    void Awake()
    {
        //Access Recipe
        m_Recipe = RecipeMgr.GetRecipeByName(RecipeMgr.m_ActualRecipe.GetRecipeName());
        // The recipe is looked up by the name of RecipeMgr.m_ActualRecipe, so both refer to the
        // same recipe. Scores are calculated here, before OnEnable plays the Enter animation.
        CoreStateMgr.Instance.Overlay.SetActiveRecursively(true);
        CoreStateMgr.Instance.Cooking.FadeInOverlay();
        CameraMgr.Instance.AddAllCameras();
        
        //Calc Scores
        CalculateScore();
        
        #region new Code
        // Removing before adding keeps the handler attached only once, even though Awake and
        // OnEnable both subscribe it.
        OnEnterResultScreen -= new uScriptEventHandler(ScoringMgr_OnEnterResultScreen);
		OnEnterResultScreen += new uScriptEventHandler(ScoringMgr_OnEnterResultScreen);
        #endregion
    }

    void OnEnable()
    {
        #region new Code
        OnEnterResultScreen -= new uScriptEventHandler(ScoringMgr_OnEnterResultScreen);
        OnEnterResultScreen += new uScriptEventHandler(ScoringMgr_OnEnterResultScreen);

        // The same remove-then-add pattern keeps a single high score handler.
        OnGotNewHighScore -= new uScriptEventHandler(ScoringMgr_OnGotNewHighScore);
        OnGotNewHighScore += new uScriptEventHandler(ScoringMgr_OnGotNewHighScore);
        #endregion

        // This starts the entry animation only. The part score sequence begins when
        // OnEnterResultScreen is raised.
        m_AnimationControl.Enter();
      
    }

    void ScoringMgr_OnGotNewHighScore(object sender, EventArgs args)
    {
        Debug.Log("Superb got new HighScore");
    }

    void ScoringMgr_OnEnterResultScreen(object sender, EventArgs args)
    {
        StartCalculateScores();
    }

    void OnDisable()
    {
        #region added handling
        // Both handlers are detached while disabled, and OnEnable attaches them again.
        OnEnterResultScreen -= new uScriptEventHandler(ScoringMgr_OnEnterResultScreen);
        OnGotNewHighScore -= new uScriptEventHandler(ScoringMgr_OnGotNewHighScore);
        #endregion
    }

    public void StartCalculateScores()
    {
        // The second argument is true for parts finished before the current one and false for the
        // part just played. OnCalculatePartScoreDone is the callback, so the parts display one
        // after another.
        m_PartScoreController[m_CurrentCalculatingScore].StartShowScores(OnCalculatePartScoreDone, m_CurrentCalculatingScore == RecipeMgr.m_ActualRecipe.m_CurrentPartIndex ? false : true);
    }

    void OnCalculatePartScoreDone()
    {
        m_CurrentCalculatingScore++;

        // The chain stops after the current part index. For example, with current index 1, parts 0
        // and 1 animate and then the else branch runs, leaving later parts unanimated.
        if (m_CurrentCalculatingScore <= RecipeMgr.m_ActualRecipe.m_CurrentPartIndex)
        {
            m_PartScoreController[m_CurrentCalculatingScore].StartShowScores(OnCalculatePartScoreDone, m_CurrentCalculatingScore == RecipeMgr.m_ActualRecipe.m_CurrentPartIndex ? false : true);
        }
        else
        {
            m_AnimationControl.StartBubble();

            // Only after the recipe's last part does the screen show the recipe icon, a
            // recipe-level rating and the total score.
            if (RecipeMgr.m_ActualRecipe.m_CurrentPartIndex == RecipeMgr.m_ActualRecipe.m_RecipeParts.Count - 1)
            {
                string  annotation = string.Empty;
                m_Icon.SetActiveRecursively(true);
                if (RecipeMgr.m_ActualCookBook != null)
                {
                    UIAtlas atlas = null; 
                    Debug.LogWarning(RecipeMgr.m_ActualCookBook.NameId);
                
                    // Two pairs of cookbooks share one icon atlas, and the other cookbooks get
                    // their atlas name from PlayerOperations. If a lookup fails, the sprite keeps
                    // its current atlas.
                    if (RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_favourites") || RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_sweets"))
                        {
                            if (UIAtlasMgr.Instance.TryGetAtlas("Icons_Cookbook_FavouritesAndSweets", out atlas))
                                m_IconSprite.atlas = atlas; 
                        }
                    
                    else if (RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_italy") || RecipeMgr.m_ActualCookBook.NameId.Equals("gen_lbl_cookbook_mexican"))
                        {
                            if (UIAtlasMgr.Instance.TryGetAtlas("Icons_Cookbook_ItalianAndMexican", out atlas))
                                m_IconSprite.atlas = atlas; 
                        }
                    else if (UIAtlasMgr.Instance.TryGetAtlas(PlayerOperations.GetRecipeIconAtlasName(RecipeMgr.m_ActualCookBook.NameId), out atlas))
                            m_IconSprite.atlas = atlas;
                    
                }
                Debug.Log(PlayerOperations.GetRecipeIconName(RecipeMgr.m_ActualRecipe.GetRecipeName()));
                // The sprite name is set even when no cookbook is selected.
                m_IconSprite.spriteName = PlayerOperations.GetRecipeIconName(RecipeMgr.m_ActualRecipe.GetRecipeName());
                // CalculateRecipeScore always leaves m_RecipeStars at 1, 2 or 3, so exactly one
                // branch runs. Each branch builds the key from the recipe name, shows the text,
                // prepares the talk control and queues the voice line.
                switch (m_RecipeStars)
                {
                    case 1:
                        annotation = LocaHelper.Tr("mcr_txt_final_1star_" + LocaConverter.GetRecipeNameForAudio(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId));
                        // Only the 1-star text has an {x} placeholder, which is replaced with the
                        // translated recipe name.
                        annotation = annotation.Replace("{x}", LocaHelper.Tr(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId));
                        m_AnimationControl.SetBubbleText(annotation);
                        m_SpeechBubbleAudio = "mcr_txt_final_1star_" + LocaConverter.GetRecipeNameForAudio(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId);
                        m_TalkControl.Init(m_SpeechBubbleAudio, false);
                        AudioMgr.Instance.PlayWorkingSoundOneShot("rank 1");
                        // Invoke finds the method by its name string, so that string must match
                        // PlaySpeechBubbleAudio exactly.
                        Invoke("PlaySpeechBubbleAudio", 0);
                        break;
                    case 2:
                        annotation = LocaHelper.Tr("mcr_txt_final_2star_" + LocaConverter.GetRecipeNameForAudio(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId));
                        m_AnimationControl.SetBubbleText(annotation);
                        m_SpeechBubbleAudio = "mcr_txt_final_2star_" + LocaConverter.GetRecipeNameForAudio(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId);
                        m_TalkControl.Init(m_SpeechBubbleAudio, false);
                        AudioMgr.Instance.PlayWorkingSoundOneShot("rank 2");
                        Invoke("PlaySpeechBubbleAudio", 0);
                        break;
                    case 3:
                        annotation = LocaHelper.Tr("mcr_txt_final_3star_" + LocaConverter.GetRecipeNameForAudio(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId));
                        m_AnimationControl.SetBubbleText(annotation);
                        m_SpeechBubbleAudio = "mcr_txt_final_3star_" + LocaConverter.GetRecipeNameForAudio(RecipeMgr.m_ActualRecipe.m_BalancingData.NameId);
                        m_TalkControl.Init(m_SpeechBubbleAudio, false);
                        AudioMgr.Instance.PlayWorkingSoundOneShot("rank 3");
                        Invoke("PlaySpeechBubbleAudio", 0);
                        break;
                }
                // This runs as a coroutine because it waits one second before showing the total.
                StartCoroutine(FadeInTotalScore());
            }
            else
            {
                string annotation = String.Empty;
                Debug.Log("Part Stars: " + m_PartStars[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex] + " | Partindex: " + RecipeMgr.m_ActualRecipe.m_CurrentPartIndex);
                // Part lines pick one of two variants at random. Random.Range(1, 3) with ints
                // returns 1 or 2, giving keys ending in 01 or 02.
                switch (m_PartStars[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex])
                {
                    // Zero stars occurs only when CalculatePartScore returned early on a bad time
                    // range and left the array default. This branch shows text with no voice.
                    case 0:
                        m_AnimationControl.SetBubbleText(LocaHelper.Tr("mcr_txt_part_0star_0" + UnityEngine.Random.Range(1, 3), "Bad"));
                        break;
                    case 1:
                        annotation = "mcr_txt_part_1star_0" + UnityEngine.Random.Range(1, 3).ToString();
                        m_AnimationControl.SetBubbleText(LocaHelper.Tr(annotation, "Ok"));
                        m_SpeechBubbleAudio = annotation;
                        // Part lines pass true to Init and play through
                        // PlayStandardSpeechBubbleAudio. Recipe lines pass false and use
                        // PlaySpeechBubbleAudio.
                        m_TalkControl.Init(m_SpeechBubbleAudio, true);
                        AudioMgr.Instance.PlayWorkingSoundOneShot("rank 1");
                        Invoke("PlayStandardSpeechBubbleAudio", 0);
                        break;
                    case 2:
                        annotation = "mcr_txt_part_2star_0" + UnityEngine.Random.Range(1, 3).ToString();
                        m_AnimationControl.SetBubbleText(LocaHelper.Tr(annotation, "Good"));
                        m_SpeechBubbleAudio = annotation;
                        m_TalkControl.Init(m_SpeechBubbleAudio, true);
                        AudioMgr.Instance.PlayWorkingSoundOneShot("rank 2");
                        Invoke("PlayStandardSpeechBubbleAudio", 0);
                        break;
                    case 3:
                        annotation = "mcr_txt_part_3star_0" + UnityEngine.Random.Range(1, 3).ToString();
                        m_AnimationControl.SetBubbleText(LocaHelper.Tr(annotation, "Excellent"));
                        m_SpeechBubbleAudio = annotation;
                        m_TalkControl.Init(m_SpeechBubbleAudio, true);
                        AudioMgr.Instance.PlayWorkingSoundOneShot("rank 3");
                        Invoke("PlayStandardSpeechBubbleAudio", 0);
                        break;
                }
            }

        }
    }

    IEnumerator FadeInTotalScore()
    {
        // The part score panels leave first, and the total appears one second later.
        DisablePartScores();
        yield return new WaitForSeconds(1.0f);
        // For non-premium players the buy button plays its Enter animation. For premium players
        // the button is hidden.
        if (!CoreStateMgr.Instance.premiumApp)
        {
            m_BuyPremiumAppButton.Play("Enter");
        }
        else
        {
            m_BuyPremiumAppButton.gameObject.SetActive(false);
        }
        // OnCalculateRecipeScoreDone runs once the total has been shown.
        m_CompleteScoreController.StartShowScores(OnCalculateRecipeScoreDone, false);
    }

    void OnCalculateRecipeScoreDone()
    {
        // CheckPoints set this flag during Awake. The event is raised only now so that it follows
        // the total animation, with null passed as args.
        if (m_NewHighScore)
        {
            RaiseOnGotNewHighScore(this, null);
        }
    }

    #region Calculate HighScore
    public void CalculateScore()
    {
        // Only 3- and 4-part recipes are scored, and the array sizes and time bonus depend on the
        // part count.
        Debug.Log("Calculate Recipe");
        //CalculateRating
        #region PartScores
        if (m_Recipe.m_RecipeParts.Count == 4)
        {
            m_IsRecipeIn4Parts = true;
            //4 Parts
            m_PartStars = new int[4];
            m_PartScores = new float[4];
            m_PartNameId = new string[4];

            //Set Time Score
          
            m_TimeBonus = 1000;
        }
        else if (m_Recipe.m_RecipeParts.Count == 3)
        {
            m_IsRecipeIn4Parts = false;
            //3 Parts
            m_PartStars = new int[3];
            m_PartScores = new float[3];
            m_PartNameId = new string[3];

            
            //Set Time Score
            m_TimeBonus = 1500;
        }
        else
        {
            // Any other part count stops the recipe, destroys this result screen immediately and
            // skips scoring.
            Debug.LogError("Error in recipe it has not 3 or 4 Parts!");
            RecipeMgr.m_RecipeInAction = false;
            Object.DestroyImmediate(this.gameObject);
            return;
        }

      
        // The name is stored before CalculatePartScore runs, because that method reads
        // m_PartNameId[i].
        for (int i = 0; i < m_Recipe.m_RecipeParts.Count; i++)
        {
            m_PartNameId[i] = m_Recipe.m_RecipeParts[i].m_BalancingData.NameId;
            CalculatePartScore(m_Recipe.m_RecipeParts[i], i);
        }
        #endregion

        #region Recipe Score

        // The total needs every part score, so it runs after the loop, and CheckPoints needs the
        // total.
        CalculateRecipeScore();
        

        #endregion

        m_EnableGui = true;

        CheckPoints();
    }

    public void NextPart()
    {
        // Fades out any voice line still playing before the transition.
        AudioMgr.Instance.VoiceFadeOut();
        // The guide marker popup flag is switched on and saved once, the first time the player
        // leaves with both flags off.
        if (!ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopupEnable && !ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopup)
        {
            ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerPopupEnable = true;
            ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
        }

        CoreStateMgr.Instance.DoAppertureResultWithMenu();

        // ads Settings
        CharboostController chartLink = GameObject.Find("ChartboostCb").GetComponent<CharboostController>();
  
        Recipe actualRecipe = RecipeMgr.m_ActualRecipe;
        // Finishing the last part sends a Recipe Complete analytics event with the recipe name.
        if (!RecipeMgr.m_ActualRecipe.HasNextPart())
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();        
            dictionary.Add("recipe name", actualRecipe.GetRecipeName());        
            AnalyticsPluginMgr.GetAnalyticsSystem().trackSpilEvent("Recipe Complete", dictionary);

        }
        
        // An interstitial is shown after the last part or after part index 1, but only when the ad
        // controller allows it. The controller's timer is reset after showing.
        if ((!RecipeMgr.m_ActualRecipe.HasNextPart() || RecipeMgr.m_ActualRecipe.m_CurrentPartIndex == 1) && chartLink.canDisplayAd())
        {
            DIContainer.GetAdvertisementSystemWrapper().ShowNextAd();   
            chartLink.resetTimer();
        }
        
           

        
        // The delay equals the length of the loading animation's Enter clip, so the fade-out
        // starts after that clip has had time to play.
        Invoke("WaitforAperture", CoreStateMgr.Instance.LoadingAnim.GetClip("Enter").length);
    }

    void WaitforAperture()
    {
        // GoToNextPartAfterAnimation runs as the callback when the fade-out ends.
        m_AnimationControl.FadeOut(GoToNextPartAfterAnimation);
    }

    void GoToNextPartAfterAnimation()
    {
        // After the last part, the cooking scene objects are destroyed and the menu scenes are
        // loaded.
        if (!RecipeMgr.m_ActualRecipe.HasNextPart())
        {
            GameObject[] gameobjects = GameObject.FindGameObjectsWithTag("GameScene");
            UIAtlasMgr.Instance.UnloadAtlasesAndLoadMenuAtlases();

            foreach (var item in gameobjects)
            {
                GameObject.Destroy(item);
            }

            // Kitchen replaces the loaded scenes, and Main and Cookbook are added on top of it.
            Application.LoadLevel("Kitchen");
            Application.LoadLevelAdditive("Main");
            Application.LoadLevelAdditive("Cookbook");
            SceneMgr.Instance.isInMenu = true;
            SceneMgr.Instance.PlayMainMenuMusic();

            //Go to RecipeSelection
            SceneMgr.Instance.StartCoroutine(InvokeRecipeSelectionDelayed(1.0f));
            // The recipe selection coroutine above runs on SceneMgr because this object is
            // destroyed right after, and Unity stops coroutines on a destroyed MonoBehaviour.
            SceneMgr.Instance.LoadedMenuSceneRoots.Remove("Cooking");
            Destroy(this.gameObject);
        }
        else
        {
            // Otherwise the next part is loaded and the cooking intro is enabled one second later.
            RecipeMgr.m_ActualRecipe.TryToLoadNextPart();
            CoreStateMgr.Instance.Cooking.Invoke("EnableIntro", 1.0f);
        }
    }



    public void PlayAgain()
    {
        // The restart waits until the fade-out animation calls RestartRecipe.
        m_AnimationControl.FadeOut(RestartRecipe);
    }
    void RestartRecipe()
    {
        Debug.Log("Restart Recipe");
        
        AudioMgr.Instance.VoiceFadeOut();
        // This flag is set before the cooking state restarts the recipe.
        SceneMgr.Instance.RestartByResultScreen = true;
        
        CoreStateMgr.Instance.Cooking.RestartRecipe();
    }

    void CheckPoints()
    {
        Debug.Log("Check for highscore");
        // The saved record is keyed by recipe name. Only a strictly higher total replaces it, so
        // an equal total does not. A missing record always counts as a new high score.
        RecipePoints recipePoints = PlayerOperations.GetRecipePointsByNameID(m_Recipe.GetRecipeName());
        if (recipePoints != null)
        {
            
            if(recipePoints.RecipeScore < m_RecipeScores)
            {
                SetNewHighScore();
            }

        }
        else
        {
            SetNewHighScore();


        }
    }

    public delegate void uScriptEventHandler(System.Object sender, EventArgs args);
    /**********************************************************************************************************************
    *********************************** Event Trigger Methods
    **********************************************************************************************************************/

    public void RaiseOnEnterResultScreen(System.Object sender, EventArgs args)
    {
        // If no handlers are attached, nothing runs.
        if (OnEnterResultScreenInvoker != null)
        {
            OnEnterResultScreenInvoker(sender, args);
        }
    }
    public void RaiseOnGotNewHighScore(System.Object sender, EventArgs args)
    {
        if (OnGotNewHighScoreInvoker != null)
        {
            OnGotNewHighScoreInvoker(sender, args);
        }
    }

    void SetNewHighScore()
    {
        Debug.Log("New HighScore");
        // The record holds the total, the recipe stars and one entry per part, in part order.
        RecipePoints recipePoint = new RecipePoints();
        recipePoint.RecipePartPoints = new System.Collections.Generic.List<RecipePartPoints>();
        recipePoint.RecipeNameId = m_Recipe.GetRecipeName();
        recipePoint.RecipeScore = m_RecipeScores;
        recipePoint.RecipeStars = m_RecipeStars;
        
        
        for (int i = 0; i < m_PartScores.Length; i++)
        {
            RecipePartPoints partpoints = new RecipePartPoints();
            partpoints.PartNameId = m_PartNameId[i];
            partpoints.PartScore = m_PartScores[i];
            partpoints.PartStars = m_PartStars[i];
            recipePoint.RecipePartPoints.Add(partpoints);
        }

        // The profile is saved right away, so the high score persists even if the player leaves
        // before the animation ends.
        PlayerOperations.SetNewHighscore(recipePoint);
        ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
        m_NewHighScore = true;
    }

    private void CalculatePartScore(RecipePart part, int PartNo)
    {
        //PartTiming
        if (part.m_PartStartTime.CompareTo(part.m_PartEndTime) >= 0)
        {
            // A part whose end time is not after its start time gets no score, zero stars and no
            // ScoreControl values.
            Debug.LogError("Error is Timing: Endtime before StartTime!");
            m_IsPartScore = true;
            return;
        }

        // Threshold markers passed to the ScoreControl along with the score.
        List<float> test = new List<float>();

        //Save Total Time from TimingSystem for each Part
        m_TotalTime = part.m_BalancingData.GetPartTimeInSec(PartNo);

        double partTime;
        float tmpScore;
        //PartTime
        TimeSpan diffTime = part.m_PartEndTime - part.m_PartStartTime;
        // Elapsed seconds for the part. A base score is added next: 2000 / 4 and 1500 / 3 both
        // give 500 by integer division.
        partTime = diffTime.TotalSeconds;

        //Make 1/3 or 1/4 of max Part Score Time
        if (m_PartScores.Length == 4)
            m_PartScores[PartNo] += (2000 / m_PartScores.Length);
        else
            m_PartScores[PartNo] += (1500/ m_PartScores.Length);

        
        tmpScore = 0.0f;
       
        //Check TimeScore if Wanted Time is bigger then PartTime add TimeBonus
        if (partTime > part.m_BalancingData.GetBufferTimeInSec(PartNo))
        {
            // Only time beyond the buffer costs points. Example: with m_TimeBonus 1000,
            // m_TotalTime 60, buffer 30 and 45 s taken, overtime is 15 and the time score is 1000
            // / 60 * 45 = 750, so the part scores 1250.
            partTime -= part.m_BalancingData.GetBufferTimeInSec(PartNo);
            //Calc Percentage of PerfectTime to PartTime Die Prozentzahl * die maximal erreichbaren TimeScores
            tmpScore = (((float)m_TimeBonus / (float)m_TotalTime) * (m_TotalTime - (float)partTime));

            //Handle Negative Time Values 
            if (tmpScore < 0)
            {
                // Overtime longer than the target time would give a negative score, so it is
                // clamped to 0.
                tmpScore = 0.0f;
                m_PartScores[PartNo] += tmpScore;
            }
            else
            {
                Debug.LogWarning("Score: " + tmpScore + " | TotalTime: " + m_TotalTime + " | partTime: " + partTime);
                m_PartScores[PartNo] += tmpScore;
            }
        }

        else
        {
            // Finishing within the buffer earns the full bonus, for example 500 + 1000 = 1500 for
            // a 4-part recipe.
            tmpScore = m_TimeBonus;
            m_PartScores[PartNo] += tmpScore;
        }

        if (m_PartScores.Length == 3)
        {
            // 3-part stars: up to 666 gives 1 star, up to 1333.33 gives 2, and anything above
            // gives 3. The maximum score is 500 + 1500 = 2000.
            if (m_PartScores[PartNo] <= 666)
            {
                m_PartStars[PartNo] = 1;
            }
            else if (m_PartScores[PartNo] <= 1333.333333f)
            {
                m_PartStars[PartNo] = 2;
            }

            else
            {
                m_PartStars[PartNo] = 3;
            }

            test.Add(0);
            test.Add(666);
            test.Add(1333.333333f);
            m_PartScoreController[PartNo].SetScores(LocaConverter.GetRecipePartName(m_PartNameId[PartNo]), m_PartScores[PartNo], test);
        }
        else if (m_PartScores.Length == 4)
        {
            // 4-part stars: up to 500 (no time points) gives 1 star, up to 1000 gives 2, and
            // anything above gives 3. The 1250 example gives 3 stars.
            if (m_PartScores[PartNo] <= 500)
            {
                m_PartStars[PartNo] = 1;
            }
            else if (m_PartScores[PartNo] <= 1000)
            {
                m_PartStars[PartNo] = 2;
            }

            else
            {
                m_PartStars[PartNo] = 3;
            }

            test.Add(0);
            test.Add(500);
            test.Add(1000);
          
            Debug.LogWarning(m_PartNameId[PartNo]);
            m_PartScoreController[PartNo].SetScores(LocaConverter.GetRecipePartName(m_PartNameId[PartNo]), m_PartScores[PartNo], test);
        }

        // Analytics are logged only for the part just played, with a 1-based part number and the
        // score rounded to a whole number.
        if (RecipeMgr.m_ActualRecipe.m_CurrentPartIndex == PartNo)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("RecipeName", m_Recipe.m_BalancingData.NameId);

            dictionary.Add("PartNumber", (PartNo + 1).ToString());
            dictionary.Add("PartStars", m_PartStars[PartNo].ToString());
            dictionary.Add("PartScore", m_PartScores[PartNo].ToString("0"));
            dictionary.Add("LogTime", DateTime.UtcNow.ToShortDateString() + DateTime.UtcNow.ToLongTimeString());
            AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCPartCompletedEvent", dictionary, false);
        }
    }

    private void CalculateRecipeScore()
    {
        List<float> test = new List<float>();
        // m_RecipeScores is added to, not reset, starting from its field value of 0.
        foreach (float score in m_PartScores)
            m_RecipeScores += score;

        // Stars from the total: up to 2000 gives 1, above 4500 gives 3, and anything between gives
        // 2. For example, four parts of 1250 total 5000, which gives 3 stars.
        if(m_RecipeScores <= m_4PartStarTable[0])
        {
            m_RecipeStars = 1;
        }
        else if (m_RecipeScores > m_4PartStarTable[1])
        {
            m_RecipeStars = 3;
        }
        
        else 
        {
            m_RecipeStars = 2;
        
        }

        test.Add(0);
        test.Add(m_4PartStarTable[0]);
        test.Add(m_4PartStarTable[1]);
        m_CompleteScoreController.SetScores(LocaHelper.Tr("label_result_total_score", "Total Score"), m_RecipeScores, test);

        // The recipe completion event is logged only when the current part is the last one.
        if (RecipeMgr.m_ActualRecipe.m_CurrentPartIndex == RecipeMgr.m_ActualRecipe.m_RecipeParts.Count - 1 )
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
             dictionary.Add("RecipeName", m_Recipe.m_BalancingData.NameId);
             dictionary.Add("RecipeStars", m_RecipeStars.ToString());
             dictionary.Add("RecipeScore", m_RecipeScores.ToString("0"));
             dictionary.Add("LogTime", DateTime.UtcNow.ToShortDateString() + DateTime.UtcNow.ToLongTimeString());
             AnalyticsPluginMgr.GetAnalyticsSystem().LogFlurryEventWithParameters("SCCRecipeCompletedEvent", dictionary, false);
        }
        
            
    }
    #endregion

    internal void DisableScores()
    {
        DisablePartScores();
        // Only active panels play Leave.
        if (m_CompleteScoreController.gameObject.active)
        {
            m_CompleteScoreController.AnimationRoot.GetComponent<Animation>().Play("Leave");
        }
    }

    internal void DisablePartScores()
    {
        foreach (var item in m_PartScoreController)
        {
            if (item.gameObject.active)
            {
                item.AnimationRoot.GetComponent<Animation>().Play("Leave");
            }
        }
    }

    /// <summary>
    /// This is static and runs on whichever object starts it. The recipe is cleared only after the
    /// state change.
    /// </summary>
    public static IEnumerator InvokeRecipeSelectionDelayed(float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneMgr.Instance.GoToState("RecipeSelection");
        RecipeMgr.m_ActualRecipe = null;
    }

    void PlaySpeechBubbleAudio()
    {
        // Plays through the talk control prepared in OnCalculatePartScoreDone.
        AudioMgr.Instance.PlayVoiceSoundOneShot(m_SpeechBubbleAudio, m_TalkControl);
    }

    void PlayStandardSpeechBubbleAudio()
    {
        AudioMgr.Instance.PlayStandardVoiceSoundOneShot(m_SpeechBubbleAudio, m_TalkControl);
    }
}
