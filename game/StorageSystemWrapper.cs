using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads extension containers (e.g. "Voice", the voice clips) and hands out their assets by name.
/// Handed out by DIContainer.GetStorageSystemWrapper().
/// </summary>
public class StorageSystemWrapper
{
	private Dictionary<string, Object> m_ExtensionObjects = new Dictionary<string, Object>();

	/// <summary>
	/// Loads all assets of the named container (a Resources folder); a coroutine yielding once per asset.
	/// </summary>
	public IEnumerator InitializeExtensionContainer(string containerName)
	{
		Debug.Log("StorageSystemWrapper: loading extension container " + containerName);

		Object[] assets = Resources.LoadAll(containerName);
		int count = 0;
		if (assets != null)
		{
			foreach (Object asset in assets)
			{
				if (asset != null)
				{
					// The indexer replaces an earlier asset with the same name instead of
					// throwing. All containers share this one map.
					m_ExtensionObjects[asset.name] = asset;
					count++;
				}
				// Yields after every entry, null ones included, so registration is spread over
				// frames. LoadAll itself has already run in one go.
				yield return null;
			}
		}

		Debug.Log("StorageSystemWrapper: extension container " + containerName + " loaded with " + count + " assets");
	}

	/// <summary>
	/// A loaded asset by name, null when absent.
	/// </summary>
	public Object GetExtensionObject(string objectName)
	{
		Object asset;
		// A null name returns null here, because a Dictionary lookup would throw on a null key.
		if (objectName != null && m_ExtensionObjects.TryGetValue(objectName, out asset))
		{
			return asset;
		}
		return null;
	}
}
