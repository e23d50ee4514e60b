using UnityEngine;

/// <summary>
/// The blender on the worktop: its button starts the blending animation and sound.
/// </summary>
public class BlenderAnimationController : MonoBehaviour
{
	public Animation m_BlenderAnim;
	public string m_AnimationName = "Blend";
	public string m_SoundName = "blender";

	private void Awake()
	{
		if (m_BlenderAnim == null)
		{
			m_BlenderAnim = GetComponent<Animation>();
		}
	}

	/// <summary>
	/// Stop first so a repeated tap restarts the animation from its beginning. An empty sound name
	/// plays no sound.
	/// </summary>
	public void BlenderButtonTabed()
	{
		Debug.Log("BlenderAnimationController: button tabed");

		if (m_BlenderAnim != null)
		{
			m_BlenderAnim.Stop();
			m_BlenderAnim.Play(m_AnimationName);
		}

		if (!string.IsNullOrEmpty(m_SoundName))
		{
			AudioMgr.Instance.PlayWorkingSoundOneShot(m_SoundName);
		}
	}
}
