/*
 * Renders the attached camera once into a temporary render texture sized from half the target's
 * world scale, and shows that texture as the main texture of the target's renderer. Enabling
 * allocates the texture and sets up a single render for the next Update. Disabling releases it.
 * Regaining focus or resuming sets a shared scene flag. Update answers that flag by releasing and
 * reallocating the texture and rendering once more.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class BlurCameraScript : MonoBehaviour
{
	public Transform m_BlurTarget;

	private bool m_RenderNew;
	private Camera m_RenderCamera;
	private bool m_UseSmallFormat = false;

	private bool m_FirstTime = true;

	private void OnEnable ()
	{
		// Each scale component is truncated to int before halving, so a target scaled 1024 by 768
		// gets a 512 by 384 texture.
		m_RT = RenderTexture.GetTemporary ((int)m_BlurTarget.lossyScale.x / 2, (int) m_BlurTarget.lossyScale.y / 2, 0,
		                                   m_UseSmallFormat
			                                   ? RenderTextureFormat.RGB565
			                                   : RenderTextureFormat.Default);
		m_RT.Create ();
		m_RenderNew = true;

		AudioMgr.Instance.PlayWorkingSoundOneShot ("screen foggy");
	}

	private void OnDisable ()
	{
		RenderTexture.ReleaseTemporary (m_RT);
	}

	// Use this for initialization
	void Awake ()
	{
		m_RenderCamera = GetComponent<Camera> ();
		m_UseSmallFormat = SystemInfo.SupportsRenderTextureFormat (RenderTextureFormat.RGB565);
	}

	private void Start ()
	{
	}

	private void RenderAgain ()
	{
		GetComponent<Camera>().Render ();
	}

	private void Update ()
	{
		if (SceneMgr.Instance.StartBlurTexture)
		{
			OnDisable ();
			OnEnable ();
			SceneMgr.Instance.StartBlurTexture = false;
		}

		if (!m_RenderNew) return;
		if (m_RT != null && m_RT.IsCreated ())
		{
			m_RenderCamera.targetTexture = m_RT;
			m_BlurTarget.GetComponent<Renderer>().material.mainTexture = m_RT;
			m_RenderCamera.Render ();
			m_RenderNew = false;
		}
	}
	private RenderTexture m_RT;

	void OnApplicationFocus (bool focused)
	{
		if (focused)
			SceneMgr.Instance.StartBlurTexture = true;
	}

	void OnApplicationPause (bool paused)
	{
		if (!paused)
			SceneMgr.Instance.StartBlurTexture = true;
	}

	
	private int i;
}
