using UnityEngine;

/// <summary>
/// The draw tool of the scene, registered as ClientInfo.DrawToolMgr.
/// </summary>
public class DrawToolController : MonoBehaviour
{
	public static DrawToolController Instance
	{
		get
		{
			return ClientInfo.DrawToolMgr;
		}

		set
		{
			ClientInfo.DrawToolMgr = value;
		}
	}

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		// Clear the shared slot only if a newer instance has not already replaced this one.
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
