/*
 * Makes one item draggable to a target slot, driven by the drag events of the input service.
 * OnDragBegin reacts only when the pick hits this module's own asset. It marks the target
 * container as a drop target, records the start state and starts dragging, and OnDragMove then
 * moves the item with the pointer. OnDragEnd checks for a drop target under the release point; on
 * a matching slot it reparents the item and finishes the interaction, otherwise it restores the
 * start state and raises an abort. Init and EnableMarker create the tab and drop guides, or hand
 * the marker to a door that a backward raycast finds. The m_IsDragging flag ties the three drag
 * handlers together.
 */
using System.Linq;
using UnityEngine;
public class DragAndDropModul : IInteractionModul
{
    #region Fields (9)

    /// <summary>
    /// Set only when a drag began on this module's asset, so OnDragMove and OnDragEnd ignore drags
    /// of other objects, since every module receives the same input events.
    /// </summary>
    private bool m_IsDragging;
    /// <summary>
    /// Layer of the picked object before it is switched to DraggedObject; it is restored on both
    /// drop and abort.
    /// </summary>
    private int m_StartLayer;
    /// <summary>
    /// Slot looked up from the balancing data; a successful drop parents this module under it.
    /// </summary>
    private WorktopSlotController m_TargetSlot;
    /// <summary>
    /// Looked up only while null and never cleared, so later drags reuse it; its layer toggles
    /// between Containers and TargetContainer so that only it is found by the drop pick.
    /// </summary>
    private ItemAssetController m_TargetedContainer;

    /// <summary>
    /// World position at drag start; the asset jumps back here on abort.
    /// </summary>
    private Vector3 m_StartPos = new Vector3();
    /// <summary>
    /// X/Y distance between the pointer's world point and the object at grab time, so the object
    /// keeps its grab point under the finger.
    /// </summary>
    private Vector2 m_DragPostionOffset = new Vector2();

    private DragAndDropGuide m_DropGuide;

    private TabGuide m_TabInteractionGuide;

    /// <summary>
    /// Captured at drag start; a successful drop sets the scale to one instead of using it.
    /// </summary>
    Vector3 m_StartScale = new Vector3();
    #endregion Fields

    #region Methods (14)

    /// <summary>
    /// Removing before adding keeps each handler subscribed at most once, even though both Awake
    /// and OnEnable run when the object becomes active.
    /// </summary>
    private void Awake()
    {
        RemoveHandler();
        AddHandler();
    }

    /// <summary>
    /// Init all related variables
    /// </summary>
    public override void Init(InteractionModulBalancingData balancing)
    {
        base.Init(balancing);

        // Needed before the raycasts, because the second kitchen ray starts from this slot's
        // position.
        m_TargetSlot = GameObjectMgr.GetTargetGuideSlot(m_BalancingData, m_ContainingSlotContainer);

        RaycastHit hitInfo;
        RaycastHit hitInfo2;
        int layerMask;
        // The mask holds only layer 14, so the rays below can hit nothing else; a hit collider is
        // expected to carry a DoorController.
        layerMask = 1 << 14;///////////layermask hardcoded!!!

        // In the kitchen a backward ray is cast first from the item, then from the target slot; a
        // hit on either hands the marker to that door, and only when both miss does this module
        // register with the kitchen controller and build its own guides.
        if (SceneMgr.Instance.IsSceneKitchenScene())
        {
            // The distance is Mathf.Infinity, so the factor of 10000 only scales the direction and
            // does not limit the ray.
            if (Physics.Raycast(transform.position, transform.TransformDirection(-Vector3.forward) * 10000, out hitInfo, Mathf.Infinity, layerMask))
            {
                Debug.LogWarning("Kitchendoor hit " + hitInfo.collider.gameObject.name);
                hitInfo.collider.gameObject.GetComponent<DoorController>().EnableGuideMarker(this);
            }
            else if (Physics.Raycast(m_TargetSlot.transform.position, transform.TransformDirection(-Vector3.forward) * 10000, out hitInfo2, Mathf.Infinity, layerMask))
            {
                Debug.LogWarning("Target Kitchendoor hit " + hitInfo2.collider.gameObject.name);
                hitInfo2.collider.gameObject.GetComponent<DoorController>().EnableGuideMarker(this);
            }
            else
            {
                CoreStateMgr.Instance.m_KitchenController.SetModul(this);
                m_TabInteractionGuide = InstanciateTabInteractionGuides(InteractionModulTypes.DragAndDrop);
                m_TargetSlot = GameObjectMgr.GetTargetGuideSlot(m_BalancingData, m_ContainingSlotContainer);
                m_DropGuide = InstanciateDragAndDropTargetInteractionGuides();
                // The guide takes the slot's x/y but gets its z from the InteractionGuides offset,
                // so its depth does not depend on the slot's depth.
                m_DropGuide.transform.position = new Vector3(m_TargetSlot.transform.position.x, m_TargetSlot.transform.position.y, ZOffsetMgr.Instance.GetZOffsetByTag("InteractionGuides"));
                m_DropGuide.transform.rotation = m_TargetSlot.transform.rotation;
            }
        }
        else
        {
            m_TabInteractionGuide = InstanciateTabInteractionGuides(InteractionModulTypes.DragAndDrop);
            m_TargetSlot = GameObjectMgr.GetTargetGuideSlot(m_BalancingData, m_ContainingSlotContainer);
            m_DropGuide = InstanciateDragAndDropTargetInteractionGuides();
            m_DropGuide.transform.position = new Vector3(m_TargetSlot.transform.position.x, m_TargetSlot.transform.position.y, ZOffsetMgr.Instance.GetZOffsetByTag("InteractionGuides"));
            m_DropGuide.transform.rotation = m_TargetSlot.transform.rotation;
        }

        // Guides start out deactivated; on the door branches they may still be unset, which is why
        // both checks are here.
        if (m_DropGuide != null)
            m_DropGuide.Deactivate();
        if (m_TabInteractionGuide != null)
            m_TabInteractionGuide.Deactivate();

    }

