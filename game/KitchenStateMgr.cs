using UnityEngine;

/// <summary>
/// Root of the Kitchen scene, registered with the SceneMgr as m_Kitchen.
/// </summary>
public class KitchenStateMgr : MonoBehaviour
{
	void Awake()
	{
		SceneMgr.Instance.m_Kitchen = this;
		if (SceneMgr.Instance.isInMenu)
		{
			this.transform.parent = CoreStateMgr.Instance.SceneRoot;
		}
		CameraMgr.Instance.AddAllCameras();
	}

	void OnDestroy()
	{
		// SceneMgr may already be gone at shutdown; clear only this object's own registration.
		if (SceneMgr.Instance != null && SceneMgr.Instance.m_Kitchen == this)
		{
			SceneMgr.Instance.m_Kitchen = null;
		}
	}
}
