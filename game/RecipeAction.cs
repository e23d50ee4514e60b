using System;
using UnityEngine;
using Object = UnityEngine.Object;

// A recipe action at runtime: puts its interaction modules on the kitchen objects, one after another,
// and tells its step when the last one is done.
public class RecipeAction
{
    public RecipeActionBalancingData m_BalancingData;
    public int m_CurrentModulIndex = -1;

    public bool m_Started = false;
    public bool m_Finished = false;

    private RecipeStep m_Step;
    private IInteractionModul m_CurrentModul;
    private InteractionModulBalancingData m_CurrentModulData;

    public RecipeAction(RecipeStep step, RecipeActionBalancingData balancingData)
    {
        m_Step = step;
        m_BalancingData = balancingData;
    }

    public void Start()
    {
        m_Started = true;
        m_Finished = false;
        // Resetting to -1 lets StartNextModul begin with module 0 when the action is replayed.
        m_CurrentModulIndex = -1;

        StartNextModul();
    }

    private void StartNextModul()
    {
        // Unhooked before moving on, so a late event from the previous module can't advance the
        // action twice.
        StopListeningToModul();

        m_CurrentModulIndex++;

        // Null or empty module lists finish the action at once and hand over to the step.
        if (m_BalancingData.Moduls == null || m_CurrentModulIndex >= m_BalancingData.Moduls.Count)
        {
            Debug.Log("RecipeAction: all moduls done");
            m_Finished = true;
            m_Step.GoToNextAction();
            return;
        }

        InteractionModulBalancingData modulData = m_BalancingData.Moduls[m_CurrentModulIndex];
        IInteractionModul modul = PlaceModul(modulData);

        // The action stalls here: no module is hooked, m_Finished stays false and the step is
        // never told.
        if (modul == null)
        {
            // nothing to interact with: the recipe can't go on
            Debug.LogError("RecipeAction: can't start modul " + m_CurrentModulIndex + " (" + modulData.ModulType + " on slot " + modulData.SlotId + ")");
            return;
        }

        m_CurrentModul = modul;
        m_CurrentModulData = modulData;
        modul.OnInteractionDone += OnInteractionDone;

        Debug.Log("RecipeAction: Init modul " + modulData.ModulType + " on slot " + modulData.SlotId);
        modul.Init(modulData);
    }

    private void OnInteractionDone(object sender, IInteractionModul.InterActionModuleInfo args)
    {
        // Ignores events that arrive after this action stopped listening.
        if (m_CurrentModul == null)
        {
            return;
        }

        Debug.Log("RecipeAction: modul " + m_CurrentModulData.ModulType + " on slot " + m_CurrentModulData.SlotId + " done");

        // Swaps in the end model before the next module replaces this one on the slot.
        if (m_CurrentModul.m_AssetController != null && m_CurrentModulData.EndObject != null)
        {
            m_CurrentModul.m_AssetController.SetModel(m_CurrentModulData.EndObject, m_CurrentModulData, Color.white);
        }

        StartNextModul();
    }

    private void StopListeningToModul()
    {
        if (m_CurrentModul != null)
        {
            m_CurrentModul.OnInteractionDone -= OnInteractionDone;
        }

        m_CurrentModul = null;
        m_CurrentModulData = null;
    }

