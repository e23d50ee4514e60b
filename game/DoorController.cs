using UnityEngine;

/// <summary>
/// A door of the kitchen (cabinet, fridge, freezer, oven). A tap on the closed door opens it,
/// a tap on the open door (OpenDoorController) closes it. While a drag and drop module waits behind
/// the closed door, the door shows a guide marker.
/// </summary>
public class DoorController : MonoBehaviour
{
	public Animation m_DoorAnim;
	public BoxCollider m_CloseCollider;
	public OpenDoorController m_OpenDoorCtrl;
	public GameObject m_GuideMarker;

	// the module waiting behind this door
	public DragAndDropModul m_Modul;

	/// <summary>
	/// Recorded in Awake; CloseDoor restores this z, so any z shift while the door is open is
	/// undone.
	/// </summary>
	public float initialZ;

	// the module behind the closed door has not made its own markers yet
	private bool m_ModulMarkersPending;

	private void Awake()
	{
		initialZ = transform.position.z;

		if (m_GuideMarker != null)
		{
			m_GuideMarker.SetActiveRecursively(false);
		}
	}

	// called by NGUI when the closed door is tapped
	private void OnClick()
	{
		if (SceneMgr.Instance.isInMenu)
		{
			return;
		}
		if (CoreStateMgr.Instance.Cooking != null && CoreStateMgr.Instance.Cooking.m_MenuActive)
		{
			return;
		}
		// A disabled close collider marks the door as open.
		if (!m_CloseCollider.enabled)
		{
			// already open
			return;
		}

		OpenDoor();
	}

	private void OpenDoor()
	{
		Debug.Log("DoorController: open " + gameObject.name);

		m_DoorAnim.Play("Open");
		m_CloseCollider.enabled = false;
		m_OpenDoorCtrl.Activate();

		if (CoreStateMgr.Instance.m_KitchenController != null)
		{
			CoreStateMgr.Instance.m_KitchenController.DoorOpend(this);
		}

		ShowGuideMarker(false);

		// the module behind the door shows its own markers now
		if (m_ModulMarkersPending && IsModulWaiting())
		{
			m_Modul.EnableMarker();
		}
		m_ModulMarkersPending = false;
	}

	/// <summary>
	/// Closes the door (another door got opened, or the player closed it).
	/// </summary>
	public void CloseDoor()
	{
		Debug.Log("DoorController: close " + gameObject.name);

		m_DoorAnim.Play("Close");
		m_CloseCollider.enabled = true;
		m_OpenDoorCtrl.Deactivate();
		transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

		// Closing may show the guide marker again if the module behind the door is still
		// unfinished.
		RefreshMarker();
	}

	/// <summary>
	/// The player tapped the open door: close it and tell the kitchen.
	/// </summary>
	public void CloseDoorManual()
	{
		CloseDoor();

		KitchendDoorController kitchen = CoreStateMgr.Instance.m_KitchenController;
		if (kitchen != null)
		{
			int doorIndex = kitchen.GetDoorIndex(this);
			// A door the kitchen does not know (a negative index) leaves m_DoorOpen unchanged.
			if (doorIndex >= 0 && doorIndex < kitchen.m_DoorOpen.Length)
			{
				kitchen.m_DoorOpen[doorIndex] = false;
			}
		}
	}

	/// <summary>
	/// A drag and drop module waits behind this door: keep it and show the guide marker.
	/// </summary>
	public void EnableGuideMarker(DragAndDropModul modul)
	{
		m_Modul = modul;
		m_ModulMarkersPending = true;
		RefreshMarker();
	}

	/// <summary>
	/// Shows the guide marker when a module waits behind the closed door and guide markers are on.
	/// </summary>
	public void RefreshMarker()
	{
		// The marker shows only while the module is unfinished, the door is closed and guide
		// markers are on.
		bool show = IsModulWaiting() && m_CloseCollider.enabled && GuideMarkersOn();
		ShowGuideMarker(show);
	}

	private bool IsModulWaiting()
	{
		return m_Modul != null && !m_Modul.m_IsDone;
	}

	private static bool GuideMarkersOn()
	{
		string setting = ProfileMgr<Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings;
		// A profile with no stored setting counts as having markers on.
		return setting == null || setting.Equals(GuidMarkerSetting.On.ToString());
	}

	private void ShowGuideMarker(bool show)
	{
		if (m_GuideMarker != null)
		{
			m_GuideMarker.SetActiveRecursively(show);
		}
	}
}