    /// <summary>
    /// Add 1/2 marker (1 for asset, 1 for target), when enabled
    /// </summary>
    public override void EnableMarker()
    {
        // add prime marker

        RaycastHit hitInfo;
        int layerMask;
        layerMask = 1 << 14;///////////layermask hardcoded!!!


        // Unlike Init, only the ray from the item is cast, with no scene check and no registration
        // with the kitchen controller.
        if (Physics.Raycast(transform.position, transform.TransformDirection(-Vector3.forward) * 10000, out hitInfo, Mathf.Infinity, layerMask))
        {
            Debug.LogWarning("Kitchendoor hit " + hitInfo.collider.gameObject.name);
            hitInfo.collider.gameObject.GetComponent<DoorController>().EnableGuideMarker(this);
        }
        else
        {


            m_TabInteractionGuide = InstanciateTabInteractionGuides(InteractionModulTypes.DragAndDrop);
            m_TargetSlot = GameObjectMgr.GetTargetGuideSlot(m_BalancingData, m_ContainingSlotContainer);
            m_DropGuide = InstanciateDragAndDropTargetInteractionGuides();
            m_DropGuide.transform.position = new Vector3(m_TargetSlot.transform.position.x, m_TargetSlot.transform.position.y, ZOffsetMgr.Instance.GetZOffsetByTag("InteractionGuides"));
            m_DropGuide.transform.rotation = m_TargetSlot.transform.rotation;


        }
        if (m_DropGuide != null)
            m_DropGuide.Deactivate();
        if (m_TabInteractionGuide != null)
            m_TabInteractionGuide.Deactivate();
    }

    /// <summary>
    /// Remove all markers
    /// </summary>
    public override void DisableMarker()
    {
        // Destroy takes effect at the end of the frame; the fields are not cleared, and Unity's
        // overloaded null comparison then makes the checks elsewhere treat the guides as absent.
        if (m_TabInteractionGuide != null)
            Destroy(m_TabInteractionGuide.gameObject);
        if (m_DropGuide != null)
            Destroy(m_DropGuide.gameObject);
    }

    private void OnEnable()
    {
        RemoveHandler();
        AddHandler();
    }
    /// <summary>
    /// Unsubscribing here stops a disabled module from reacting to drags.
    /// </summary>
    private void OnDisable()
    {
        RemoveHandler();
    }
    private void OnDestroy()
    {
        RemoveHandler();
    }

    /// <summary>
    /// Each call fetches the input service again; -= in RemoveHandler only matches if it returns
    /// the same instance.
    /// </summary>
    private void AddHandler()
    {
        DIContainer.GetInputService().OnDragBegin += OnDragBegin;
        DIContainer.GetInputService().OnDragMove += OnDragMove;
        DIContainer.GetInputService().OnDragEnd += OnDragEnd;
    }
    private void RemoveHandler()
    {
        DIContainer.GetInputService().OnDragBegin -= OnDragBegin;
        DIContainer.GetInputService().OnDragMove -= OnDragMove;
        DIContainer.GetInputService().OnDragEnd -= OnDragEnd;
    }

