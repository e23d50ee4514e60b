/*
 * Passes a click to the core state manager: the full-version flow if PremiumButton is set,
 * otherwise the Facebook handler.
 */
using UnityEngine;

public class FaceBookPremiumButtonScript : MonoBehaviour
{
    public bool PremiumButton;
	
	public void OnClick()
	{
        if (PremiumButton)
        {
            CoreStateMgr.Instance.OnFullVersionKlicked();
        }
        else
        {
            CoreStateMgr.Instance.OnFaceBookButtonPressed();
        }
	}
}
