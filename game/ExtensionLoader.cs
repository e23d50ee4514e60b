using UnityEngine;
using System.Collections;

/// <summary>
/// Start runs as a coroutine, so the done message waits for the Voice container to finish loading.
/// </summary>
public class ExtensionLoader : MonoBehaviour
{
	// Use this for initialization
	IEnumerator Start()
	{
		// Make this indie to the loadingscreenes by DontDestroyOnLoad
		DontDestroyOnLoad(gameObject);

		Debug.Log("Loading Extension Object startet");

		// Start loading the assetBundles
		yield return StartCoroutine(DIContainer.GetStorageSystemWrapper().InitializeExtensionContainer("Voice"));

		// Finished...
		Debug.Log("Loading Extension Object done");
	}
}
