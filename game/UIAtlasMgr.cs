using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the UI atlases (menu and game), the fill materials and the FX materials the scene assigns.
/// Game atlases are loaded when first asked for and dropped again when the game goes back to the menu.
/// </summary>
public class UIAtlasMgr : MonoBehaviour
{
	// Assigned by the scene
	public List<UIAtlas> MenuAtlases = new List<UIAtlas>();
	public List<UIAtlas> GameAtlases = new List<UIAtlas>();
	public List<Material> Materials = new List<Material>();
	public List<Material> FXMaterials = new List<Material>();

	// Game atlases currently in use
	private List<UIAtlas> m_LoadedGameAtlases = new List<UIAtlas>();

	public static UIAtlasMgr Instance
	{
		get
		{
			// The instance is stored in ClientInfo, so both always read the same reference.
			return ClientInfo.UIAtlasMgr;
		}

		set
		{
			ClientInfo.UIAtlasMgr = value;
		}
	}

	void Awake()
	{
		// The latest Awake sets the shared instance, and DontDestroyOnLoad keeps the object across
		// scene loads.
		Instance = this;
		DontDestroyOnLoad(Instance.gameObject);
	}

	public bool TryGetAtlas(string atlasName, out UIAtlas atlas)
	{
		// Search order is menu atlases, then game atlases already in use, then the scene's game
		// atlas list.
		atlas = FindByName(MenuAtlases, atlasName);
		if (atlas != null)
		{
			return true;
		}

		atlas = FindByName(m_LoadedGameAtlases, atlasName);
		if (atlas != null)
		{
			return true;
		}

		// A game atlas found here is recorded as in use, so the next lookup finds it one step
		// earlier.
		atlas = FindByName(GameAtlases, atlasName);
		if (atlas != null)
		{
			Debug.Log("UIAtlasMgr: load game atlas " + atlasName);
			m_LoadedGameAtlases.Add(atlas);
			return true;
		}

		Debug.LogWarning("UIAtlasMgr: atlas not found: " + atlasName);
		return false;
	}

	public bool TryGetMaterial(string materialName, out Material material)
	{
		material = FindByName(Materials, materialName);
		return material != null;
	}

	public bool TryGetFXMaterial(string materialName, out Material material)
	{
		material = FindByName(FXMaterials, materialName);
		return material != null;
	}

	/// <summary>
	/// Drops the game atlases, the menu atlases stay.
	/// </summary>
	public void UnloadAtlasesAndLoadMenuAtlases()
	{
		Debug.Log("UIAtlasMgr: unload " + m_LoadedGameAtlases.Count + " game atlases, keep " + MenuAtlases.Count + " menu atlases");
		// After the list is cleared, the next request records a game atlas again.
		// UnloadUnusedAssets frees only assets that nothing still references.
		m_LoadedGameAtlases.Clear();
		Resources.UnloadUnusedAssets();
	}

	private static T FindByName<T>(List<T> source, string objectName) where T : UnityEngine.Object
	{
		if (source == null || string.IsNullOrEmpty(objectName))
		{
			return null;
		}
		foreach (T item in source)
		{
			// Names match case-insensitively, and the first match wins.
			if (item != null && string.Equals(item.name, objectName, StringComparison.OrdinalIgnoreCase))
			{
				return item;
			}
		}
		return null;
	}
}
