/*
 * Drives one kitchen item's visuals and its uScript interaction events. SetModel takes balancing
 * data and reskins the item: it rescales the collider, picks atlas and sprite names, assigns fill
 * materials, adds the base animation clips and plays the start clip, places dish effects into
 * named FX slots, and derives FillHeight from the start clip's name. EmptySpill,
 * SetUpPourAnimation and RotateContent later drive emptying, pour particles and liquid rotation.
 * The Raise methods forward to subscribers with a KitchenObjectInfo built from the current data.
 * The pre-destroy path falls back to a timed fade, which Update runs, followed by destruction.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Bellanor.SarasCookingClass.Localization;


[AddComponentMenu("Bellanor/Controller/ItemAssetController")]
public class ItemAssetController : MonoBehaviour {
  public int ObjectID;
  /// <summary>
  /// Set by SetModel from the last underscore-separated part of a Fill item's start clip name;
  /// EmptyFill plays Empty_ plus this number.
  /// </summary>
  public int FillHeight;
  /// <summary>
  /// Set by StartFadeOutAndGetDuration. While it is true, Update lowers the alpha of every child
  /// sprite each frame, using m_FadeTime as the seconds elapsed.
  /// </summary>
  private bool m_StartFadeOut;
  private float m_FadeTime;

  public List<UISprite> AssetSprites;

  public List<Renderer> MeshRenderers;

  public List<Transform> Effects;

  public KitchenObjectBalancingData KitchenObjectData;
  public InteractionModulBalancingData InteractionModuleBalancingData;

  public SlotSize SizeType;
  public bool IgnorePixelPerfect;

  public List<SliceAdjustmentDefinition> SliceInteractionAdjustments;


  #region Events and Event Accessors

  /// <summary>
  /// Only the count of this list is read. RaiseOnCompleted waits for that many calls before firing
  /// OnCompleted, and an empty list makes RaiseOnInteractionDone complete at once.
  /// </summary>
  public List<uScriptCode> OnInteractionDoneEvents = new List<uScriptCode>();

  public delegate void uScriptEventHandler(object sender, KitchenObjectInfo args);


  /// <summary>
  /// Backing delegates for the events below; the explicit add and remove accessors let the Raise
  /// methods null-check them before invoking.
  /// </summary>
  private uScriptEventHandler OnInteractionDoneInvoker;
  /// <summary>
  /// Counts RaiseOnCompleted calls since the last OnCompleted; it is reset to zero only when
  /// OnCompleted actually fires.
  /// </summary>
  private int InteractionDoneCount = 0;
  private uScriptEventHandler OnCompletedInvoker;
  private uScriptEventHandler OnInteractionInitialisedInvoker;
  private uScriptEventHandler OnInteractionStartedInvoker;
  private uScriptEventHandler OnInteractionAbortedInvoker;
  private uScriptEventHandler OnAssetPreDestroyInvoker;

  public event uScriptEventHandler OnInteractionDone
  {
    add
    {
      OnInteractionDoneInvoker += value;
    }

    remove
    {
      OnInteractionDoneInvoker -= value;
    }
  }

  public event uScriptEventHandler OnCompleted
  {
    add
    {
      OnCompletedInvoker += value;
    }
    remove
    {
      OnCompletedInvoker -= value;
    }
  }

  public event uScriptEventHandler OnInteractionInitialised
  {
    add
    {
      OnInteractionInitialisedInvoker += value;
    }
    remove
    {
      OnInteractionInitialisedInvoker -= value;
    }
  }

  public event uScriptEventHandler OnInteractionStarted
  {
    add
    {
      OnInteractionStartedInvoker += value;
    }
    remove
    {
      OnInteractionStartedInvoker -= value;
    }
  }

  public event uScriptEventHandler OnInteractionAborted
  {
    add
    {
      OnInteractionAbortedInvoker += value;
    }
    remove
    {
      OnInteractionAbortedInvoker -= value;
    }
  }

  public event uScriptEventHandler OnAssetPreDestroyDone {
    add {
      OnAssetPreDestroyInvoker += value;
    }
    remove {
      OnAssetPreDestroyInvoker -= value;
    }
  }
  #endregion

  String AssetName = string.Empty;
  /// <summary>
  /// RotateContent writes this into the z of a material's _Rotation vector when rotation is on.
  /// </summary>
  float RotationSpeed = 4f;
  Color AssetColor = Color.white;

  /// <summary>
  /// Slots that hold dish effects. SetModel finds one by name and parents an effect under it, and
  /// ClearFX empties every one.
  /// </summary>
  public List<WorktopSlotController> FXSlots = new List<WorktopSlotController>();

  /// <summary>
  /// Event payload: copies the current object's fields and, when interaction data is given, its end
  /// object's fields. Without interaction data every Result field and ReplacementLogic is the
  /// string none.
  /// </summary>
  public class KitchenObjectInfo : EventArgs
  {
    public KitchenObjectInfo(KitchenObjectBalancingData kob, InteractionModulBalancingData imb)
    {
      this.CurrentAssetId = kob.AssetId;
      this.CurrentAtlasId = kob.AtlasId;
      this.CurrentObjectConsitency = kob.Consitency.ToString();
      Debug.Log("Current Consitency: " + kob.Consitency.ToString());
      this.CurrentObjectState = kob.State;
      this.CurrentObjectType = kob.Type.ToString();
      if (imb != null)
      {
        this.ResultAssetId = imb.EndObject.AssetId;
        this.ResultAtlasId = imb.EndObject.AtlasId;
        this.ResultObjectConsitency = imb.EndObject.Consitency.ToString();
        Debug.Log("Result Consitency: " + imb.EndObject.Consitency.ToString());
        this.ResultObjectState = imb.EndObject.State;
        this.ResultObjectType = imb.EndObject.Type.ToString();
        this.ReplacementLogic = imb.RepalacementType.ToString();
      }
      else
      {
        this.ResultAssetId = "none";
        this.ResultAtlasId = "none";
        this.ResultObjectConsitency = "none";
        this.ResultObjectState = "none";
        this.ResultObjectType = "none";
        this.ReplacementLogic = "none";
      }
    }

    [FriendlyName("CurrentObjectConsitency", "ID of this Touch event."), SocketState(true, false)]
    public string CurrentObjectConsitency { get; set; }
    [FriendlyName("CurrentObjectState", "ID of this Touch event."), SocketState(true, false)]
    public string CurrentObjectState { get; set; }
    [FriendlyName("CurrentObjectType", "ID of this Touch event."), SocketState(true, false)]
    public string CurrentObjectType { get; set; }
    [FriendlyName("CurrentObjectAssetId", "ID of this Touch event."), SocketState(true, false)]
    public string CurrentAssetId { get; set; }
    [FriendlyName("CurrentObjectAtlasId", "ID of this Touch event."), SocketState(true, false)]
    public string CurrentAtlasId { get; set; }

    [FriendlyName("ResultObjectConsitency", "ID of this Touch event."), SocketState(true, false)]
    public string ResultObjectConsitency { get; set; }
    [FriendlyName("ResultObjectState", "ID of this Touch event."), SocketState(true, false)]
    public string ResultObjectState { get; set; }
    [FriendlyName("ResultObjectType", "ID of this Touch event."), SocketState(true, false)]
    public string ResultObjectType { get; set; }
    [FriendlyName("ResultObjectAssetId", "ID of this Touch event."), SocketState(true, false)]
    public string ResultAssetId { get; set; }
    [FriendlyName("ResultObjectAtlasId", "ID of this Touch event."), SocketState(true, false)]
    public string ResultAtlasId { get; set; }
    [FriendlyName("ReplacementLogic", "ID of this Touch event."), SocketState(true, false)]
    public string ReplacementLogic { get; set; }

  }

  /// <summary>
  /// Reskins this item from kob. The steps run in this order: collider, sprites, mesh materials,
  /// animation setup and start clip, dish effects, then fill height.
  /// </summary>
  public void SetModel(KitchenObjectBalancingData kob, InteractionModulBalancingData imb, Color assetColor)
  {
    this.KitchenObjectData = kob;

    if (GetComponent<Collider>() != null)
    {
      Debug.Log("Rescale Collider for: " + KitchenObjectData.AssetId);

      //Exception for invisible start target, because macro microwave
      if (KitchenObjectData.AssetId.Equals("EmptyKitchenTarget"))
      {
        //Do Nothing
      }
      else
      {
        ColliderSizeMgr.Instance.RescaleAssetCollider(GetComponent<Collider>());
      }
    }

    #region SPRITE RENDERER
    // Cupcake paper stack assets keep their current sprites; every other asset renames each sprite
    // in AssetSprites.
    if (KitchenObjectData.AssetId.Contains("Logical_CupCakePaperStack"))
    {
      // do not change sprite
    }
    else
    {
      foreach (UISprite sprite in AssetSprites)
      {
        UIAtlas atlas;
        // When the atlas id is unknown, the sprite keeps its previous atlas, and the sprite name
        // below is looked up in that one.
        if (UIAtlasMgr.Instance.TryGetAtlas(KitchenObjectData.AtlasId, out atlas))
        {
          Debug.Log("Found Atlas: " + KitchenObjectData.AtlasId);
          sprite.atlas = atlas;
        }

        string stateName = string.Empty;

        // Only the On and Off states add a suffix. For example, AssetId Pot, a sprite named Lid
        // and State On give Pot_Lid_On, while State Base gives Pot_Lid.
        if (KitchenObjectData.State == "On" || KitchenObjectData.State == "Off")
        {
          stateName = "_" + KitchenObjectData.State;
        }

        // A sprite object with an empty name uses the bare AssetId. Cherry cupcakes and the Gelato
        // state use their own patterns instead.
        if (sprite.name.Length == 0)
        {
          Debug.Log("Spritename: " + KitchenObjectData.AssetId);
          sprite.spriteName = KitchenObjectData.AssetId;
        }
        else if (KitchenObjectData.AssetId.Equals("Logical_CherryCupCake"))
        {
          Debug.Log("Spritename: CupCakePaper" + "_" + sprite.name);
          sprite.spriteName = "CupCakePaper" + "_" + sprite.name;
        }
        else if (KitchenObjectData.State.Equals("Gelato")) {
          sprite.spriteName = KitchenObjectData.State + "_" + KitchenObjectData.AssetId;
        }
        else
        {
          Debug.Log("SpriteName: " + KitchenObjectData.AssetId + "_" + sprite.name + stateName);
          sprite.spriteName = KitchenObjectData.AssetId + "_" + sprite.name + stateName;
        }

        // Sprites whose name is missing from the atlas get no refresh. Found ones are toggled off
        // and on, sized pixel-perfect unless IgnorePixelPerfect is set, and given fresh UVs.
        if (sprite.atlas.GetSprite(sprite.spriteName) != null)
        {
          sprite.gameObject.SetActiveRecursively(false);
          sprite.gameObject.SetActiveRecursively(true);

          if (!IgnorePixelPerfect)
          {
            sprite.MakePixelPerfect();
          }

          //redraw
          sprite.UpdateUVs(true);
        }
      }
    }
    #endregion

    #region MESH RENDERER

    // definingMesh
    foreach (Renderer meshRenderer in MeshRenderers)
    {
      Material fill;
      // Each mesh renderer gets the material registered under AssetId; if none exists, an error is
      // logged and the renderer keeps its current material.
      if (UIAtlasMgr.Instance.TryGetMaterial(KitchenObjectData.AssetId, out fill))
      {
        meshRenderer.material = fill;
      }
      else
      {
        Debug.LogError("Fill Material not avaliable: " + KitchenObjectData.AssetId);
      }
    }

    #endregion

    #region SET ANIMATION COMPONENTS

    // An Animation component is added on first use with autoplay off, so nothing plays until Play
    // is called below.
    if (GetComponent<Animation>() == null)
    {
      this.gameObject.AddComponent<Animation>();
      GetComponent<Animation>().playAutomatically = false;
    }

    // Every base clip is added under its own name on each call, so the start clip and the Empty_
    // clips can be looked up by name.
    foreach (AnimationClip clip in GameObjectMgr.Instance.BaseClips)
    {
      GetComponent<Animation>().AddClip(clip, clip.name);
    }

    #endregion

    #region Start Animation Playing

    // The start clip plays only if a clip with that name was added; any running clip is stopped
    // first.
    if (GetComponent<Animation>() != null && GetComponent<Animation>()[kob.StartAnimationName] != null)
    {
      GetComponent<Animation>().Stop();
      GetComponent<Animation>().Play(kob.StartAnimationName);
    }

    #endregion

    #region FX
    // Dishes and dish tools in a non-Base state get their old effects cleared and an FX_ prefab
    // for the state placed in the matching FX slot; the Base state only clears.
    if (KitchenObjectData.Type == KitchenObjectType.Dish || KitchenObjectData.Type == KitchenObjectType.DishTool)
    {
      if (KitchenObjectData.State != "Base")
      {
        Debug.Log("Try to Instantiate an Effect");
        ClearFX();

        // Sieve is rewritten on the balancing data itself, so the lookup is
        // FX_Sieve_CasserolePorcelain and later reads of State see the longer name.
        if (KitchenObjectData.State.Equals("Sieve")) {
          KitchenObjectData.State = "Sieve_CasserolePorcelain";
        }

        Debug.Log("Effect: FX_" + KitchenObjectData.State);

        GameObject FXPrefab;
        if (GameObjectMgr.Instance.TryGetCookingEffect("FX_" + KitchenObjectData.State, out FXPrefab))
        {

          Debug.Log("Effect found: " + FXPrefab.name);
          Debug.Log("Effect Slot Name: " + "Dish_" + KitchenObjectData.ObjectId.ToString("00") + "_" + KitchenObjectData.StartAnimationName);


          SlotContainer slotContainer = GetComponentInChildren<SlotContainer>();

          WorktopSlotController worktopSlot = null;

          foreach (WorktopSlotController slot in FXSlots)
          {
            // Slot names combine the object id padded to two digits with the start clip name; for
            // example, ObjectId 7 and clip Fill_2 match the slot Dish_07_Fill_2.
            if (slot.name == "Dish_" + KitchenObjectData.ObjectId.ToString("00") + "_" + KitchenObjectData.StartAnimationName)
            {
              worktopSlot = slot;
              break;
            }
          }

          // With no matching slot nothing is spawned, although the old effects were already
          // cleared.
          if (worktopSlot != null)
          {
            // The new effect is parented to the slot and zeroed locally, so it sits at the slot's
            // position at unit scale.
            GameObject go = (GameObject)Instantiate(FXPrefab);
            go.transform.parent = worktopSlot.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
          }
        }
      }
    }
    if (KitchenObjectData.Type == KitchenObjectType.Dish || KitchenObjectData.Type == KitchenObjectType.DishTool)
    {
      if (KitchenObjectData.State == "Base")
      {
        ClearFX();
      }
    }

    #endregion

    // Fill items take their height from the start clip's last underscore part; for example, Fill_3
    // gives 3, while a non-numeric tail logs an error and gives 0.
    if (KitchenObjectData.Consitency == KitchenObjectConsitency.Fill && !string.IsNullOrEmpty(KitchenObjectData.StartAnimationName))
    {
      String[] parts = KitchenObjectData.StartAnimationName.Split('_');

      if (parts.Length > 0)
      {

        try
        {
          FillHeight = int.Parse(parts[parts.Length - 1]);
        }
        catch
        {
          Debug.LogError("Failed to get Fill Height");
          FillHeight = 0;
        }
      }
    }
  }

  /// <summary>
  /// Destroys every child of every FX slot. Unity defers Destroy to the end of the frame, so the
  /// child loop still visits each child.
  /// </summary>
  private void ClearFX()
  {
    foreach (WorktopSlotController worktopSlot in FXSlots)
    {
      foreach (Transform child in worktopSlot.transform)
      {
        Destroy(child.gameObject);
      }
    }
  }

  /// <summary>
  /// Only dishes and dish tools empty. Every ItemAssetController on this object and its children
  /// plays its own Empty clip, because GetComponentsInChildren includes this object.
  /// </summary>
  public void EmptySpill() {
    if (!((KitchenObjectData.Type == KitchenObjectType.Dish || KitchenObjectData.Type == KitchenObjectType.DishTool))) {
      return;
    }
    foreach (ItemAssetController itemAssetController in this.GetComponentsInChildren<ItemAssetController>()) {
      itemAssetController.EmptyFill();
    }
  }

  /// <summary>
  /// Plays Empty_ plus FillHeight, such as Empty_3, only if that clip exists; a FillHeight of 0
  /// asks for Empty_0.
  /// </summary>
  private void EmptyFill() {
    String animation = "Empty_" + (FillHeight).ToString();

    if (GetComponent<Animation>() != null && GetComponent<Animation>()[animation] != null) {
      Debug.Log(("Playing Empty Animation: " + animation));
      GetComponent<Animation>().Stop();
      GetComponent<Animation>().Play(animation);
    }
    
  }

  /// <summary>
  /// Prepares the pour particles from the end object of InteractionModuleBalancingData. A dedicated
  /// FX material is used if one is registered; otherwise the current particle material is tinted
  /// with the fill material's color in whichever of _EmisColor and _Color it has. Both paths leave
  /// the particle object inactive. Without interaction data, a particle system or either material,
  /// nothing changes.
  /// </summary>
  public void SetUpPourAnimation()
  {
    ParticleSystem particleSystem = GetComponentInChildren<ParticleSystem>();

    if (InteractionModuleBalancingData != null)
    {
      Material fillFX;
      if (UIAtlasMgr.Instance.TryGetFXMaterial(InteractionModuleBalancingData.EndObject.AssetId, out fillFX) && particleSystem != null)
      {
        particleSystem.GetComponent<Renderer>().material = fillFX;
        particleSystem.gameObject.SetActiveRecursively(false);
      }
      else
      {
        Material fill;
        if (UIAtlasMgr.Instance.TryGetMaterial(InteractionModuleBalancingData.EndObject.AssetId, out fill) && particleSystem != null)
        {
          if (particleSystem.GetComponent<Renderer>().material.HasProperty("_EmisColor"))
          {
            particleSystem.GetComponent<Renderer>().material.SetColor("_EmisColor", fill.color);
          }
          if (particleSystem.GetComponent<Renderer>().material.HasProperty("_Color"))
          {
            particleSystem.GetComponent<Renderer>().material.SetColor("_Color", fill.color);
          }
          particleSystem.gameObject.SetActiveRecursively(false);
        }
      }
    }
  }

  public void RecalculateDepth()
  {
  }

  /// <summary>
  /// Unregisters this object from GameObjectMgr whenever it is destroyed, whatever the path.
  /// </summary>
  void OnDestroy()
  {
    GameObjectMgr.Instance.RemoveGameObject(gameObject);
  }

  /// <summary>
  /// With no OnInteractionDoneEvents, completion fires first through RaiseOnCompleted, whose
  /// counter reaches 1 against 0, and only then do OnInteractionDone subscribers run.
  /// </summary>
  public void RaiseOnInteractionDone(object sender, EventArgs args)
  {
    if (OnInteractionDoneEvents.Count == 0)
    {
      RaiseOnCompleted(sender, args);
    }

    if (OnInteractionDoneInvoker != null)
    {
      OnInteractionDoneInvoker(sender, new KitchenObjectInfo(this.KitchenObjectData, this.InteractionModuleBalancingData));
    }
  }

  /// <summary>
  /// Fires OnCompleted once the calls reach the OnInteractionDoneEvents count; for example, with 3
  /// events the third call fires and resets the counter. With no subscriber the counter is never
  /// reset and keeps climbing.
  /// </summary>
  public void RaiseOnCompleted(object sender, EventArgs args)
  {
    InteractionDoneCount++;

    if (OnCompletedInvoker != null && InteractionDoneCount >= OnInteractionDoneEvents.Count)
    {
      InteractionDoneCount = 0;
      OnCompletedInvoker(sender, new KitchenObjectInfo(this.KitchenObjectData, this.InteractionModuleBalancingData));
    }
  }

  /// <summary>
  /// Each Raise method builds a fresh KitchenObjectInfo from the current data; this method and the
  /// next two log an error when nobody has subscribed.
  /// </summary>
  public void RaiseOnInteractionInitialised(object sender, EventArgs args)
  {
    if (OnInteractionInitialisedInvoker != null)
    {
      OnInteractionInitialisedInvoker(sender, new KitchenObjectInfo(this.KitchenObjectData, this.InteractionModuleBalancingData));
    }
    else {
      Debug.LogError("OnInteractionInitialised == null");
    }
  }

  public void RaiseOnInteractionStarted(object sender, EventArgs args)
  {
    if (OnInteractionStartedInvoker != null)
    {
      OnInteractionStartedInvoker(sender, new KitchenObjectInfo(this.KitchenObjectData, this.InteractionModuleBalancingData));
    }
    else {
      Debug.LogError("OnInteractionStarted == null");
    }
  }

  public void RaiseOnInteractionAborted(object sender, EventArgs args)
  {
    if (OnInteractionAbortedInvoker != null)
    {
      OnInteractionAbortedInvoker(sender, new KitchenObjectInfo(this.KitchenObjectData, this.InteractionModuleBalancingData));
    }
    else {
      Debug.LogError("OnInteractionAborted == null");
    }
  }

  /// <summary>
  /// A pre-destroy subscriber replaces the default behaviour: only when none is attached does the
  /// object fade and destroy itself.
  /// </summary>
  public void RaiseOnAssetPreDestroy(object sender, EventArgs args)
  {
    if (OnAssetPreDestroyInvoker != null)
    {
      OnAssetPreDestroyInvoker(sender, new KitchenObjectInfo(this.KitchenObjectData, this.InteractionModuleBalancingData));
    }
    else {
      DelayedFadeOutDestroy();
    }
  }

  /// <summary>
  /// Destroys the object after the fade duration; with no end effect the duration is 0 and the
  /// object goes without fading.
  /// </summary>
  public void DelayedFadeOutDestroy() {
    Destroy(this.gameObject, StartFadeOutAndGetDuration());
  }

  /// <summary>
  /// Turns liquid rotation on or off by setting the z of _Rotation to RotationSpeed or 0 on each
  /// mesh material that has it; x, y and w are kept.
  /// </summary>
  internal void RotateContent(bool rotate)
  {
    foreach (Renderer meshRenderer in this.MeshRenderers)
    {
      if (meshRenderer.material.HasProperty("_Rotation"))
      {
        Debug.Log("Set rotating liquid " + rotate);
        Vector4 rot = meshRenderer.material.GetVector("_Rotation");
        rot.z = (rotate ? RotationSpeed : 0f);
        meshRenderer.material.SetVector("_Rotation", rot);
      }
    }
  }

  /// <summary>
  /// Alpha falls linearly with elapsed time; for example, with FadeOutTimeInSec 2, every child
  /// sprite is at 0.75 after 0.5 s. The Destroy delay uses the same duration.
  /// </summary>
  void Update()
  {
    if (m_StartFadeOut)
    {
      m_FadeTime += Time.deltaTime;
      UISprite[] sprites = this.GetComponentsInChildren<UISprite>();
      foreach (UISprite sprite in sprites)
      {
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (1.0f - m_FadeTime / GameObjectMgr.Instance.FadeOutTimeInSec));
      }
    }
  }

  /// <summary>
  /// Fades only when an EndFXName is set. In that case it spawns the effect named EndFXName, an
  /// underscore and the SizeType name at this position if it is found, starts the Update fade and
  /// returns GameObjectMgr's fade time. Otherwise it returns 0 and starts nothing.
  /// </summary>
  internal float StartFadeOutAndGetDuration()
  {
    if (this.InteractionModuleBalancingData != null && !String.IsNullOrEmpty(this.InteractionModuleBalancingData.EndFXName))
    {      
      GameObject go = null;
      if (GameObjectMgr.Instance.TryGetCookingEffect(this.InteractionModuleBalancingData.EndFXName + "_" + this.SizeType.ToString(), out go))
      {
        GameObject theEffect = (GameObject)Instantiate(go, this.transform.position, this.transform.rotation);
      }

      m_StartFadeOut = true;
      return GameObjectMgr.Instance.FadeOutTimeInSec;
    }
    else
    {
      return 0.0f;
    }
  }
}
