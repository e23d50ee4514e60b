using UnityEngine;

/// <summary>
/// Root of the Cooktop scene, registered with the SceneMgr as m_Cooktop.
/// </summary>
public class CooktopController : MonoBehaviour
{
	/// <summary>
	/// Registers before the camera refresh so the cooktop is reachable through SceneMgr as soon as
	/// the scene wakes.
	/// </summary>
	void Awake()
	{
		SceneMgr.Instance.m_Cooktop = this;
		if (SceneMgr.Instance.isInMenu)
		{
			this.transform.parent = CoreStateMgr.Instance.SceneRoot;
		}
		CameraMgr.Instance.AddAllCameras();
	}

	void OnDestroy()
	{
		// Clear the slot only if it still points here, so a cooktop registered later stays
		// registered.
		if (SceneMgr.Instance != null && SceneMgr.Instance.m_Cooktop == this)
		{
			SceneMgr.Instance.m_Cooktop = null;
		}
	}
}