    /// <summary>
    /// Triggert wenn ein drag angefangen hat
    /// </summary>
    /// <param name="xStartPos"></param>
    /// <param name="yStartPos"></param>
    private void OnDragBegin(float xStartPos, float yStartPos)
    {
        // Drags that start while a menu is open are ignored.
        if (!CoreStateMgr.Instance.Cooking.m_MenuActive && !SceneMgr.Instance.isInMenu)
        {
            // The pick covers only the InteractingObject layer, and only a hit on this module's
            // own asset starts a drag.
            GameObject gameObject = PickObject(new Vector2(xStartPos, yStartPos), 1 << LayerMask.NameToLayer("InteractingObject"));
            if (gameObject == m_AssetController.gameObject)
            {

                // The container is taken first from the ItemAssetController two levels above the
                // target slot, otherwise from an interaction module inside the slot. Only a
                // Containers layer is switched to TargetContainer; any other layer is left as it
                // is.
                if (m_TargetedContainer == null)
                {
                    WorktopSlotController slot = GameObjectMgr.GetTargetSlot(m_BalancingData, m_ContainingSlotContainer);

                    if (slot.transform.parent.parent != null)
                        m_TargetedContainer = slot.transform.parent.parent.GetComponent<ItemAssetController>();
                    if (m_TargetedContainer != null)
                    {
                        if (m_TargetedContainer.gameObject.layer == LayerMask.NameToLayer("Containers"))
                        {
                            m_TargetedContainer.gameObject.layer = LayerMask.NameToLayer("TargetContainer");
                        }


                    }
                    else
                    {
                        IInteractionModul modul = slot.GetComponentInChildren<IInteractionModul>();
                        if (modul != null)
                        {
                            m_TargetedContainer = modul.m_AssetController;

                            if (m_TargetedContainer.gameObject.layer == LayerMask.NameToLayer("Containers"))
                            {
                                m_TargetedContainer.gameObject.layer = LayerMask.NameToLayer("TargetContainer");
                            }
                        }
                    }
                }

                // The drop guide is shown and the tab guide hidden, and both then get Deactivate
                // calls further down in the same step.
                if (m_TabInteractionGuide != null)
                    m_TabInteractionGuide.gameObject.SetActiveRecursively(false);
                if (m_DropGuide != null)
                    m_DropGuide.gameObject.SetActiveRecursively(true);

                //Set the start pos
                m_StartPos = base.gameObject.transform.position;
                m_StartScale = m_AssetController.transform.localScale;
                // Example: the pointer at world (5,3) over an object at (4,1) gives an offset of
                // (1,2); moving the pointer to (7,3) then places the object at (6,1).
                Vector3 startPosWorld = CameraMgr.Instance.GetCameraByTag("MainCamera").ScreenToWorldPoint(new Vector3(xStartPos, yStartPos));
                m_DragPostionOffset = new Vector2(startPosWorld.x - m_StartPos.x, startPosWorld.y - m_StartPos.y);
                m_StartLayer = gameObject.layer;
                // While the item is dragged it sits outside the InteractingObject mask, so it
                // cannot be picked again.
                gameObject.layer = LayerMask.NameToLayer("DraggedObject");
                m_IsDragging = true;
                // Called once at once, so the item snaps to the pointer before the first move
                // event.
                OnDragMove(xStartPos, yStartPos);

                if (m_DropGuide != null)
                    m_DropGuide.Deactivate();
                if (m_TabInteractionGuide != null)
                    m_TabInteractionGuide.Deactivate();

                // A null name plays no sound; the two fixed names are played as they are, and any
                // other name gets the "take " prefix.
                if (m_BalancingData.EndAudioName != null)
                {
                    if (m_BalancingData.EndAudioName.Equals("things being taken") || m_BalancingData.EndAudioName.Equals("things to be taken"))
                    {
                        AudioMgr.Instance.PlayWorkingSoundOneShot(m_BalancingData.EndAudioName);
                    }
                    else
                    {
                        AudioMgr.Instance.PlayWorkingSoundOneShot("take " + m_BalancingData.EndAudioName);
                    }

                }

                RaiseOnInteractionStarted(this, null);
            }
        }
    }

