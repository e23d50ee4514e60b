/*
 * On Awake, registers as SceneMgr's worktop, moves under the scene root while in the menu and
 * refreshes cameras; clears the registration on destroy.
 */
using UnityEngine;


public class WorktopController : MonoBehaviour {

  void Awake() {
    SceneMgr.Instance.m_Worktop = this;
    if (SceneMgr.Instance.isInMenu) {
      this.transform.parent = CoreStateMgr.Instance.SceneRoot;
    }
    CameraMgr.Instance.AddAllCameras();
  }

  void OnDestroy() {
    SceneMgr.Instance.m_Worktop = null;
  }
}
