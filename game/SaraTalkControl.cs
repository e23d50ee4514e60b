using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves Sara's mouth while her voice plays: the AudioMgr sets m_EnableTalk when the voice starts,
/// the mouth sprites alternate until the voice source stops.
/// </summary>
public class SaraTalkControl : MonoBehaviour
{
	// set by the AudioMgr when the voice clip starts
	public bool m_EnableTalk;

	// all sprites of Sara (they take the atlas of her outfit) and the ones of her mouth
	public List<UISprite> m_SaraSprites = new List<UISprite>();
	public List<UISprite> m_MouthSprites = new List<UISprite>();

	public string m_MouthClosedSpriteName = string.Empty;
	public string m_MouthOpenSpriteName = string.Empty;

	public float m_RepeatTime = 0.15f;

	private bool m_MouthOpen;

	/// <summary>
	/// Prepares Sara for the next voice: ident of the text, standard = voice of the standard set.
	/// </summary>
	public void Init(string ident, bool standard)
	{
		// Ends any mouth movement left over from the previous voice.
		StopTalking();
		Debug.Log("SaraTalkControl: Init " + ident + (standard ? " (standard voice)" : string.Empty));
	}

	/// <summary>
	/// Puts Sara's sprites back into place: standard outfit, or the outfit of the current cookbook, mouth closed.
	/// </summary>
	public void RefreshSarahSprites(bool standard = false)
	{
		UIAtlas atlas;
		// Without the atlas the sprites keep their current one, but the mouth is still closed.
		if (UIAtlasMgr.Instance != null && UIAtlasMgr.Instance.TryGetAtlas(GetSaraAtlasName(standard), out atlas))
		{
			foreach (UISprite sprite in m_SaraSprites)
			{
				if (sprite != null)
				{
					sprite.atlas = atlas;
				}
			}
		}

		StopTalking();
	}

	private static string GetSaraAtlasName(bool standard)
	{
		// Any other cookbook, no cookbook or the standard outfit uses the atlas "Sara".
		if (!standard && RecipeMgr.m_ActualCookBook != null)
		{
			string nameId = RecipeMgr.m_ActualCookBook.NameId;
			if (nameId.Equals("gen_lbl_cookbook_italy") || nameId.Equals("gen_lbl_cookbook_mexican"))
			{
				return "Sara_ItalianAndMexican";
			}
			if (nameId.Equals("gen_lbl_cookbook_xmas"))
			{
				return "Sara_Christmas";
			}
		}
		return "Sara";
	}

	private void Update()
	{
		if (!m_EnableTalk)
		{
			return;
		}

		// A missing AudioMgr counts as the voice being over.
		if (AudioMgr.Instance == null || !AudioMgr.Instance.m_SoundSource.isPlaying)
		{
			// the voice is over
			StopTalking();
		}
		else if (!IsInvoking("SwitchMouth"))
		{
			// The IsInvoking check keeps a single repeating invoke; the first switch comes at
			// once, so the mouth opens on the first frame.
			InvokeRepeating("SwitchMouth", 0.0f, m_RepeatTime);
		}
	}

	private void StopTalking()
	{
		m_EnableTalk = false;
		CancelInvoke("SwitchMouth");
		SetMouth(false);
	}

	private void SwitchMouth()
	{
		SetMouth(!m_MouthOpen);
	}

	private void SetMouth(bool open)
	{
		m_MouthOpen = open;
		string spriteName = open ? m_MouthOpenSpriteName : m_MouthClosedSpriteName;
		// The open state still flips, but with no sprite name the sprites are left as they are.
		if (string.IsNullOrEmpty(spriteName))
		{
			return;
		}

		foreach (UISprite sprite in m_MouthSprites)
		{
			if (sprite != null)
			{
				sprite.spriteName = spriteName;
				sprite.MakePixelPerfect();
			}
		}
	}
}
