using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one score of the result screen (a part or the whole recipe): name, score counted up to its value
/// and a star for each threshold passed.
/// </summary>
public class ScoreControl : MonoBehaviour
{
	// object with the Animation ("Enter"/"Leave") of this score
	public GameObject AnimationRoot;

	public UILabel m_NameLabel;
	public UILabel m_ScoreLabel;
	public List<UISprite> m_Stars = new List<UISprite>();

	public string m_FilledSpriteName = "Star_Filled";
	public float m_CountTimeInSec = 1.0f;

	private float m_Score;
	private List<float> m_Thresholds = new List<float>();

	public void SetScores(string scoreName, float score, List<float> thresholds)
	{
		m_Score = score;
		// A copy, so later changes to the caller's list do not affect the stars; null means no
		// star fills.
		m_Thresholds = (thresholds != null) ? new List<float>(thresholds) : new List<float>();

		if (m_NameLabel != null)
		{
			m_NameLabel.text = scoreName;
		}
		// Only sets the label back to 0; stars already filled are never emptied by ShowScore.
		ShowScore(0.0f);
	}

	/// <summary>
	/// Shows the score and counts it up (at once when instant), then calls onDone.
	/// </summary>
	public void StartShowScores(Action onDone, bool instant)
	{
		if (!gameObject.active)
		{
			gameObject.SetActive(true);
		}

		Animation anim = (AnimationRoot != null) ? AnimationRoot.GetComponent<Animation>() : null;
		if (anim != null)
		{
			anim.Play("Enter");
		}

		if (instant)
		{
			ShowScore(m_Score);
			if (onDone != null)
			{
				onDone();
			}
		}
		else
		{
			// Counting waits for the Enter clip so it starts once the panel is in.
			float delay = (anim != null && anim.GetClip("Enter") != null) ? anim.GetClip("Enter").length : 0.0f;
			StartCoroutine(CountScore(delay, onDone));
		}
	}

	private IEnumerator CountScore(float delay, Action onDone)
	{
		if (delay > 0.0f)
		{
			yield return new WaitForSeconds(delay);
		}

		float time = 0.0f;
		while (time < m_CountTimeInSec)
		{
			time += Time.deltaTime;
			// Example: score 1200 over 1 s shows 600 after 0.5 s; Min keeps the last frame from
			// overshooting.
			ShowScore(m_Score * Mathf.Min(1.0f, time / m_CountTimeInSec));
			yield return null;
		}

		ShowScore(m_Score);
		if (onDone != null)
		{
			onDone();
		}
	}

	private void ShowScore(float value)
	{
		if (m_ScoreLabel != null)
		{
			m_ScoreLabel.text = value.ToString("0");
		}

		for (int i = 0; i < m_Stars.Count && i < m_Thresholds.Count; i++)
		{
			// Star i fills when the value is strictly above threshold i: thresholds 0, 500, 1000
			// and score 750 fill two stars.
			if (m_Stars[i] != null && value > m_Thresholds[i] && m_Stars[i].spriteName != m_FilledSpriteName)
			{
				m_Stars[i].spriteName = m_FilledSpriteName;
				m_Stars[i].MakePixelPerfect();
			}
		}
	}
}
