using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives the z position of objects by tag (e.g. "DraggedObject", "InteractionGuides"), from the table the scene sets.
/// </summary>
public class ZOffsetMgr : MonoBehaviour
{
	[Serializable]
	public class ZOffsetByTag
	{
		public string Tag;
		public float ZOffset;
	}

	// Assigned by the scene
	public List<ZOffsetByTag> ZOffsets = new List<ZOffsetByTag>();

	public static ZOffsetMgr Instance
	{
		get
		{
			return ClientInfo.ZOffsetMgr;
		}

		set
		{
			ClientInfo.ZOffsetMgr = value;
		}
	}

	void Awake()
	{
		Instance = this;
		// Kept across level loads, so Instance stays set after a scene change.
		DontDestroyOnLoad(Instance.gameObject);
	}

	/// <summary>
	/// The first entry with the tag wins when tags repeat, and null entries are skipped. An unknown
	/// tag logs a warning and gives 0.
	/// </summary>
	public float GetZOffsetByTag(string tag)
	{
		foreach (ZOffsetByTag entry in ZOffsets)
		{
			if (entry != null && entry.Tag == tag)
			{
				return entry.ZOffset;
			}
		}

		Debug.LogWarning("ZOffsetMgr: no z offset for tag " + tag);
		return 0.0f;
	}
}
