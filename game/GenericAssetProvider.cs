using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds links to assets by name (e.g. the replacement fonts of a language), until the links are removed
/// so the assets can be unloaded.
/// </summary>
public class GenericAssetProvider : MonoBehaviour
{
	// Assigned by the scene
	public List<UnityEngine.Object> Assets = new List<UnityEngine.Object>();

	public bool ContainsAsset(string assetName)
	{
		// Silent lookup; GetObject logs a warning on a miss.
		return GetAsset(assetName) != null;
	}

	public UnityEngine.Object GetObject(string assetName)
	{
		UnityEngine.Object asset = GetAsset(assetName);
		if (asset == null)
		{
			Debug.LogWarning("GenericAssetProvider: asset not found: " + assetName);
		}
		return asset;
	}

	/// <summary>
	/// Number of assets still linked (which RemoveAssetLinks would free).
	/// </summary>
	public int GetAssetsToUnloadCount()
	{
		int count = 0;
		foreach (UnityEngine.Object asset in Assets)
		{
			// Destroyed or unassigned entries are not counted.
			if (asset != null)
			{
				count++;
			}
		}
		return count;
	}

	public void RemoveAssetLinks()
	{
		Debug.Log("GenericAssetProvider: remove " + GetAssetsToUnloadCount() + " asset links");
		// Only the list's references are dropped; nothing is unloaded here.
		Assets.Clear();
	}

	private UnityEngine.Object GetAsset(string assetName)
	{
		foreach (UnityEngine.Object asset in Assets)
		{
			// Names match ignoring case and the first match wins.
			if (asset != null && string.Equals(asset.name, assetName, StringComparison.OrdinalIgnoreCase))
			{
				return asset;
			}
		}
		return null;
	}
}
