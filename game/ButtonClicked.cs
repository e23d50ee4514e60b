using UnityEngine;

public class ButtonClicked : MonoBehaviour {
	public GameObject m_GameObjectToCall;
	public string m_ScriptToCall;
	public string m_MethodToCall;
	
	// called by NGUI when button is clicked
	void OnClick()
	{
		// The target method is found by name at run time, so renaming it breaks the button.
		MonoBehaviour tempObj = (MonoBehaviour) m_GameObjectToCall.GetComponent(m_ScriptToCall) as MonoBehaviour;
		tempObj.Invoke( m_MethodToCall, 0f);
	}
}
