/*
 * Marks a worktop slot and flags whether it is a tool slot.
 */
using UnityEngine;


[AddComponentMenu("Bellanor/Controller/WorktopSlotController")]
public class WorktopSlotController : MonoBehaviour {

  public bool m_IsToolSlot;

  void Awake() {
   
  }
}
