/*
 * Removes its game object from the game object manager's registry when the object is destroyed.
 */
using UnityEngine;

public class ButtonInteractionControl:MonoBehaviour
{
	public string ScriptToCall;
	public string MethodToCall;

	private void OnDestroy ()
	{
		GameObjectMgr.Instance.RemoveGameObject (gameObject);
	}
	
}
