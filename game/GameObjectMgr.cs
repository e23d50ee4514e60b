/*
 * Looks up objects from the scene-assigned lists by name and clones them. Each lookup compares
 * object names ignoring case and returns the first match. Instanciate clones the found prefab,
 * renames and parents it, resets its local position and scale, and adds it to the tracked list
 * after dropping destroyed entries. Awake publishes the component through ClientInfo.GameObjectMgr
 * and keeps it across level loads, which is how the static helpers reach it through Instance. The
 * target-slot lookup searches the given SlotContainer first and only then scans every
 * SlotContainer in the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the prefabs, patterns, slices, cooking effects, interaction modules and guides the scene assigns,
/// instanciates them by name and keeps track of the instanciated objects.
/// </summary>
public class GameObjectMgr : MonoBehaviour
{
	// Assigned by the scene
	public List<GameObject> Prefabs = new List<GameObject>();
	public List<GameObject> Patterns = new List<GameObject>();
	public List<GameObject> SlicesPrefabs = new List<GameObject>();
	public List<GameObject> CookingEffects = new List<GameObject>();
	public List<InteractionModulData> InteractionModules = new List<InteractionModulData>();
	public List<InteractionGuideData> InteractionGuides = new List<InteractionGuideData>();
	public List<AnimationClip> BaseClips = new List<AnimationClip>();

	public float FadeOutTimeInSec = 1.0f;

	// Objects instanciated through this manager
	private List<GameObject> m_InstanciatedObjects = new List<GameObject>();

	public static GameObjectMgr Instance
	{
		get
		{
			return ClientInfo.GameObjectMgr;
		}

		set
		{
			ClientInfo.GameObjectMgr = value;
		}
	}

	void Awake()
	{
		// The setter writes ClientInfo, so a later GameObjectMgr's Awake replaces the published
		// instance; DontDestroyOnLoad keeps this object and its lists alive through level loads.
		Instance = this;
		DontDestroyOnLoad(Instance.gameObject);
	}

	#region Instanciation

	public GameObject InstanciatePrefab(string prefabName, string name, Transform parent)
	{
		return Instanciate(Prefabs, "Prefab", prefabName, name, parent);
	}

	public GameObject InstanciatePattern(string patternName, string name, Transform parent)
	{
		return Instanciate(Patterns, "Pattern", patternName, name, parent);
	}

	public GameObject InstanciateSlicesPrefab(string slicesName, string name, Transform parent)
	{
		return Instanciate(SlicesPrefabs, "Slices prefab", slicesName, name, parent);
	}

	private GameObject Instanciate(List<GameObject> source, string kind, string prefabName, string name, Transform parent)
	{
		// FindByName returns null for a null list or an empty name. Otherwise "TOMATO" finds a
		// prefab named "Tomato", and when two names match, the earlier list entry wins.
		GameObject prefab = FindByName(source, prefabName);
		if (prefab == null)
		{
			Debug.LogError("GameObjectMgr: " + kind + " not found: " + prefabName);
			return null;
		}

		GameObject instance = (GameObject)Instantiate(prefab);
		instance.name = name;
		// With a null parent the clone stays at the scene root, so the resets below then act in
		// world space.
		if (parent != null)
		{
			instance.transform.parent = parent;
		}
		// The reset comes after parenting, so the clone sits at its parent's origin at unit scale
		// whatever transform the prefab carried.
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localScale = Vector3.one;

		// Unity objects destroyed without a RemoveGameObject call compare equal to null, so they
		// are pruned here before each add.
		m_InstanciatedObjects.RemoveAll(o => o == null);
		m_InstanciatedObjects.Add(instance);

		Debug.Log("GameObjectMgr: instanciated " + kind + " " + prefabName + " as " + name);
		return instance;
	}

	/// <summary>
	/// Forgets a tracked object (called by the objects when they get destroyed).
	/// </summary>
	public void RemoveGameObject(GameObject go)
	{
		m_InstanciatedObjects.Remove(go);
	}

	#endregion

	#region Lookups

	public bool TryGetInteractionModul(InteractionModulTypes modulType, out IInteractionModul modul)
	{
		modul = null;
		// Entries without a module are skipped, so a later entry of the same type can still match.
		foreach (InteractionModulData data in InteractionModules)
		{
			if (data != null && data.ModulType == modulType && data.InteractionModul != null)
			{
				modul = data.InteractionModul;
				return true;
			}
		}
		return false;
	}

	public bool TryGetCookingEffect(string effectName, out GameObject effect)
	{
		effect = FindByName(CookingEffects, effectName);
		return effect != null;
	}

	public bool ContainsPrefab(string prefabName)
	{
		return FindByName(Prefabs, prefabName) != null;
	}

	private static GameObject FindByName(List<GameObject> source, string objectName)
	{
		if (source == null || string.IsNullOrEmpty(objectName))
		{
			return null;
		}
		foreach (GameObject go in source)
		{
			if (go != null && string.Equals(go.name, objectName, StringComparison.OrdinalIgnoreCase))
			{
				return go;
			}
		}
		return null;
	}

	#endregion

	#region Static helpers

	/// <summary>
	/// The prefab of the kitchen object: its own asset when held, else the generic prefab of its type.
	/// </summary>
	public static string GetKitchenObjectPrefabName(KitchenObjectBalancingData kob)
	{
		// When Instance is null or AssetId is not among Prefabs, the type's enum name is used
		// instead: a Dish without its own prefab yields "Dish".
		if (Instance != null && Instance.ContainsPrefab(kob.AssetId))
		{
			return kob.AssetId;
		}
		return kob.Type.ToString();
	}

	public static string GetKitchenObjectName(int objectId)
	{
		// The id is padded to two digits: 7 gives "KitchenObject_07", while 123 gives
		// "KitchenObject_123".
		return "KitchenObject_" + objectId.ToString("00");
	}

	/// <summary>
	/// Dishes are containers, everything else can be interacted with; the children take the same layer.
	/// </summary>
	public static void SetKitchenObjectLayer(GameObject go, KitchenObjectBalancingData kob)
	{
		if (go == null || kob == null)
		{
			Debug.LogError("GameObjectMgr: SetKitchenObjectLayer without object");
			return;
		}

		int layer;
		if (kob.Type == KitchenObjectType.Dish || kob.Type == KitchenObjectType.DishTool)
		{
			layer = LayerMask.NameToLayer("Containers");
		}
		else
		{
			layer = LayerMask.NameToLayer("InteractingObject");
		}

		go.layer = layer;
		// Passing true includes inactive children, and go's own transform is part of the result,
		// so the root and every descendant get the layer.
		foreach (Transform child in go.GetComponentsInChildren<Transform>(true))
		{
			child.gameObject.layer = layer;
		}
	}

	public static WorktopSlotController GetTargetSlot(InteractionModulBalancingData balancing, SlotContainer container)
	{
		return FindTargetSlot(balancing, container);
	}

	public static WorktopSlotController GetTargetGuideSlot(InteractionModulBalancingData balancing, SlotContainer container)
	{
		// This lookup and GetTargetSlot run the same search, so they return the same slot.
		return FindTargetSlot(balancing, container);
	}

	/// <summary>
	/// The slot named balancing.TargetSlotId: first in the given container, then in every container of the scene.
	/// </summary>
	private static WorktopSlotController FindTargetSlot(InteractionModulBalancingData balancing, SlotContainer container)
	{
		if (balancing == null || string.IsNullOrEmpty(balancing.TargetSlotId))
		{
			Debug.LogError("GameObjectMgr: no target slot id");
			return null;
		}

		WorktopSlotController slot = FindSlotInContainer(container, balancing.TargetSlotId);
		if (slot != null)
		{
			return slot;
		}

		// In the scene-wide fallback the given container is searched a second time, and a slot
		// name found in several containers resolves to whichever container FindObjectsOfType
		// returns first.
		foreach (SlotContainer sceneContainer in FindObjectsOfType(typeof(SlotContainer)))
		{
			slot = FindSlotInContainer(sceneContainer, balancing.TargetSlotId);
			if (slot != null)
			{
				return slot;
			}
		}

		Debug.LogError("GameObjectMgr: target slot not found: " + balancing.TargetSlotId);
		return null;
	}

	private static WorktopSlotController FindSlotInContainer(SlotContainer container, string slotId)
	{
		if (container == null || container.Slots == null)
		{
			return null;
		}
		foreach (WorktopSlotController slot in container.Slots)
		{
			// A slot matches when its GameObject name equals TargetSlotId, ignoring case.
			if (slot != null && string.Equals(slot.name, slotId, StringComparison.OrdinalIgnoreCase))
			{
				return slot;
			}
		}
		return null;
	}

	#endregion
}