    // Replaces the module on the object at the modul data's slot by an instance of the modul prefab of the wanted type
    private IInteractionModul PlaceModul(InteractionModulBalancingData modulData)
    {
        IInteractionModul oldModul = FindModulAtSlot(modulData.SlotId);
        if (oldModul == null)
        {
            Debug.LogError("RecipeAction: no kitchen object at slot " + modulData.SlotId);
            return null;
        }

        IInteractionModul prefab;
        if (!GameObjectMgr.Instance.TryGetInteractionModul(modulData.ModulType, out prefab) || prefab == null)
        {
            Debug.LogError("RecipeAction: Interaction Module not found: " + modulData.ModulType);
            return null;
        }

        // Setting a parent keeps the world position, so the old module's local values are copied
        // afterwards.
        IInteractionModul modul = Object.Instantiate(prefab) as IInteractionModul;
        Transform oldTransform = oldModul.transform;
        Transform modulTransform = modul.transform;

        modulTransform.parent = oldTransform.parent;
        modulTransform.localPosition = oldTransform.localPosition;
        modulTransform.localRotation = oldTransform.localRotation;
        modulTransform.localScale = oldTransform.localScale;

        modul.m_ContainedSlot = oldModul.m_ContainedSlot;
        modul.m_AssetController = oldModul.m_AssetController;
        modul.m_ContainingSlotContainer = oldModul.m_ContainingSlotContainer;

        ItemAssetController asset = modul.m_AssetController;
        if (asset != null)
        {
            // Local values are saved before reparenting and restored after, so the asset keeps the
            // same offset under the new module.
            Transform assetTransform = asset.transform;
            Vector3 localPosition = assetTransform.localPosition;
            Quaternion localRotation = assetTransform.localRotation;
            Vector3 localScale = assetTransform.localScale;

            assetTransform.parent = modulTransform;
            assetTransform.localPosition = localPosition;
            assetTransform.localRotation = localRotation;
            assetTransform.localScale = localScale;

            asset.InteractionModuleBalancingData = modulData;

            // the module signals its asset when its target is reached
            modul.OnCompleted += asset.RaiseOnCompleted;
        }

        // A missing draw pattern is only logged; the module is still returned and started.
        if (modul is DrawModul && !AttachDrawPattern((DrawModul)modul, modulData))
        {
            Debug.LogError("RecipeAction: no draw pattern " + modulData.PatternId + " for slot " + modulData.SlotId);
        }

        // the old module is gone: it must not be found for a slot any more
        oldModul.m_ContainedSlot = null;
        oldModul.m_AssetController = null;
        oldModul.m_ContainingSlotContainer = null;
        Object.Destroy(oldModul.gameObject);

        return modul;
    }

    // A draw modul needs the DrawInteractionControl of its pattern before Init
    private static bool AttachDrawPattern(DrawModul drawModul, InteractionModulBalancingData modulData)
    {
        // An existing interaction control is kept and no pattern is instantiated.
        if (drawModul.m_InteractionControl != null)
        {
            return true;
        }

        if (string.IsNullOrEmpty(modulData.PatternId))
        {
            return false;
        }

        // PatternId is passed as both arguments; the pattern is created under the draw module.
        GameObject pattern = GameObjectMgr.Instance.InstanciatePattern(modulData.PatternId, modulData.PatternId, drawModul.transform);
        if (pattern == null)
        {
            return false;
        }

        // The control may sit on the pattern root or on one of its children.
        drawModul.m_InteractionControl = pattern.GetComponent<DrawInteractionControl>();
        if (drawModul.m_InteractionControl == null)
        {
            drawModul.m_InteractionControl = pattern.GetComponentInChildren<DrawInteractionControl>();
        }

        return drawModul.m_InteractionControl != null;
    }

    // The module of the kitchen object placed at the slot (by SceneMgr.FillScene or by a former action)
    private static IInteractionModul FindModulAtSlot(string slotId)
    {
        if (string.IsNullOrEmpty(slotId))
        {
            return null;
        }

        IInteractionModul movedHere = null;

        // Only active objects are found; modules without an asset controller are skipped.
        foreach (Object found in Object.FindObjectsOfType(typeof(IInteractionModul)))
        {
            IInteractionModul modul = found as IInteractionModul;
            if (modul == null || modul.m_AssetController == null)
            {
                continue;
            }

            // An exact slot match wins at once, compared case-insensitively.
            if (modul.m_ContainedSlot != null && string.Equals(modul.m_ContainedSlot.name, slotId, StringComparison.OrdinalIgnoreCase))
            {
                return modul;
            }

            // an object dragged onto the slot keeps the slot it came from as m_ContainedSlot
            Transform parent = modul.transform.parent;
            // A parent-name match is kept only as a fallback, and only the first one found.
            if (movedHere == null && parent != null && string.Equals(parent.name, slotId, StringComparison.OrdinalIgnoreCase))
            {
                movedHere = modul;
            }
        }

        return movedHere;
    }
}
