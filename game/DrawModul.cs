/*
 * Drives a trace-the-line interaction in which the player drags a finger over a sequence of lines,
 * each made of ordered hit points, and the object and tool visuals change as each line is
 * finished. Input-service finger events feed screen positions into a LineHelper trail and into
 * CalculateProgress. CalculateProgress raycasts against the single point currently on the
 * "CurrentInteractionPoint" layer and advances m_CurrentPointIndex and m_CurrentDrawIndex. When a
 * line's last point is hit, RaiseOnDrawPartDone plays cut animations and sounds and starts
 * UpdatePosition coroutines; after the tool clip ends, these call ReplaceToNextSprite, which swaps
 * sprites, positions, materials or spread clips chosen by the interaction control's object name.
 * Sprite swaps are deferred through Invoke, and m_GotInvoked marks a pending swap so OnDisable,
 * OnDestroy and FinishInteraction can apply it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Input = UnityEngine.Input;
using Vector2 = UnityEngine.Vector2;

/// <summary>
/// cut modul an sich. steuert, wann das schneiden anfängt und wann animationen abgespielt werden sollen.
/// 
/// </summary>
public class DrawModul : IInteractionModul
{
    /// <summary>
    /// Trail drawn under the finger; Init sets it up with a feedback name picked from the end
    /// state, it is reset on each finger down and up, and it is cleaned up when the interaction
    /// completes.
    /// </summary>
    private LineHelper m_Line = new LineHelper();


    /// <summary>
    /// Instance of the FX_ effect, created once under the first FX slot when the first line is
    /// finished; Update shows it only while the tool animation plays, and it is destroyed before
    /// the done event is raised.
    /// </summary>
    private Transform m_EffectTransform;

    /// <summary>
    /// Cached tool transform; read it through ToolTransform, which fills it lazily.
    /// </summary>
    public UnityEngine.Transform m_ToolTransform;

    /// <summary>
    /// Effect prefab found in Init by "FX_" plus the end state; while it is null no effect is
    /// spawned.
    /// </summary>
    private Transform m_EffectPrefab;

    private bool m_Initialized;

    /// <summary>
    /// Object whose Animation is played when a line is finished; RefreshInteractionLines sets it to
    /// the slices prefab spawned under the current line, if there is one.
    /// </summary>
    public Transform m_CutAnimation;

    /// <summary>
    /// Holds the lines, their points, the tool clip names and the current point to hit; Init stops
    /// early when it is missing.
    /// </summary>
    public DrawInteractionControl m_InteractionControl;

    /// <summary>
    /// Index into LinesToDraw of the line being traced; it grows by one per finished line and
    /// equals LinesToDraw.Length once all lines are done.
    /// </summary>
    private int m_CurrentDrawIndex;

    /// <summary>
    /// Index into the current line's PointsToHit of the next point to hit; it is reset to zero on
    /// finger down, so a line interrupted by lifting the finger restarts from its first point.
    /// </summary>
    private int m_CurrentPointIndex;

    /// <summary>
    /// Set once the last point of the last line is hit; after that CalculateProgress ignores input
    /// and finger up finishes the interaction.
    /// </summary>
    private bool m_Completed;

    private bool m_FingerDown;

    /// <summary>
    /// Seconds the finger has been down, accumulated in Update and reset on finger down and up.
    /// </summary>
    private float m_TimeHeldDown;

    /// <summary>
    /// Sprite names queued by ReplaceToNextSprite; entry i belongs to step i of the adjustments
    /// being applied.
    /// </summary>
    private List<string> SpriteToChange = new List<string>();

    /// <summary>
    /// Target local positions kept parallel to SpriteToChange, using the same step index.
    /// </summary>
    private List<Vector3> PositionToChange = new List<Vector3>();

    /// <summary>
    /// False while a sprite change queued with Invoke has not yet run;
    /// InvokeChangeSpriteByCutFinish sets it back to true, and disable, destroy and finish apply a
    /// pending change early.
    /// </summary>
    private bool m_GotInvoked = true;

    /// <summary>
    /// Count of finished lines at the time the pending change was queued;
    /// InvokeChangeSpriteByCutFinish reads the adjustments at m_Index - 1.
    /// </summary>
    private int m_Index;

    /// <summary>
    /// Object picked for the deferred DestroyGo call.
    /// </summary>
    private GameObject m_GoToDestroy;

    /// <summary>
    /// returns the transform of the Tool used for cutting
    /// </summary>
    public Transform ToolTransform
    {
        get
        {
            ItemAssetController ac;

            // The lookup runs only while the cache is empty; once TryGetActiveTool succeeds, every
            // later read returns the same transform, and a failed lookup is retried on the next
            // read.
            if (m_ToolTransform == null && TryGetActiveTool(out ac))
            {
                m_ToolTransform = ac.transform;
            }

            return m_ToolTransform;
        }   
    }

    /// <summary>
    /// Event, which raises when a single line part (container) is done.
    /// </summary>
    public event DrawModuleEventHandler OnDrawPartDone;

    private void Awake()
    {
        // Removing before adding keeps one subscription per event: removing a delegate that is not
        // subscribed does nothing, while adding twice would call each handler twice. OnEnable does
        // the same, so Awake followed by OnEnable still leaves a single subscription.
        RemoveHandler();
        AddHandler();
    }


    /// <summary>
    /// Inits the specified balancing data.
    /// </summary>
    /// <param name="balancing">The balancing data.</param>
    public override void Init(InteractionModulBalancingData balancing)
    {
        base.Init(balancing);

        // Without the interaction control nothing can be traced, so Init stops here and
        // m_Initialized stays false, which also keeps Update idle.
        if (m_InteractionControl == null)
        {
            Debug.LogError("DrawModul: FAIL! not found DrawInteractionControl on gameobject " + gameObject.name);
            return;
        }

        m_CurrentPointIndex = 0;
        // Starts at point 0 of the line at m_CurrentDrawIndex; only a point on the
        // "CurrentInteractionPoint" layer can be hit by the raycast in CalculateProgress.
        m_InteractionControl.currentPointToCheck = m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit[m_CurrentPointIndex];

        if (m_InteractionControl.currentPointToCheck != null)
        {
            m_InteractionControl.currentPointToCheck.gameObject.layer = LayerMask.NameToLayer("CurrentInteractionPoint");
        }
        Debug.LogError(balancing.EndObject.State);
        // Picks the trail feedback name from the end state. Several states share one name; for
        // example "Diced" and "HalfSliced" both use "DrawFeedbackCut", and any state not listed
        // also falls back to "DrawFeedbackCut".
        switch (balancing.EndObject.State)
        {
            case "Scoop1":
            case "Scoop2":
            case "Scoop3":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackScoop");
                break;

            case "Sliced":
            case "Diced":
            case "FriedSliced":
            case "HalfSliced":
            case "HalfDiced":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackCut");
                break;

            case "Peeled":
            case "HalfPeeled":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackPeel");
                break;

            case "Stired":
            case "Stir":
            case "Mix":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackStir");
                break;
            case "Spread":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackSpread");
                break;
            case "Knead":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackKnead");
                break;
            case "Roll":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackRoll");
                break;
            case "Dispers":
            case "CreamSide":
            case "CreamTop":
            case "CreamHeart":
            case "Sieve":
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackDispers");
                break;
            default:
                m_Line.Init(m_InteractionControl.LineParticlePrefab, transform, "DrawFeedbackCut");
                break;
        }

        GameObject go = null;

        // The effect is looked up by state name; for example state "Sliced" looks for "FX_Sliced".
        // When the lookup fails, m_EffectPrefab keeps its previous value.
        if (GameObjectMgr.Instance.TryGetCookingEffect("FX_" + this.BalancingData.EndObject.State, out go))
        {
            m_EffectPrefab = go.transform;
        }

        // Shows only the current line and hides all others.
        RefreshInteractionLines();
        // When the player's guide marker setting equals the name of the Off value, every object
        // named "Hand" under the interaction control, including the control's own object, is
        // switched off.
        if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
        {
            foreach (Transform t in m_InteractionControl.GetComponentsInChildren<Transform>())
            {
                if (t.gameObject.name.Equals("Hand"))
                {
                    t.gameObject.SetActiveRecursively(false);
                }
            }
        }

        // Lets Update start its per-frame work.
        m_Initialized = true;
    }

    /// <summary>
    /// Runs when the last point of a line is hit, before m_CurrentDrawIndex is advanced, so
    /// m_CurrentDrawIndex still names the finished line. It plays the cut animation and sound,
    /// starts one UpdatePosition coroutine per tool clip that exists for this line, spawns the
    /// effect once, and raises OnDrawPartDone with the finished line's transform.
    /// </summary>
    public void RaiseOnDrawPartDone(object sender, EventArgs args)
    {
        // All animation, sound and effect work needs a tool; without one, only the event and the
        // Hand hiding run.
        if (ToolTransform != null)
        {
            string animationDirectionPostfix = string.Empty;

            Debug.Log("Animation: " + m_InteractionControl.InteractionDirection);
            // A line's direction postfix is appended to clip names with an underscore; for example
            // tool clip "Cut" with postfix "Left" gives "Cut_Left". With no postfix the plain clip
            // name is used.
            if (!string.IsNullOrEmpty(m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].AnimationDirectionPostFix))
            {
                animationDirectionPostfix = "_" + m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].AnimationDirectionPostFix;
            }

            // Uses the slices object's animation and a sound chosen by atlas id when that
            // animation exists; otherwise the balancing end audio is played.
            if(m_CutAnimation != null && m_CutAnimation.GetComponent<Animation>() != null)
            {
                Debug.Log("Starte Strichanimation " + m_InteractionControl.ToolAnimationName + animationDirectionPostfix);
                m_CutAnimation.GetComponent<Animation>().Play();
                PlayCutSound(m_AssetController);
            }
            else
            {
                PlayBalancingAudio();
            }

            if (ToolTransform.GetComponent<Animation>() != null)
            {

                // The main tool clip and each clip in ToolAnimationNames get their own coroutine
                // when the tool has that clip, so ReplaceToNextSprite runs once per matching clip.
                if (ToolTransform.GetComponent<Animation>().GetClip(m_InteractionControl.ToolAnimationName + animationDirectionPostfix) != null)
                {
                    StartCoroutine(UpdatePosition(m_CurrentDrawIndex, m_InteractionControl.ToolAnimationName + animationDirectionPostfix));
                }

                foreach (string anim in m_InteractionControl.ToolAnimationNames)
                {
                    if (ToolTransform.GetComponent<Animation>().GetClip(anim + animationDirectionPostfix) != null)
                    {
                        StartCoroutine(UpdatePosition(m_CurrentDrawIndex, anim + animationDirectionPostfix));
                    }
                }

                // Created only once, because m_EffectTransform stays set for later lines; it is
                // parented to the first FX slot with zero local position and unit scale so it sits
                // on that slot.
                if (m_EffectTransform == null && m_EffectPrefab != null)
                {
                    WorktopSlotController currentFxSlot = null;

                    if (m_AssetController.FXSlots.Count > 0)
                    {
                        currentFxSlot = m_AssetController.FXSlots[0];
                    }

                    if (currentFxSlot != null)
                    {
                        m_EffectTransform = (Transform)UnityEngine.Object.Instantiate(m_EffectPrefab);

                        m_EffectTransform.transform.parent = currentFxSlot.transform;
                        m_EffectTransform.transform.localPosition = Vector3.zero;
                        m_EffectTransform.transform.localScale = Vector3.one;
                    }
                }
            }
        }


        // Raised for every finished line, including when no tool was found.
        if (OnDrawPartDone != null)
        {
            OnDrawPartDone(sender, new DrawModuleInfo(m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].LineTransform));
        }
        // Repeated here so Hand markers under the interaction control stay off after each line.
        if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
        {
            foreach (Transform t in m_InteractionControl.GetComponentsInChildren<Transform>())
            {
                if (t.gameObject.name.Equals("Hand"))
                {
                    t.gameObject.SetActiveRecursively(false);
                }
            }
        }
    }

    /// <summary>
    /// Waits until any running tool animation ends, snaps the tool onto the finished line along the
    /// base direction, plays the clip, and after the clip's length hands the count of finished
    /// lines to ReplaceToNextSprite. currentIndex is captured when the coroutine starts, so it
    /// stays correct even though m_CurrentDrawIndex is advanced right afterwards.
    /// </summary>
    private IEnumerator UpdatePosition(int currentIndex, string clipName)
    {
        // Polled once per frame at end of frame, so a clip started by an earlier line finishes
        // before this one moves the tool.
        while (ToolTransform.GetComponent<Animation>().isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        // Horizontal lines set only the tool's y to the line's y, and vertical lines set only its
        // x; other directions leave the position unchanged. Uses the cached field, which the
        // ToolTransform reads above have already filled.
        switch (m_InteractionControl.InteractionDirection)
        {
            case DrawInteractionBaseDirection.Horizontal:
                m_ToolTransform.position = new Vector3(m_ToolTransform.position.x, m_InteractionControl.LinesToDraw[currentIndex].LineTransform.position.y, m_ToolTransform.position.z);
                break;
            case DrawInteractionBaseDirection.Vertical:
                m_ToolTransform.position = new Vector3(m_InteractionControl.LinesToDraw[currentIndex].LineTransform.position.x, m_ToolTransform.position.y, m_ToolTransform.position.z);
                break;
            default:
                break;
        }
        // The clip plays only once the tool is in place; waiting for its length keeps the sprite
        // change in step with the end of the clip.
        ToolTransform.GetComponent<Animation>().Play(clipName);
        yield return new WaitForSeconds(ToolTransform.GetComponent<Animation>()[clipName].length);
        ReplaceToNextSprite(currentIndex + 1);
    }

    /// <summary>
    /// Refreshes the interaction lines.
    /// </summary>
    private void RefreshInteractionLines()
    {
        Debug.LogWarning("RefreshInteractionLine");
        // Activates only the line at m_CurrentDrawIndex and deactivates all others. This runs in
        // Init and, through Invoke, 0.8 seconds after a line is finished, so the finished line
        // stays visible for that time.
        for (int i = 0; i < m_InteractionControl.LinesToDraw.Length; i++)
        {
            if(i == m_CurrentDrawIndex)
            {
                m_InteractionControl.LinesToDraw[i].LineTransform.gameObject.SetActiveRecursively(true);
                Debug.LogError("Neue Linie");
                TestWorktopController.HelpText = "neue Linie: " + m_CurrentDrawIndex;
                if (GetComponentInChildren<ItemAssetController>().AssetSprites.Count > 0)
                {
                    // The asset name is the first sprite name up to its first underscore,
                    // lowercased, and relies on that name containing an underscore; for example
                    // "Carrot_Raw" gives "carrot".
                    int idx = GetComponentInChildren<ItemAssetController>().AssetSprites[0].spriteName.IndexOf("_");
                    string assetnameWithoutState = GetComponentInChildren<ItemAssetController>().AssetSprites[0].spriteName.Substring(0, idx).ToLower();

                    String endState = GetComponentInChildren<ItemAssetController>().InteractionModuleBalancingData.EndObject.State;
                    Debug.LogError("EndState: " + endState);
                    // Only cutting-style end states get a slices prefab for the new line.
                    if (endState.Equals("HalfSliced") || endState.Equals("Sliced") || endState.Equals("Diced") || endState.Equals("HalfDiced") || endState.Equals("Half") || endState.Equals("Sticked")
                        || endState.Equals("Dices") || endState.Equals("FriedSliced") || endState.Equals("FriedDiced"))
                    {
                        GameObject slices = GameObjectMgr.Instance.InstanciateSlicesPrefab("slice_" + assetnameWithoutState + "_" + endState.ToLower() + "_" + m_CurrentDrawIndex, "slice_" + assetnameWithoutState + "_" + endState.ToLower() + "_" + m_CurrentDrawIndex, m_InteractionControl.LinesToDraw[i].LineTransform);
                        if (slices != null)
                        {
                            // Replaces m_CutAnimation, so the animation played when this line is
                            // finished belongs to this line's slices; if no prefab is returned,
                            // the previous line's object is kept.
                            m_CutAnimation = slices.transform;
                            slices.transform.parent = m_InteractionControl.LinesToDraw[i].LineTransform;
                            slices.transform.localPosition = new Vector3(0, 0, 0);
                        }
                    }
                }
            }
            else
            {
                m_InteractionControl.LinesToDraw[i].LineTransform.gameObject.SetActiveRecursively(false);
            }
        }
        // Runs after the lines are switched, because activating a line recursively also activates
        // any Hand object below it.
        if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
        {
            foreach (Transform t in m_InteractionControl.GetComponentsInChildren<Transform>())
            {
                if (t.gameObject.name.Equals("Hand"))
                {
                    t.gameObject.SetActiveRecursively(false);
                }
            }
        }
    }

    #region MonoBehaviour functions

    /// <summary>
    /// Called when [enable].
    /// </summary>
    private void OnEnable()
    {
        RemoveHandler();

        AddHandler();
    }

    /// <summary>
    /// Called when [disable].
    /// </summary>
    private void OnDisable()
    {
        // Applies a sprite change still pending from ReplaceToNextSprite before the handlers are
        // removed.
        if (!m_GotInvoked)
        {
            InvokeChangeSpriteByCutFinish();
        }
        RemoveHandler();
    }

    /// <summary>
    /// Called when [destroy].
    /// </summary>
    private void OnDestroy()
    {
        // Turns off the content rotation that Update may have started, so filled items are not
        // left rotating.
        foreach (ItemAssetController slot in m_AssetController.GetComponentsInChildren<ItemAssetController>())
        {
            if(slot.KitchenObjectData.Consitency == KitchenObjectConsitency.Fill)
            {
                slot.RotateContent(false);
            }
        }

        // Same pending-change rule as in OnDisable.
        if (!m_GotInvoked)
        {
            InvokeChangeSpriteByCutFinish();
        }
        RemoveHandler();
    }

    #endregion


    /// <summary>
    /// Adds the handler.
    /// </summary>
    private void AddHandler()
    {
        // All five finger events feed the same trail and progress logic and stay subscribed while
        // the object is enabled.
        DIContainer.GetInputService().OnFingerDown += DrawModul_OnFingerDown;
        DIContainer.GetInputService().OnFingerUp += DrawModul_OnFingerUp;
        DIContainer.GetInputService().OnFingerMoveBegin += DrawModul_OnFingerMoveBegin;
        DIContainer.GetInputService().OnFingerMoveEnd += DrawModul_OnFingerMoveEnd;
        DIContainer.GetInputService().OnFingerMove += DrawModul_OnFingerMove;
    }

    /// <summary>
    /// Removes the handler.
    /// </summary>
    private void RemoveHandler()
    {
        DIContainer.GetInputService().OnFingerDown -= DrawModul_OnFingerDown;
        DIContainer.GetInputService().OnFingerUp -= DrawModul_OnFingerUp;
        DIContainer.GetInputService().OnFingerMoveBegin -= DrawModul_OnFingerMoveBegin;
        DIContainer.GetInputService().OnFingerMoveEnd -= DrawModul_OnFingerMoveEnd;
        DIContainer.GetInputService().OnFingerMove -= DrawModul_OnFingerMove;
    }

    /// <summary>
    /// Draws the modul_ on finger move.
    /// </summary>
    /// <param name="xPos">The x pos.</param>
    /// <param name="yPos">The y pos.</param>
    private void DrawModul_OnFingerMove(float xPos, float yPos)
    {
        // Unlike the begin and end handlers, this one ignores moves while the cooking menu or a
        // scene menu is open.
        if (!CoreStateMgr.Instance.Cooking.m_MenuActive && !SceneMgr.Instance.isInMenu)
        {
            var v = new Vector2(xPos, yPos);

            // The point is added to the trail as both a world and a screen position, then tested
            // against the current hit point.
            m_Line.AddPoint(GetWorldPos(v), v);
            CalculateProgress(ref v);
        }
    }

    public GameObject GetToolGameobject()
    {
        if (ToolTransform == null) return null;
        return ToolTransform.gameObject;
    }

    /// <summary>
    /// Raycasts from the main camera through the finger position and counts a hit only on the
    /// current point's collider. Each hit moves that point back to "Default" and promotes the next
    /// point; hitting the last point finishes the line and then either sets up the next line or
    /// completes the interaction. Example: a line with three points is finished on the third hit,
    /// when m_CurrentPointIndex becomes 3 and is no longer below the length 3.
    /// </summary>
    private void CalculateProgress(ref Vector2 screenPos)
    {
        // Once the interaction is completed, further input does not change progress.
        if (m_Completed)
            return;

        RaycastHit hit;
        // The ray reaches up to 1000 units, and the layer mask limits it to the current-point
        // layer; the collider comparison rejects any other object on that layer.
        if (Physics.Raycast(CameraMgr.Instance.GetCameraByTag("MainCamera").ScreenPointToRay((Vector3)screenPos), out hit, 1000, 1 << LayerMask.NameToLayer("CurrentInteractionPoint")) && hit.collider == m_InteractionControl.currentPointToCheck.transform.GetComponent<Collider>())
        {
            Debug.Log("DrawModul: HitPoint with index: " + m_CurrentPointIndex + " Current PointsLength: " + m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit.Length);
            m_CurrentPointIndex++;
            // Taking the hit point off the raycast layer keeps it from counting again.
            m_InteractionControl.currentPointToCheck.gameObject.layer = LayerMask.NameToLayer("Default");

            if (m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit.Length > m_CurrentPointIndex)
            {
                m_InteractionControl.currentPointToCheck = m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit[m_CurrentPointIndex];

                if (m_InteractionControl.currentPointToCheck != null)
                {
                    m_InteractionControl.currentPointToCheck.gameObject.layer = LayerMask.NameToLayer("CurrentInteractionPoint");
                }
            }
            else
            {

                // Raised before the index is advanced, so handlers and the started coroutines see
                // the finished line.
                RaiseOnDrawPartDone(this, null);
                m_CurrentDrawIndex++;

                Debug.Log("DrawModul: LineDone");

                // If more lines remain, tracing restarts at point 0 of the next line, and that
                // line is shown after 0.8 seconds.
                if (m_InteractionControl.LinesToDraw.Length > m_CurrentDrawIndex)
                {
                    m_CurrentPointIndex = 0;
                    m_InteractionControl.currentPointToCheck = m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit[m_CurrentPointIndex];
                    Invoke("RefreshInteractionLines", 0.8f);

                    if (m_InteractionControl.currentPointToCheck != null)
                    {
                        m_InteractionControl.currentPointToCheck.gameObject.layer = LayerMask.NameToLayer("CurrentInteractionPoint");
                    }
                }
                else
                {
                    // After the last line, progress stops, the base done flag is set, the final
                    // refresh runs at 0.8 seconds and Finish runs after one second.
                    m_Completed = true;
                    m_IsDone = true;
                    Invoke("RefreshInteractionLines", 0.8f);
                    Invoke("Finish", 1f);
                }
            }
        }
    }

    /// <summary>
    /// Receives the count of finished lines and picks the visual change by substrings of the
    /// interaction control's object name; the first matching branch, in written order, wins. While
    /// lines remain (count below LinesToDraw.Length) it changes sprites, positions or materials, or
    /// plays a numbered spread clip; after the last line, the independent checks at the end may
    /// each play a final animation. Example with three lines: counts 1 and 2 take the first part,
    /// and count 3 takes the last part.
    /// </summary>
    private void ReplaceToNextSprite(int currentIndex)
    {
        if (m_InteractionControl.LinesToDraw.Length > currentIndex)
        {
            // The queues are rebuilt for every finished line, so they hold only the current step's
            // names and positions.
            SpriteToChange.Clear();
            PositionToChange.Clear();
            if (m_InteractionControl.gameObject.name.Contains("pattern_tiny2"))
            {
                // Builds the whole-object sprite name from the asset prefix and the last
                // underscore part of the object name; for example sprite "Carrot_Raw" with object
                // "pattern_tiny2_diced" gives "Carrot_Diced". An unlisted suffix leaves just the
                // prefix.
                int idx = GetComponentInChildren<ItemAssetController>().AssetSprites[0].spriteName.IndexOf("_");
                string nameToChange = GetComponentInChildren<ItemAssetController>().AssetSprites[0].spriteName.Substring(0, idx);
                int indexLastOcc = m_InteractionControl.gameObject.name.LastIndexOf("_");

                Debug.Log(m_InteractionControl.gameObject.name.Substring(indexLastOcc));
                switch (m_InteractionControl.gameObject.name.Substring(indexLastOcc))
                {
                    case "_sliced":
                        nameToChange += "_Sliced";
                        break;
                    case "_diced":
                        nameToChange += "_Diced";
                        break;
                    case "_dices":
                        nameToChange += "_Dices";
                        break;
                    default:
                        break;
                }
                Debug.LogWarning("SpriteName: " + nameToChange);
                SpriteToChange.Add(nameToChange);

                var parentController = GetComponentInChildren<ItemAssetController>();

                // This path leaves m_GotInvoked untouched, so disable, destroy and finish do not
                // apply it early.
                Invoke("InvokeOnlyChangeSpriteByCutFinish", 0f);
            } else if (m_InteractionControl.gameObject.name.Contains("pattern_tiramisu"))
            {
                // Same name building as the branch above, for this pattern.
                int idx = GetComponentInChildren<ItemAssetController>().AssetSprites[0].spriteName.IndexOf("_");
                string nameToChange = GetComponentInChildren<ItemAssetController>().AssetSprites[0].spriteName.Substring(0, idx);
                int indexLastOcc = m_InteractionControl.gameObject.name.LastIndexOf("_");

                switch (m_InteractionControl.gameObject.name.Substring(indexLastOcc))
                {
                    case "_sliced":
                        nameToChange += "_Sliced";
                        break;
                    case "_diced":
                        nameToChange += "_Diced";
                        break;
                    case "_dices":
                        nameToChange += "_Dices";
                        break;
                    default:
                        break;
                }
                Debug.LogWarning("SpriteName: " + nameToChange);
                SpriteToChange.Add(nameToChange);

                Invoke("InvokeOnlyChangeSpriteByCutFinish", 0f);
            } else if (m_InteractionControl.gameObject.name.Contains("pattern_redvelvetcake") || m_InteractionControl.gameObject.name.Contains("stir") || m_InteractionControl.gameObject.name.Contains("mix") || m_InteractionControl.gameObject.name.Contains("knead"))
            {
            } else if (m_InteractionControl.gameObject.name.Contains("pattern_casseroleporcelain"))
            {
                // Intermediate spread step: plays the clip "Spread_" plus the count, for example
                // "Spread_2" after the second line.
                Debug.Log("Ein Teil des Spread Fertig! " + currentIndex);
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread_" + currentIndex);
            } else if (m_InteractionControl.gameObject.name.Contains("casserole_smooth"))
            {
                Debug.Log("Ein Teil des Spread Fertig! " + currentIndex);
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                Material mat;
                // Swaps the material of the renderer belonging to the finished line,
                // MeshRenderers[count - 1], for the material looked up by name.
                UIAtlasMgr.Instance.TryGetMaterial("Brownies_Dough3",out mat);
                GetComponentInChildren<ItemAssetController>().MeshRenderers[currentIndex-1].material = mat;
            }
            else if (m_InteractionControl.gameObject.name.Contains("large_spread") || m_InteractionControl.gameObject.name.Contains("pizza_spread"))
            {
                Debug.Log("Ein Teil des Spread Fertig! " + currentIndex);
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread_" + currentIndex);
            } else if (m_InteractionControl.gameObject.name.Contains("lasagnasauce_spread"))
            {
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread_" + currentIndex);
            }else if (m_InteractionControl.gameObject.name.Contains("lasagna_rollin"))
            {
                // Looks for the sauce slot among the slots of the SlotContainer two levels up and
                // removes its first child through the deferred DestroyGo.
                foreach (WorktopSlotController wsc in transform.parent.parent.GetComponent<SlotContainer>().Slots)
                {
                    if(wsc.name.Equals("Dish_09_Sauce"))
                    {
                        m_GoToDestroy = wsc.transform.GetChild(0).gameObject;
                        Invoke("DestroyGo", 0f);
                        break;
                    }
                }
                ItemAssetController ic = GetComponentInChildren<ItemAssetController>();
                // Each adjustment step of the finished line gets the same half-rolled sprite and
                // its own target position; without adjustments nothing is queued and m_GotInvoked
                // stays unchanged.
                if (ic.SliceInteractionAdjustments.Count > 0)
                {
                    foreach (SliceAdjustment sliceAdjustment in ic.SliceInteractionAdjustments[currentIndex-1].AdjustmentsPerStep)
                    {
                        SpriteToChange.Add("LasagnaRoll_HalfRolled");
                        PositionToChange.Add(sliceAdjustment.TargetPosition);
                    }
                }
                else
                {
                    return;
                }
                // Marks the change as pending before deferring it, so disable, destroy or finish
                // can still apply it.
                m_GotInvoked = false;
                m_Index = currentIndex;
                Invoke("InvokeChangeSpriteByCutFinish",0);
            }else if (m_InteractionControl.gameObject.name.Contains("butteroverlay_casserole") || m_InteractionControl.gameObject.name.Contains("butteroverlay_tartpan"))
            {
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread_" + currentIndex);
            }
            else
            {
                Debug.Log("Schnitt " + currentIndex + " bei sliced fertig. Sprite tauschen!");
                // Fallback for all other object names: for each adjustment step, the middle part
                // of the step's current sprite name is replaced by the end state.
                ItemAssetController ic = GetComponentInChildren<ItemAssetController>();
                if (ic.SliceInteractionAdjustments.Count > 0)
                {
                    foreach (SliceAdjustment sliceAdjustment in ic.SliceInteractionAdjustments[currentIndex-1].AdjustmentsPerStep)
                    {
                        Debug.Log("Transformname: " + sliceAdjustment.TransformToAdjust.GetComponent<UISprite>().spriteName);
                        string name = sliceAdjustment.TransformToAdjust.GetComponent<UISprite>().spriteName;
                        int idxPos = -1;
                        int idxPos2 = -1;
                        char[] search = name.ToCharArray();
                        // Finds the first two underscores; the loop stops at the second one.
                        for (int i = 0; i < search.Length; i++)
                        {
                            if (search[i].Equals('_'))
                            {
                                if (idxPos == -1)
                                {
                                    Debug.LogWarning("IDX1 found");
                                    idxPos = i;
                                }
                                else
                                {
                                    Debug.LogWarning("Idx2 found");
                                    idxPos2 = i;
                                    break;
                                }
                            }
                        }
                        if (idxPos != -1 && idxPos2 != -1)
                        {
                            // Example: "Carrot_Raw_01" with state "Sliced" has underscores at 6
                            // and 10, so Remove(7, 3) gives "Carrot__01" and Insert(7, ...) gives
                            // "Carrot_Sliced_01". With fewer than two underscores, the name is
                            // queued unchanged.
                            name = name.Remove(idxPos+1, idxPos2-idxPos-1);
                            name = name.Insert(idxPos+1, m_BalancingData.EndObject.State);
                            Debug.Log(name);
                        }
                        else
                        {
                            Debug.LogError("String falsch im DrawModul");
                        }
                        SpriteToChange.Add(name);
                        Debug.Log(sliceAdjustment.TargetPosition);
                        // A position is queued for every step; InvokeChangeSpriteByCutFinish
                        // applies it only when the step has ChangeTransform set.
                        PositionToChange.Add(sliceAdjustment.TargetPosition);
                    }
                }
                else
                {
                    Debug.LogError("No Adjustments Set");
                    // Without adjustments nothing is queued and no change is marked pending.
                    return;
                }
                m_GotInvoked = false;
                m_Index = currentIndex;
                Invoke("InvokeChangeSpriteByCutFinish", 0f);
            }
        } else
        {
            // Final line reached: the checks below are independent, so an object name matching
            // several of them triggers each one.
            if (m_InteractionControl.gameObject.name.Contains("large_spread") || m_InteractionControl.gameObject.name.Contains("pizza_spread")) {
                Debug.Log("Ein Teil des Spread Fertig! " + currentIndex);
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread_" + currentIndex);
                m_GotInvoked = true;
            }
            if (m_InteractionControl.gameObject.name.Contains("redvelvetcake_spread"))
            {
                Debug.Log("Spreading RVC fertig!");
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread");
                m_GotInvoked = true;
            }
            if (m_InteractionControl.gameObject.name.Contains("redvelvetcake_coverleft") || m_InteractionControl.gameObject.name.Contains("redvelvetcake_coverright"))
            {
                Debug.Log("CreamSide RVC fertig!");
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                // Cover steps play the start animation named by the balancing end object rather
                // than a numbered clip.
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play(m_BalancingData.EndObject.StartAnimationName);
                m_GotInvoked = true;
            }
            if (m_InteractionControl.gameObject.name.Contains("pattern_casseroleporcelain_sieve"))
            {
                Debug.Log("Animation starten für Sieve");
                // Every tool slot that holds an item plays the tool animation and the item's
                // particle system.
                foreach (WorktopSlotController wsc in m_ContainingSlotContainer.Slots)
                {
                    if (wsc.m_IsToolSlot && wsc.transform.childCount >= 1)
                    {
                        wsc.GetComponentInChildren<ItemAssetController>().GetComponent<Animation>().Play(m_InteractionControl.ToolAnimationName);
                        wsc.GetComponentInChildren<ItemAssetController>().GetComponentInChildren<ParticleSystem>().Play();
                    }
                }
            }
            if (m_InteractionControl.gameObject.name.Contains("pattern_casseroleporcelain_spread"))
            {
                Debug.Log("Letzter Teil des Spread Fertig! " + currentIndex);
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                // Plays the numbered clip for the last part, for example "Spread_3" after three
                // lines.
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread_" + currentIndex);
            }
            if (m_InteractionControl.gameObject.name.Contains("lasagnasauce_spread"))
            {
                Debug.Log("Letzter Teil des Spread Fertig! " + currentIndex);
                AudioMgr.Instance.PlayWorkingSoundOneShot("spread out");
                GetComponentInChildren<ItemAssetController>().gameObject.GetComponent<Animation>().Play("Spread_" + currentIndex);
            }

        }

    }

    /// <summary>
    /// Plays the balancing data's end sound when a name is set; used when no slices animation is
    /// available.
    /// </summary>
    private void PlayBalancingAudio()
    {
        if (m_BalancingData.EndAudioName != null)
        {
            AudioMgr.Instance.PlayWorkingSoundOneShot(m_BalancingData.EndAudioName);
        }
    }

    /// <summary>
    /// Chooses a cut sound by the item's atlas id; ids not listed play no sound.
    /// </summary>
    private static void PlayCutSound(ItemAssetController ac)
    {
        if (ac.KitchenObjectData.AtlasId.Equals("Meat01"))
        {
            AudioMgr.Instance.PlayWorkingSoundOneShot("cut meat");
        }
        else if (ac.KitchenObjectData.AtlasId.Equals("Onion") || ac.KitchenObjectData.AtlasId.Equals("Lettuce") || ac.KitchenObjectData.AtlasId.Equals("Garlic") || ac.KitchenObjectData.AtlasId.Equals("Fruit01") || ac.KitchenObjectData.AtlasId.Equals("Fruit02") || ac.KitchenObjectData.AtlasId.Equals("Fruit03") || ac.KitchenObjectData.AtlasId.Equals("Fruit04") || ac.KitchenObjectData.AtlasId.Equals("ChristmasTurkey"))
        {
            AudioMgr.Instance.PlayWorkingSoundOneShot("cut vegetables");
        }
    }

    private void DestroyGo()
    {
        // Clearing the field after destroying makes a second call do nothing.
        if(m_GoToDestroy != null)
        {
            Destroy(m_GoToDestroy);
            m_GoToDestroy = null;
        }
    }

    /// <summary>
    /// Invoked one second after the last line is finished: clears the trail, finishes the
    /// interaction, then resets the trail.
    /// </summary>
    private void Finish()
    {
        m_Line.CleanUp();
        FinishInteraction();
        m_Line.Reset();
    }

    /// <summary>
    /// Applies the queued changes to the adjustment steps of line m_Index - 1, walking the steps in
    /// the order they were queued, so step i uses SpriteToChange[i] and PositionToChange[i]. Each
    /// step can opt out of the sprite or the position change, and pixel-perfect sizing follows a
    /// sprite change unless the item ignores it.
    /// </summary>
    private void InvokeChangeSpriteByCutFinish()
    {
        ItemAssetController ic = GetComponentInChildren<ItemAssetController>();
        int index = 0;
        foreach (var sliceAdjustment in ic.SliceInteractionAdjustments[m_Index-1].AdjustmentsPerStep)
        {
            if (sliceAdjustment.ReplaceSprite)
            {
                Debug.Log("Spritename: " + SpriteToChange[index]);
                sliceAdjustment.TransformToAdjust.GetComponent<UISprite>().spriteName = SpriteToChange[index];
                if (!ic.IgnorePixelPerfect)
                {
                    sliceAdjustment.TransformToAdjust.GetComponent<UISprite>().MakePixelPerfect();
                }
            }
            if (sliceAdjustment.ChangeTransform)
            {
                sliceAdjustment.TransformToAdjust.localPosition = PositionToChange[index];
            }
            // The index advances for every step, including skipped ones, keeping it aligned with
            // the queue order.
            index++;
        }
        // Clears the pending mark so disable, destroy and finish do not apply the change again.
        m_GotInvoked = true;
    }

    private void InvokeOnlyChangeSpriteByCutFinish()
    {
        // Renames only the first asset sprite, using the single queued name.
        GetComponentInChildren<ItemAssetController>().AssetSprites[0].spriteName = SpriteToChange[0];
    }

    /// <summary>
    /// Handles OnFingerMoveEnd event.
    /// </summary>
    /// <param name="xPos">The x position.</param>
    /// <param name="yPos">The y position.</param>
    private void DrawModul_OnFingerMoveEnd(float xPos, float yPos)
    {
        // Same as a move but without the menu check, so the final position of a drag is always
        // tested.
        var v = new Vector2(xPos, yPos);
        m_Line.AddPoint(GetWorldPos(v), v);
        CalculateProgress(ref v);
    }

    /// <summary>
    /// Handles OnFingerMoveBegin event.
    /// </summary>
    /// <param name="xPos">The x position.</param>
    /// <param name="yPos">The y position.</param>
    private void DrawModul_OnFingerMoveBegin(float xPos, float yPos)
    {
        // The start of a drag is recorded and tested like any move.
        var v = new Vector2(xPos, yPos);

        m_Line.AddPoint(GetWorldPos(v), v);
        CalculateProgress(ref v);
    }

    /// <summary>
    /// Handles OnFingerDown event.
    /// </summary>
    /// <param name="xPos">The x position.</param>
    /// <param name="yPos">The y position.</param>
    private void DrawModul_OnFingerDown(float xPos, float yPos)
    {
        // Every touch starts a fresh trail and restarts the current line from point 0.
        m_Line.Reset();
        m_CurrentPointIndex = 0;

        m_FingerDown = true;
        m_TimeHeldDown = 0;

        // Runs only while a line remains; after the last line, a touch changes nothing but the
        // trail and the timer.
        if (m_CurrentDrawIndex < m_InteractionControl.LinesToDraw.Length && m_CurrentPointIndex < m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit.Length)
        {
            // Moves every point of the line back to "InteractionPatterns", undoing the "Default"
            // layer set on points hit during an earlier drag, and then puts only the first point
            // on the hit layer.
            foreach (Transform tr in m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit)
            {
                tr.gameObject.layer = LayerMask.NameToLayer("InteractionPatterns");
            }
            m_InteractionControl.currentPointToCheck = m_InteractionControl.LinesToDraw[m_CurrentDrawIndex].PointsToHit[m_CurrentPointIndex];

            if (m_InteractionControl.currentPointToCheck != null)
            {
                m_InteractionControl.currentPointToCheck.gameObject.layer = LayerMask.NameToLayer("CurrentInteractionPoint");
            }

            Vector2 v = new Vector2(xPos, yPos);
            m_Line.AddPoint(GetWorldPos(v), v);

            RaiseOnInteractionStarted(this, null);
        }
        else
        {
            Debug.LogError("Interaction Already done!");
        }
    }

    /// <summary>
    /// Handles OnFingerUp event.
    /// </summary>
    /// <param name="xPos">The x coordinate of the finger, where the finger got lifted</param>
    /// <param name="yPos">The y coordinate of the finger, where the finger got lifted</param>
    /// <param name="timeHeldDown">The time the finger was on the screen</param>
    private void DrawModul_OnFingerUp(float xPos, float yPos, float timeHeldDown)
    {
        Vector2 v = new Vector2(xPos, yPos);

        m_FingerDown = false;
        m_TimeHeldDown = 0;

        m_Line.AddPoint(GetWorldPos(v), v);

        // If the last point was reached during this drag, the interaction is also finished on
        // release, in addition to the scheduled Finish.
        if (m_Completed)
        {
            Debug.Log("DrawModul: Completed");
            m_Line.CleanUp();
            FinishInteraction();

        }

        // The trail is cleared on every release, so only the current drag is drawn.
        m_Line.Reset();
    }

    public override void FinishInteraction()
    {
        Debug.LogError("Drawmodul destroy");
        // Applies a pending sprite change immediately, then waits for the tool animation before
        // raising the done event through the base class.
        if (!m_GotInvoked)
        {
            Debug.LogError("Change Sprite by destroy");
            InvokeChangeSpriteByCutFinish();
        }
        else
        {
            Debug.LogError("Change Sprite wurde ausgeführt");
        }
        StartCoroutine(WaitForEndOfFrameAndAnimationAndFinish(RaiseOnInteractionDone));
    }

    /// <summary>
    /// Waits for end of frame and finish.
    /// </summary>
    /// <param name="resultEvent">The result event.</param>
    /// <returns></returns>
    private IEnumerator WaitForEndOfFrameAndAnimationAndFinish(System.Action<object, System.EventArgs> resultEvent)
    {
        // Waits frame by frame while the tool animation plays, or for one end of frame when there
        // is no animated tool, then removes the effect and invokes the callback.
        if (ToolTransform != null && ToolTransform.GetComponent<Animation>() != null)
        {
            while (ToolTransform.GetComponent<Animation>().isPlaying)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }

        if (m_EffectTransform != null)
        {
            UnityEngine.Object.Destroy(m_EffectTransform.gameObject);
        }

        resultEvent(this, null);
    }

    /// <summary>
    /// Updates this instance.
    /// </summary>
    void Update()
    {
        if (!m_Initialized)
        {
            return;
        }

        // Counts the seconds the finger is down.
        if (m_FingerDown)
        {
            m_TimeHeldDown = m_TimeHeldDown + Time.deltaTime;
        }

        // While the tool animation plays, the effect is shown and items with Fill consistency
        // rotate their content. When it stops, the effect is hidden and rotation is turned off
        // once, because the else branch acts only while the effect is still active.
        if (m_EffectTransform != null && ToolTransform != null && ToolTransform.GetComponent<Animation>() != null && ToolTransform.GetComponent<Animation>().isPlaying)
        {
            if (!m_EffectTransform.gameObject.active)
            {
                m_EffectTransform.gameObject.SetActiveRecursively(true);
            }
            foreach (ItemAssetController slot in m_AssetController.GetComponentsInChildren<ItemAssetController>())
            {
                if (slot.KitchenObjectData.Consitency == KitchenObjectConsitency.Fill)
                {
                    slot.RotateContent(true);
                }
            }
        }
        else
        {
            if (m_EffectTransform != null && m_EffectTransform.gameObject.active)
            {
                m_EffectTransform.gameObject.SetActiveRecursively(false);
                foreach (ItemAssetController slot in m_AssetController.GetComponentsInChildren<ItemAssetController>())
                {
                    if (slot.KitchenObjectData.Consitency == KitchenObjectConsitency.Fill)
                    {
                        slot.RotateContent(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Event arguments for OnDrawPartDone, carrying the transform of the line just finished.
    /// </summary>
    public class DrawModuleInfo : EventArgs
    {
        public DrawModuleInfo(Transform currentDrawLine)
        {
            CurrentLine = currentDrawLine;
        }

        [FriendlyNameAttribute("CurrentLine", "The Current Line Parent Transform")]
        [SocketState(true, false)]
        public Transform CurrentLine { get; set; }
    }

    /// <summary>
    /// The event handler for the draw module event OnDrawPartDone.
    /// </summary>
    public delegate void DrawModuleEventHandler(object sender, DrawModuleInfo args);
}
