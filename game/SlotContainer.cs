using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the slots (WorktopSlotController, its children) that kitchen objects are placed into.
/// Slots of a dish carry the dish's id in their names ("Dish_05_" + base name).
/// </summary>
public class SlotContainer : MonoBehaviour
{
    public List<WorktopSlotController> Slots = new List<WorktopSlotController>();

    // names the slots had before SetSlotNames
    private Dictionary<Transform, string> m_BaseNames = new Dictionary<Transform, string>();

    void Awake()
    {
        // The fallback runs only when the scene assigned no slots, and it looks only at direct
        // children, not deeper descendants.
        if (Slots == null || Slots.Count == 0)
        {
            // not assigned by the scene: the slots are the children of the container
            Slots = new List<WorktopSlotController>();
            foreach (Transform child in transform)
            {
                WorktopSlotController slot = child.GetComponent<WorktopSlotController>();
                if (slot != null)
                {
                    Slots.Add(slot);
                }
            }
        }
    }

    /// <summary>
    /// The slot with this name (case-insensitive).
    /// </summary>
    public bool TryGetSlot(string slotId, out Transform slotTransform)
    {
        slotTransform = null;
        // A null or empty id finds nothing, and slotTransform stays null.
        if (string.IsNullOrEmpty(slotId))
        {
            return false;
        }

        foreach (WorktopSlotController slot in Slots)
        {
            // Returns the first match, so a second slot whose name differs only in case is never
            // found.
            if (slot != null && string.Equals(slot.name, slotId, StringComparison.OrdinalIgnoreCase))
            {
                slotTransform = slot.transform;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Names the slots (and the FX slots of the dish holding this container) after the dish: "Dish_05_" + base name.
    /// </summary>
    public void SetSlotNames(KitchenObjectBalancingData kob)
    {
        // The "00" format pads the id to at least two digits: id 5 gives "Dish_05_", and id 123
        // stays "Dish_123_".
        string prefix = "Dish_" + kob.ObjectId.ToString("00") + "_";

        foreach (WorktopSlotController slot in Slots)
        {
            SetSlotName(slot, prefix);
        }

        ItemAssetController dish = GetDishAsset();
        if (dish != null)
        {
            foreach (WorktopSlotController fxSlot in dish.FXSlots)
            {
                SetSlotName(fxSlot, prefix);
            }
        }

        Debug.Log("SlotContainer: slot names set for " + prefix);
    }

    private void SetSlotName(WorktopSlotController slot, string prefix)
    {
        if (slot == null)
        {
            return;
        }

        string baseName;
        // The first name seen is kept as the base, so setting names again for another dish gives
        // "Dish_07_Base", not "Dish_07_Dish_05_Base".
        if (!m_BaseNames.TryGetValue(slot.transform, out baseName))
        {
            baseName = slot.name;
            m_BaseNames.Add(slot.transform, baseName);
        }
        slot.name = prefix + baseName;
    }

    // the ItemAssetController of the dish this container belongs to
    private ItemAssetController GetDishAsset()
    {
        // Starts at the container's own transform, then walks up through every parent to the root.
        Transform current = transform;
        while (current != null)
        {
            ItemAssetController asset = current.GetComponent<ItemAssetController>();
            if (asset != null)
            {
                return asset;
            }
            current = current.parent;
        }
        return null;
    }
}