    /// <summary>
    /// Triggert wenn sich der Finger bewegt hat
    /// </summary>
    /// <param name="xPos"></param>
    /// <param name="yPos"></param>
    private void OnDragMove(float xPos, float yPos)
    {
        if (m_IsDragging)
        {
            // Subtracting a vector with z of zero leaves the z of the drag world position
            // unchanged.
            Vector3 dragWorldPos = GetDragWorldPos(new Vector2(xPos, yPos));

            // Move the gameobject with the 'pivot' point dependency from the finder
            m_AssetController.transform.position = dragWorldPos - new Vector3(m_DragPostionOffset.x, m_DragPostionOffset.y);
        }
    }

    /// <summary>
    /// Triggert wenn der drag-vorgang endet
    /// </summary>
    /// <param name="xPos"></param>
    /// <param name="yPos"></param>
    private void OnDragEnd(float xPos, float yPos)
    {
        if (m_IsDragging)
        {
            // A sphere pick at the release point with a radius set by ColliderSizeMgr, limited to
            // the TargetContainer layer marked in OnDragBegin.
            GameObject gameObject = PickObject(new Vector2(xPos, yPos), ColliderSizeMgr.Instance.GetDropSphereRadius(), 1 << LayerMask.NameToLayer("TargetContainer"));
            // Missing everything aborts: position and layer are restored, the tab guide is shown
            // again and the abort event is raised.
            if (gameObject == null)
            {
                m_AssetController.transform.position = m_StartPos;
                m_AssetController.gameObject.layer = m_StartLayer;
                m_TabInteractionGuide.gameObject.SetActiveRecursively(true);
                m_IsDragging = false;
                m_DropGuide.Deactivate();
                if (m_TabInteractionGuide != null)
                {
                    m_TabInteractionGuide.Deactivate();
                }
                RaiseOnInteractionAborted(this, null);
                return;
            }
            // The drop counts when the module of the hit object's parent sits in a slot named
            // TargetSlotId, ignoring case ("Target" matches "target"), or passes IsInSameObject,
            // or has a container holding such a slot.
            if (gameObject.transform.parent != null)
            {
                IInteractionModul modul = gameObject.transform.parent.GetComponent<IInteractionModul>();

                if (modul != null)
                {
                    Debug.Log(modul.m_ContainedSlot.name);
                    Debug.LogWarning(m_BalancingData.TargetSlotId);
                    if ((modul.m_ContainedSlot.name.ToLower() == m_BalancingData.TargetSlotId.ToLower()) || IsInSameObject(modul) ||
                        (modul.m_ContainingSlotContainer != null && modul.m_ContainingSlotContainer.Slots.FirstOrDefault(s => s.name.ToLower() == m_BalancingData.TargetSlotId.ToLower()) != null))
                    {
                        // Marks the interaction as done before the final placement.
                        m_IsDone = true;
                        m_TabInteractionGuide.gameObject.SetActiveRecursively(false);

                        m_DropGuide.gameObject.SetActiveRecursively(false);
                        m_DropGuide.Deactivate();
                        if (m_TabInteractionGuide != null)
                        {
                            m_TabInteractionGuide.Deactivate();
                        }



                        //// Zeige Hilfetext nach dem Graben
                        if (SceneMgr.Instance.IsSceneKitchenScene() && BalancingData.DirectionType == DirectionTypes.Left &&
                    BalancingData.RepalacementType == ReplacementLogic.RemoveInitialAndResult && BalancingData.TargetSlotId.Equals("Target"))
                        {
                            // Applies only in the kitchen, for Left direction,
                            // RemoveInitialAndResult replacement and a TargetSlotId of exactly
                            // "Target" (here case matters). It reads the preview help of the
                            // current action of the current step of the current recipe part, and
                            // the kitchen label controller shows it.
                            string descriptionId = RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_RecipeSteps[RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_CurrentStepIndex].m_RecipeActions[RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_RecipeSteps[RecipeMgr.m_ActualRecipe.m_RecipeParts[RecipeMgr.m_ActualRecipe.m_CurrentPartIndex].m_CurrentStepIndex].m_CurrentActionIndex].m_BalancingData.PreviewHelp.DescriptionId;

                            Debug.Log("Text wird angezeigt! " + descriptionId);
                            CoreStateMgr.Instance.m_KitchenController.gameObject.GetComponent<KitchenItemLabelController>().ShowText(descriptionId);
                        }

                        // The module, and with it the asset, now belongs to the target slot.
                        transform.parent = m_TargetSlot.transform;

                        m_AssetController.gameObject.layer = m_StartLayer;
                        
                        // Kitchen with Left direction: a fixed local offset under the slot. Other
                        // kitchen cases keep the asset's world x/y with z of -502. Outside the
                        // kitchen the asset's world position is used.
                        if (SceneMgr.Instance.IsSceneKitchenScene() && BalancingData.DirectionType == DirectionTypes.Left)
                        {
                        transform.localPosition = new Vector3( 0,0, -502);

                        }
                        else if (SceneMgr.Instance.IsSceneKitchenScene())
                            transform.position = new Vector3(m_AssetController.transform.position.x, m_AssetController.transform.position.y, -502);
                        else
                            transform.position = m_AssetController.transform.position;

                        // The scale is set to one whatever the scale was at drag start.
                        transform.localScale = Vector3.one;

                        // Centres the asset on the module transform that was just placed.
                        m_AssetController.transform.localPosition = Vector3.zero;
                        // The container drops back to Containers so it is not picked as a target
                        // until the next drag marks it again.
                        m_TargetedContainer.gameObject.layer = LayerMask.NameToLayer("Containers");
                        // Reparenting makes the drop guide follow this module and go with it.
                        m_DropGuide.transform.parent = transform;

                        m_IsDragging = false;

                        AddSwoshEffect();

                        if (m_BalancingData.EndAudioName != null)
                        {
                            if (m_BalancingData.EndAudioName.Equals("things being taken") || m_BalancingData.EndAudioName.Equals("things to be taken"))
                            {
                                AudioMgr.Instance.PlayWorkingSoundOneShot(m_BalancingData.EndAudioName);
                            }
                            else
                                AudioMgr.Instance.PlayWorkingSoundOneShot("put down " + m_BalancingData.EndAudioName);
                        }
                        // Returns early so the abort path below does not run after a successful
                        // drop.
                        FinishInteraction();
                        return;
                    }
                }
                // Reached when the hit object's parent has no module or its module does not match:
                // the item goes back and an abort is raised.
                m_AssetController.transform.position = m_StartPos;
                m_AssetController.gameObject.layer = m_StartLayer;
                if (m_TabInteractionGuide != null)
                {
                    m_TabInteractionGuide.gameObject.SetActiveRecursively(true);
                }
                m_DropGuide.Deactivate();
                if (m_TabInteractionGuide != null)
                {
                    m_TabInteractionGuide.Deactivate();
                }
                RaiseOnInteractionAborted(this, null);
            }
        }
        // Clears the flag on every path that reaches here, including releases where no drag was
        // active.
        m_IsDragging = false;
        return;
    }

