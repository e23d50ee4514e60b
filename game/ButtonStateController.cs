using UnityEngine;

/// <summary>
/// An appliance with a main and a low button (e.g. the mixer): each tap switches its button on or off
/// (the other one goes off) and the appliance runs the matching animation.
/// The buttons' interaction modules call ButtonMainTabed / ButtonLowTabed (by name too).
/// </summary>
public class ButtonStateController : MonoBehaviour
{
	public UISprite m_MainButton;
	public UISprite m_LowButton;

	// sprite names without the "_On"/"_Off" state
	public string m_MainButtonSpriteName = "Button_Main";
	public string m_LowButtonSpriteName = "Button_Low";

	public Animation m_ApplianceAnim;
	public string m_MainAnimationName = "Main";
	public string m_LowAnimationName = "Low";

	public bool m_MainOn;
	public bool m_LowOn;

	/// <summary>
	/// At most one button is on. Tapping the lit one switches it off, leaving both off and stopping
	/// the animation.
	/// </summary>
	public void ButtonMainTabed()
	{
		m_MainOn = !m_MainOn;
		if (m_MainOn)
		{
			m_LowOn = false;
		}
		Debug.Log("ButtonStateController: main " + (m_MainOn ? "on" : "off"));
		RefreshState();
	}

	public void ButtonLowTabed()
	{
		m_LowOn = !m_LowOn;
		if (m_LowOn)
		{
			m_MainOn = false;
		}
		Debug.Log("ButtonStateController: low " + (m_LowOn ? "on" : "off"));
		RefreshState();
	}

	private void RefreshState()
	{
		SetButtonSprite(m_MainButton, m_MainButtonSpriteName, m_MainOn);
		SetButtonSprite(m_LowButton, m_LowButtonSpriteName, m_LowOn);

		if (m_ApplianceAnim != null)
		{
			if (m_MainOn)
			{
				m_ApplianceAnim.Play(m_MainAnimationName);
			}
			else if (m_LowOn)
			{
				m_ApplianceAnim.Play(m_LowAnimationName);
			}
			else
			{
				m_ApplianceAnim.Stop();
			}
		}
	}

	/// <summary>
	/// For example, "Button_Main" turned on becomes "Button_Main_On". MakePixelPerfect sizes the
	/// sprite to the new image, and a missing sprite is skipped.
	/// </summary>
	private static void SetButtonSprite(UISprite sprite, string baseName, bool on)
	{
		if (sprite == null)
		{
			return;
		}
		sprite.spriteName = baseName + (on ? "_On" : "_Off");
		sprite.MakePixelPerfect();
	}
}
