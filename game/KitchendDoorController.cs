/*
 * Tracks which kitchen door is open so that at most one stays open, and routes drag-and-drop
 * modules to doors by their parent's name. m_DoorOpen runs parallel to m_Doors, so every method
 * indexes both with the same position.
 */
using UnityEngine;
using System.Collections.Generic;


public class KitchendDoorController : MonoBehaviour {
  public List<DoorController> m_Doors;
  public bool[] m_DoorOpen;

  /// <summary>
  /// Registers with CoreStateMgr and sizes m_DoorOpen to match m_Doors, so the doors must be
  /// assigned before Awake.
  /// </summary>
  void Awake() {
  
    CoreStateMgr.Instance.m_KitchenController = this;

    m_DoorOpen = new bool[m_Doors.Count];
    for (int i = 0; i < m_DoorOpen.Length; i++) {
      m_DoorOpen[i] = false;
    }
  }

  /// <summary>
  /// ctrl must be in m_Doors; otherwise IndexOf gives -1 and the array write throws. Every open
  /// door, including ctrl if it is already open, is closed before ctrl is marked open.
  /// </summary>
  public void DoorOpend(DoorController ctrl) {
    int doorIndex = m_Doors.IndexOf(ctrl);
    for (int i = 0; i < m_DoorOpen.Length; i++) {
      if (m_DoorOpen[i]) {
        m_Doors[i].CloseDoor();
        m_DoorOpen[i] = false;
      }
    }
    m_DoorOpen[doorIndex] = true;
  }
  public bool IsDoorClosed(DoorController ctrl) {
    int doorIndex = m_Doors.IndexOf(ctrl);
    return !m_DoorOpen[doorIndex];
  }


  public int GetDoorIndex(DoorController ctrl) {
    return m_Doors.IndexOf(ctrl);
  }

  /// <summary>
  /// Clears the module and destroys the guide marker on every door except ctrl.
  /// </summary>
  public void DisableOtherMarker(DoorController ctrl) {
    foreach (DoorController d in m_Doors) {
      if (d != ctrl) {
        d.m_Modul = null;
        Destroy(d.m_GuideMarker);
      }
    }
  }

  public void SetModul(DragAndDropModul modul) {
    string name = modul.transform.parent.gameObject.name;
    Debug.Log(name);
    // Parent name prefixes map to fixed door positions: Cabinet1_ to Cabinet4_ go to 0 to 3,
    // Freezer_ to 4, Fridge_ to 5 and Oven_ to 6; any other name changes nothing.
    if (name.StartsWith("Freezer_")) {
      m_Doors[4].m_Modul = modul;
    } else if (name.StartsWith("Fridge_")) {
      m_Doors[5].m_Modul = modul;
    } else if (name.StartsWith("Cabinet1_")) {
      m_Doors[0].m_Modul = modul;
    } else if (name.StartsWith("Cabinet2_")) {
      m_Doors[1].m_Modul = modul;
    } else if (name.StartsWith("Cabinet3_")) {
      m_Doors[2].m_Modul = modul;
    } else if (name.StartsWith("Cabinet4_")) {
      m_Doors[3].m_Modul = modul;
    } else if (name.StartsWith("Oven_")) {
      m_Doors[6].m_Modul = modul;
    }
  }

  /// <summary>
  /// Index 6 is the door that SetModul fills for Oven_ modules.
  /// </summary>
  public void CloseOvenDoor() {
    if (m_DoorOpen[6]) {
      m_DoorOpen[6] = false;
      m_Doors[6].CloseDoor();
    }
  }

  public void CloseFridge() {
    // Closes indices 4 and 5 (the Freezer_ and Fridge_ doors) step by step instead of calling
    // CloseDoor: it re-enables the close collider, deactivates the open controller, queues Close
    // and restores the door's initial z.
    if (m_DoorOpen[4]) {

      m_Doors[4].m_CloseCollider.enabled = true;
      m_Doors[4].m_OpenDoorCtrl.Deactivate();
      m_Doors[4].m_DoorAnim.PlayQueued("Close");
      m_Doors[4].transform.position = new Vector3(m_Doors[4].transform.position.x, m_Doors[4].transform.position.y, m_Doors[4].initialZ);
      m_DoorOpen[4] = false;
    }

    if (m_DoorOpen[5]) {
      m_Doors[5].m_CloseCollider.enabled = true;
      m_Doors[5].m_OpenDoorCtrl.Deactivate();
      m_Doors[5].m_DoorAnim.PlayQueued("Close");
      m_Doors[5].transform.position = new Vector3(m_Doors[5].transform.position.x, m_Doors[5].transform.position.y, m_Doors[5].initialZ);
      m_DoorOpen[5] = false;
    }
  }
}