    /// <summary>
    /// Runs only in the kitchen and not for Left direction; it plays the effect named after the
    /// asset's SizeType, falls back to the Medium effect, and parents it to this module.
    /// </summary>
    private void AddSwoshEffect()
    {
        if (!SceneMgr.Instance.IsSceneKitchenScene() || BalancingData.DirectionType == DirectionTypes.Left)
            return;



        GameObject CookingEffect = null;
        if (!GameObjectMgr.Instance.TryGetCookingEffect(("FX_Disappear_Swipe_" + m_AssetController.SizeType), out CookingEffect))
            GameObjectMgr.Instance.TryGetCookingEffect("FX_Disappear_Swipe_Medium", out CookingEffect);

        GameObject swoshEffect = (GameObject)GameObject.Instantiate(CookingEffect, transform.position, transform.rotation);
        swoshEffect.transform.parent = transform;
        swoshEffect.GetComponentInChildren<ParticleSystem>().Play();
    }

    /// <summary>
    /// Überprüft ob das zielslot und das was wir gerade greifen im selben Objekt liegen
    /// </summary>
    /// <param name="modul">das was wir greifen wollen</param>
    /// <returns></returns>
    public bool IsInSameObject(IInteractionModul modul)
    {
        // True only when the module's grandparent holds a SlotContainer with a slot named
        // TargetSlotId, ignoring case; a missing parent, grandparent or container gives false.
        Transform grandParent = modul.transform.parent != null ? modul.transform.parent.parent : null;
        SlotContainer container = grandParent != null ? grandParent.GetComponent<SlotContainer>() : null;
        if (container == null)
            return false;
        foreach (WorktopSlotController p in container.Slots)
        {
            if (p.name.ToLower().Equals(m_BalancingData.TargetSlotId.ToLower()))
                return true;
        }

        return false;
    }
    #endregion Methods
}
