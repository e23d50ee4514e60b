/*
 * Base MonoBehaviour for interaction modules attached to an item asset. Init stores the balancing
 * data and raises OnInteractionInitialised. Subclasses later call FinishInteraction, which waits
 * for the end of the frame before raising OnInteractionDone and setting m_IsDone, while
 * RaiseOnCompleted forwards to OnCompleted listeners. Every event except OnCompleted sends an
 * InterActionModuleInfo built from the balancing data and m_AssetController, so m_AssetController
 * must be assigned before any of them fires. The class also provides screen-to-world helpers, ray
 * picking from the main camera, and creation of tap or drag-and-drop guide prefabs chosen by the
 * player's guide-marker setting.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Base class for the different Interaction Modules
/// </summary>
public class IInteractionModul : MonoBehaviour
{
    /// Balancing Informations
    protected InteractionModulBalancingData m_BalancingData;

    
    /// <summary>
    /// Set to true by RaiseOnInteractionDone and not cleared anywhere in this class, CleanUp
    /// included.
    /// </summary>
    public bool m_IsDone = false;
    /// <summary>
    /// Public backing delegate of the OnCompleted event, so subclasses can invoke it directly, as
    /// ButtonInstantModul does, bypassing the null check in RaiseOnCompleted.
    /// </summary>
    public Action<object, EventArgs> OnCompletedInvoker;

    /// The Asset Controller this Modul is attached to
    [HideInInspector]
    public ItemAssetController m_AssetController = null;

    /// <summary>
    /// Slot the asset sits in; drag-and-drop guides are parented to it, and TryGetActiveTool falls
    /// back to its parent's SlotContainer.
    /// </summary>
    [HideInInspector]
    public WorktopSlotController m_ContainedSlot;

    /// Interaction Guides
    protected List<IInteractionGuide> m_InteractionGuides;

    /// Warning! only needed for HistoryResuming yet
    /// It contains the current ContainigSlots, if its has been parked in a toolSlot
    public SlotContainer m_ContainingSlotContainer;

    /// Class used as EventArg for the InteractionEvents
    public class InterActionModuleInfo : EventArgs
    {
        /// <summary>
        /// Copies the module type, direction, and the end object's state, consistency and type as
        /// strings; with null balancing these stay null.
        /// </summary>
        public InterActionModuleInfo(InteractionModulBalancingData balancing, GameObject assetController)
        {
            Asset = assetController;
            if (balancing != null)
            {
                ModuleType = balancing.ModulType.ToString();
                ObjectState = balancing.EndObject.State.ToString();
                ObjectConsitency = balancing.EndObject.Consitency.ToString();
                ObjectType = balancing.EndObject.Type.ToString();
                DirectionType = balancing.DirectionType.ToString();
            }
            // GuideMarker mirrors the player's guide-marker setting and is true only when the
            // stored string equals the text of GuidMarkerSetting.On.
            if (ProfileMgr<Profile.Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.On.ToString()))
            {
                GuideMarker = true;
            }
            else
            {
                GuideMarker = false;
            }
        }

        #region Properties
        [uScript.SocketState(true, true)]
        [uScript.FriendlyName("Asset", "The Asset Controller.")]
        public GameObject Asset { get; set; }

        [uScript.SocketState(true, false)]
        [uScript.FriendlyName("ModuleType", "ID of this Touch event.")]
        public string ModuleType { get; set; }

        [uScript.SocketState(true, false)]
        [uScript.FriendlyName("DirectionType", "ID of this Touch event.")]
        public string DirectionType { get; set; }

        [uScript.SocketState(true, false)]
        [uScript.FriendlyName("ObjectConsitency", "ID of this Touch event.")]
        public string ObjectConsitency { get; set; }

        [uScript.SocketState(true, false)]
        [uScript.FriendlyName("ObjectState", "ID of this Touch event.")]
        public string ObjectState { get; set; }

        [uScript.SocketState(true, false)]
        [uScript.FriendlyName("ObjectType", "ID of this Touch event.")]
        public string ObjectType { get; set; }

        [uScript.SocketState(true, false)]
        [uScript.FriendlyName("GuideMarker", "ID of this Touch event.")]
        public bool GuideMarker { get; set; }

        #endregion
    }

    /// <summary>
    /// Custom accessors route subscriptions into the public OnCompletedInvoker field, so listeners
    /// and direct invokers share one delegate.
    /// </summary>
    public event Action<object, EventArgs> OnCompleted
    {
        add { OnCompletedInvoker += value; }
        remove { OnCompletedInvoker -= value; }
    }

    // -------------------------------------------------
    public delegate void uScriptEventHandler(object sender, InterActionModuleInfo args);

    /// <summary>
    /// Private backing delegates for the uScript-facing events; each Raise method below null-checks
    /// its delegate before invoking it.
    /// </summary>
    private uScriptEventHandler OnInteractionInitialisedInvoker = null;
    public event uScriptEventHandler OnInteractionInitialised
    {
        add { OnInteractionInitialisedInvoker += value; }
        remove { OnInteractionInitialisedInvoker -= value; }
    }
  
    private uScriptEventHandler OnInteractionStartedInvoker = null;
    public event uScriptEventHandler OnInteractionStarted
    {
        add { OnInteractionStartedInvoker += value; }
        remove { OnInteractionStartedInvoker -= value; }
    }
  
    private uScriptEventHandler OnInteractionAbortedInvoker = null;
    public event uScriptEventHandler OnInteractionAborted
    {
        add { OnInteractionAbortedInvoker += value; }
        remove { OnInteractionAbortedInvoker -= value; }
    }
    
    private uScriptEventHandler OnInteractionDoneInvoker = null;
    public event uScriptEventHandler OnInteractionDone
    {
        add { OnInteractionDoneInvoker += value; }
        remove { OnInteractionDoneInvoker -= value; }
    }

    #region Properties
    public InteractionModulBalancingData BalancingData
    {
        get { return m_BalancingData; }
    }
    #endregion

    #region Public

    /// <summary>
    /// Startup Init of the Modul
    /// </summary>
    /// <param name="balancing"></param>
    public virtual void Init(InteractionModulBalancingData balancing)
    {
        // Balancing must be stored before raising, because the event args are built from
        // m_BalancingData.
        m_BalancingData = balancing;

        RaiseOnInteractionInitialised(this, null);
    }


    /// <summary>
    /// Cleanup of the Modul
    /// </summary>
    public virtual void CleanUp()
    {
        m_BalancingData = null;
    }

    /// <summary>
    /// Called by the Modul (e.g. on a release event), to raise OnInteractionDone-Event with end-filter!
    /// </summary>
    public virtual void FinishInteraction()
    {
        // Deferring the done event to the end of the frame lets the caller's remaining code and
        // the rest of the frame run before listeners react.
        StartCoroutine(WaitForEndOfFrameAndFinish(RaiseOnInteractionDone));
    }

    /// <summary>
    /// Called by the Module, to signal the Control, the target is reached
    /// </summary>
    public virtual void RaiseOnCompleted(object sender, EventArgs args)
    {
        // A missing listener is logged as an error instead of being thrown.
        if (OnCompletedInvoker != null)
        {
            OnCompletedInvoker(sender, args);
        }
        else
        {
            Debug.LogError("OnCompleted == null");
        }
    }


    /// <summary>
    /// Called when the Modul has been initialised.
    /// </summary>
    public virtual void RaiseOnInteractionInitialised(System.Object sender, EventArgs args)
    {
        // Ignores the args parameter and builds a fresh InterActionModuleInfo on each raise,
        // reading m_AssetController.gameObject.
        if (OnInteractionInitialisedInvoker != null)
            OnInteractionInitialisedInvoker(sender, new InterActionModuleInfo(m_BalancingData, m_AssetController.gameObject));
    }

    /// <summary>
    /// Called by Subclass when an Interaction had been triggered BY Control.
    /// Usefull for start-up behaviour of the triggered objects, this controller is inherited from.
    /// </summary>
    public virtual void RaiseOnInteractionStarted(System.Object sender, EventArgs args)
    {
        if (OnInteractionStartedInvoker != null)
            OnInteractionStartedInvoker(sender, new InterActionModuleInfo(m_BalancingData, m_AssetController.gameObject));
    }

    /// <summary>
    /// Called by Subclass when an Interaction ended BY Control! Usefull for clean-up handling
    /// by the objects this controller is inherited from.
    /// </summary>
    public virtual void RaiseOnInteractionAborted(System.Object sender, EventArgs args)
    {
        if (OnInteractionAbortedInvoker != null)
            OnInteractionAbortedInvoker(sender, new InterActionModuleInfo(m_BalancingData, m_AssetController.gameObject));
    }

    /// <summary>
    /// Called by Subclass when an Interaction ended BY Control! Usefull for clean-up handling
    /// by the objects this controller is inherited from.
    /// </summary>
    public virtual void RaiseOnInteractionDone(System.Object sender, EventArgs args)
    {
        // The flag is set even when nobody listens to OnInteractionDone.
        m_IsDone = true;

        if (OnInteractionDoneInvoker != null)
            OnInteractionDoneInvoker(sender, new InterActionModuleInfo(m_BalancingData, m_AssetController.gameObject));
    }


    /// <summary>
    /// Intersects the main-camera ray through the screen point with the plane z = 0 using t =
    /// -origin.z / direction.z; e.g. origin z -10 and direction z 0.5 give t = 20, a point at z 0.
    /// A ray with direction z of 0 yields an infinite or NaN t.
    /// </summary>
    public Vector3 GetWorldPos(Vector2 screenPos)
    {
        Ray ray = CameraMgr.Instance.GetCameraByTag("MainCamera").ScreenPointToRay(screenPos);
        float t = -ray.origin.z / ray.direction.z;
        return ray.GetPoint(t);
    }

    /// <summary>
    /// Same plane intersection as GetWorldPos, but z is replaced with the DraggedObject offset, so
    /// x and y come from the z = 0 plane while depth puts the object on the drag layer.
    /// </summary>
    public Vector3 GetDragWorldPos(Vector2 screenPos)
    {
        Ray ray = CameraMgr.Instance.GetCameraByTag("MainCamera").ScreenPointToRay(screenPos);
        float t = -ray.origin.z / ray.direction.z;
        Vector3 worldPos = ray.GetPoint(t);
        return new Vector3(worldPos.x, worldPos.y, ZOffsetMgr.Instance.GetZOffsetByTag("DraggedObject"));
    }

    /// <summary>
    /// Layer mask -1 has every bit set, so all layers are tested.
    /// </summary>
    public GameObject PickObject(Vector2 screenPos)
    {
        return PickObject(screenPos, -1);
    }

    public GameObject PickObject(Vector2 screenPos, int layers)
    {
        Ray ray = CameraMgr.Instance.GetCameraByTag("MainCamera").ScreenPointToRay(screenPos);
        // The ray keeps the camera direction but starts at z = DraggedObject offset + 1, so
        // colliders lying before that start point are not hit; range is 100000 units.
        Ray dragRay = new Ray(new Vector3(ray.origin.x, ray.origin.y, ZOffsetMgr.Instance.GetZOffsetByTag("DraggedObject") + 1), ray.direction);

        RaycastHit hit;
        if (Physics.Raycast(dragRay, out hit, 100000, layers))
        {
            return hit.collider.gameObject;
        }
        else
        {
            return null;
        }
    }

    public GameObject PickObject(Vector2 screenPos, float radius, int layers)
    {
        Ray ray = CameraMgr.Instance.GetCameraByTag("MainCamera").ScreenPointToRay(screenPos);
        // Unlike the ray overload, this one starts one unit before the DraggedObject offset and
        // sweeps a sphere with unlimited range, so colliders within radius of the ray also count.
        Ray dragRay = new Ray(new Vector3(ray.origin.x, ray.origin.y, ZOffsetMgr.Instance.GetZOffsetByTag("DraggedObject") - 1), ray.direction);
        RaycastHit hit;
        if (Physics.SphereCast(dragRay, radius, out hit, Mathf.Infinity, layers))
        {
            Debug.Log("Hitted Object Name: " + hit.collider.name);
            return hit.collider.gameObject;
        }
        else
        {
            return null;
        }
    }

    #endregion

    #region Implementing

    public virtual void EnableMarker()
    {

    }

    public virtual void DisableMarker()
    {

    }

    #endregion

    #region Protected

    /// <summary>
    /// Instanciate InteractionGuides on the attached Slot.
    /// </summary>
    /// <returns>The instanciated guide or null if no matching guide was found.</returns>
    /// <param name="modulType">Modul type.</param>
    internal TabGuide InstanciateTabInteractionGuides(InteractionModulTypes modulType)
    {
        // Takes the first guide data registered for the module type; none means no guide is
        // created.
        InteractionGuideData GuideData = GameObjectMgr.Instance.InteractionGuides.FirstOrDefault(g => g.ModulType == modulType);
        List<IInteractionGuide> interactionInstances = new List<IInteractionGuide>();
        if(GuideData == null)
        {
            return null;
        }

        // With guide markers off, the replacement prefab list is searched instead of the normal
        // one; the setting is compared as a string.
        if (ProfileMgr<Profile.Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
        {
            interactionInstances = GuideData.ReplacementInteractionGuides;
        }
        else
        {
            interactionInstances = GuideData.InteractionGuides;
        }

        foreach(IInteractionGuide guide in interactionInstances)
        {
            // Only TabGuide prefabs whose SizeType matches the asset's size qualify, and the first
            // match is instantiated and returned.
            if (guide is TabGuide && (guide as TabGuide).SizeType == m_AssetController.SizeType)
            {
                List<Vector3> outlineScales = new List<Vector3>();
                TabGuide instance = (TabGuide)GameObject.Instantiate(guide);
                instance.Deactivate();
                Transform instanceTransform = instance.transform;

                foreach (UISprite sprite in instanceTransform.GetComponentsInChildren<UISprite>())
                    outlineScales.Add(sprite.transform.localScale);

                //set parent
                instanceTransform.parent = this.transform;
                // Parented to this module and centred on it; localPosition is set after parenting
                // so the zero offset is relative to the module.
                instanceTransform.localPosition = Vector3.zero;
                
                if (!ProfileMgr<Profile.Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
                {
                    foreach (Transform child in instanceTransform.transform)
                    {
                        Transform transformOfGuidMarker = child.transform;

                        // With markers on, each child's local position is divided by the
                        // instance's y scale; e.g. scale y 2 moves a child at (1, 2, 0) to (0.5,
                        // 1, 0).
                        transformOfGuidMarker.localPosition = (1 / instanceTransform.localScale.y) * child.transform.localPosition;
                    }
                }
                else
                {
                    // Markers off: resetting the instance's own scale to one leaves only the
                    // module's parent chain in its lossy scale.
                    instanceTransform.localScale = Vector3.one;
                    foreach (Transform child in instanceTransform.transform)
                    {
                        // Each child gets the inverse lossy scale rotated into its own frame and
                        // made positive; lossy (2, 4, 1) gives (0.5, 0.25, 1), or (0.25, 0.5, 1)
                        // for a child turned 90 degrees about z.
                        Vector3 scale = new Vector3(1 / instanceTransform.lossyScale.x,1 / instanceTransform.lossyScale.y, 1/instanceTransform.lossyScale.z);
                        scale = child.transform.localRotation * scale;
                        child.transform.localScale = new Vector3(Mathf.Abs(scale.x),Mathf.Abs(scale.y),Mathf.Abs(scale.z));
                    }
                }
                instanceTransform.localRotation = Quaternion.identity;
                // World z is forced to the InteractionGuides depth while x and y keep the module's
                // position.
                instanceTransform.position = new Vector3(instanceTransform.position.x, instanceTransform.position.y, ZOffsetMgr.Instance.GetZOffsetByTag("InteractionGuides"));
                instance.Deactivate();
                return instance;
            }
        }   

        return null;
    }

    /// <summary>
    /// Instanciates the dragAndDropGuides on the target slot.
    /// </summary>
    /// <returns>The instanciate drag and drop target interaction guides.</returns>
    internal DragAndDropGuide InstanciateDragAndDropTargetInteractionGuides()
    {
        // Same lookup and marker-setting choice as the tap guide, but the first DragAndDropGuide
        // is taken without a size check and is parented to m_ContainedSlot instead of the module.
        InteractionGuideData GuideData = GameObjectMgr.Instance.InteractionGuides.FirstOrDefault(g => g.ModulType == InteractionModulTypes.DragAndDrop);
        List<IInteractionGuide> interactionInstances = new List<IInteractionGuide>();
        if (GuideData == null)
        {
            return null;
        }

        if (ProfileMgr<Profile.Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
        {
            interactionInstances = GuideData.ReplacementInteractionGuides;
        }
        else
        {
            interactionInstances = GuideData.InteractionGuides;
        }

        foreach (IInteractionGuide guide in interactionInstances)
        {
            if (guide is DragAndDropGuide)
            {
                DragAndDropGuide instance = (DragAndDropGuide)GameObject.Instantiate(guide);
                Transform instanceTransform = instance.transform;

                //set parent
                instanceTransform.parent = m_ContainedSlot.transform;
                instanceTransform.localPosition = Vector3.zero;
                instanceTransform.localRotation = Quaternion.identity;
                // Zero offset and identity rotation are applied relative to the slot before the
                // world z is set to the InteractionGuides depth.
                instanceTransform.position = new Vector3(instanceTransform.position.x, instanceTransform.position.y, ZOffsetMgr.Instance.GetZOffsetByTag("InteractionGuides"));
                instance.Deactivate();
                return instance;
            }
        }
        return null;
    }



    /// <summary>
    /// Returns the tool object of the first found toolSlot
    /// </summary>
    /// <returns></returns>
    public bool TryGetActiveTool(out ItemAssetController result)
    {
        // Prefers m_ContainingSlotContainer and otherwise uses the SlotContainer on
        // m_ContainedSlot's parent. The first tool slot with any child returns true, with result
        // from GetComponentInChildren, which can still be null.
        result = null;
        SlotContainer container = m_ContainingSlotContainer;
        if (container == null)
        {
            container = m_ContainedSlot.transform.parent.GetComponent<SlotContainer>();
        }
        foreach (WorktopSlotController slot in container.Slots)
        {
            if (slot.m_IsToolSlot && slot.transform.childCount > 0)
            {
                result = slot.transform.GetComponentInChildren<ItemAssetController>();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Waits for end of frame and finish.
    /// </summary>
    /// <returns>IEnumerator</returns>
    /// <param name="resultEvent">Result event.</param>
    public IEnumerator WaitForEndOfFrameAndFinish(Action<object, EventArgs> resultEvent)
    {
        // Resumes after the frame is rendered, then calls the callback with this module as sender
        // and null args.
        yield return new WaitForEndOfFrame();
        resultEvent(this, null);
    }

    #endregion
}
