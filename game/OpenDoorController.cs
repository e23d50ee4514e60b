/*
 * Enables a collider while its door is open so that a click on it closes the door manually;
 * Deactivate disables it again.
 */
using UnityEngine;

public class OpenDoorController : MonoBehaviour {
  public BoxCollider m_OpenCollider;
  public DoorController m_DoorController;
  public bool m_DoorOpen;

  public void Activate() {
    this.m_OpenCollider.enabled = true;
    m_DoorOpen = true;
  }

  public void Deactivate() {
    this.m_OpenCollider.enabled = false;
    m_DoorOpen = false;
  }

  void OnClick() {
    if (m_DoorOpen) {
      m_DoorController.CloseDoorManual();
    }
  }
}
