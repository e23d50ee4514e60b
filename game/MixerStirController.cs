/*
 * While the object's Animation plays, swaps every sprite in m_StartSprites between two names every
 * m_RepeatTime seconds, and stops when playback ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class MixerStirController : MonoBehaviour
{
  public List<UISprite> m_StartSprites = new List<UISprite>();

  public string m_AlternativeSpriteName = string.Empty;
  public string m_StartSpriteName = string.Empty;

  public bool m_Alternative = false;
  private bool m_HasAnimation;

  public float m_RepeatTime = 0.1f;

  void Awake()
  {
    // Cached once, so if there is no Animation at Awake, Update does nothing even if one is added
    // later.
    this.m_HasAnimation = (this.GetComponent<Animation>() != null);
  }

  void Update()
  {
    if (m_HasAnimation == false)
    {
      return;
    }

    // IsInvoking without a name checks for any pending invoke on this component, so the repeat
    // starts when playback begins and is cancelled when it ends.
    if (this.GetComponent<Animation>().isPlaying && !IsInvoking())
    {
      StartAlternatingSprites();
    }
    else if (!this.GetComponent<Animation>().isPlaying && IsInvoking())
    {
      EndAlternatingSprites();
    }

  }

  public void StartAlternatingSprites()
  {
    // The first switch happens at once; at 0.1 the names change ten times a second.
    this.InvokeRepeating("SwitchSprites", 0.0f, this.m_RepeatTime);
  }

  public void EndAlternatingSprites()
  {
    this.CancelInvoke("SwitchSprites");
  }

  /// <summary>
  /// Flips all sprites to the other name and flips m_Alternative. After cancelling, the sprites
  /// keep whichever name was set last.
  /// </summary>
  private void SwitchSprites()
  {

    if (!m_Alternative)
    {

      foreach (UISprite startSprite in m_StartSprites)
      {
        startSprite.spriteName = m_AlternativeSpriteName;
        startSprite.gameObject.SetActiveRecursively(false);
        startSprite.gameObject.SetActiveRecursively(true);
        startSprite.MakePixelPerfect();
        //redraw
        startSprite.UpdateUVs(true);
        m_Alternative = true;
      }
    }
    else
    {
      foreach (UISprite startSprite in m_StartSprites)
      {
        startSprite.spriteName = m_StartSpriteName;
        startSprite.gameObject.SetActiveRecursively(false);
        startSprite.gameObject.SetActiveRecursively(true);
        startSprite.MakePixelPerfect();
        //redraw
        startSprite.UpdateUVs(true);
        m_Alternative = false;
      }
    }
  }
}
