/*
 * Shows a localized pop-up label that fades in, stays for m_TimeUntilFadeOut seconds and then
 * fades out. ShowText sets the text, activates the label and starts the fade-in. Update ramps text
 * and sprite alpha together over m_FadeTime, and the end of the fade-in schedules StartFadeOut by
 * name through Invoke.
 */
using UnityEngine;

public class KitchenItemLabelController : MonoBehaviour {
  public GameObject m_LabelGameObject;
  public UILabel m_LabelText;
  public UISprite m_Sprite;
  private bool m_EnableFadeIn;
  private bool m_EnableFadeOut;
  private float m_Progress;
  public float m_FadeTime;
  public float m_TimeUntilFadeOut;

  void Update() {
    if (m_EnableFadeIn) {
      m_Progress = m_Progress + Time.deltaTime;

      // Alpha follows progress over m_FadeTime; for example, m_FadeTime 0.5 with 0.25 s elapsed
      // gives 0.5. Lerp clamps, so frames that overshoot stay at 1.
      float alpha = Mathf.Lerp(0f, 1f, m_Progress / m_FadeTime);
      Color textColor = new Color(m_LabelText.color.r, m_LabelText.color.g, m_LabelText.color.b, alpha);
      Color spriteColor = new Color(m_Sprite.color.r, m_Sprite.color.g, m_Sprite.color.b, alpha);

      m_LabelText.color = textColor;
      m_Sprite.color = spriteColor;

      // Snaps to fully opaque, resets progress for the fade-out and schedules it after the hold
      // time.
      if (m_Progress >= m_FadeTime) {
        textColor = new Color(m_LabelText.color.r, m_LabelText.color.g, m_LabelText.color.b, 1f);
        spriteColor = new Color(m_Sprite.color.r, m_Sprite.color.g, m_Sprite.color.b, 1f);

        m_LabelText.color = textColor;
        m_Sprite.color = spriteColor;

        m_Progress = 0f;
        m_EnableFadeIn = false;

        this.Invoke("StartFadeOut", m_TimeUntilFadeOut);
      }
    }

    if (m_EnableFadeOut) {
      m_Progress = m_Progress + Time.deltaTime;

      float alpha = Mathf.Lerp(1f, 0f, m_Progress / m_FadeTime);
      Color textColor = new Color(m_LabelText.color.r, m_LabelText.color.g, m_LabelText.color.b, alpha);
      Color spriteColor = new Color(m_Sprite.color.r, m_Sprite.color.g, m_Sprite.color.b, alpha);

      m_LabelText.color = textColor;
      m_Sprite.color = spriteColor;

      // The fade ends fully transparent, but the label object stays active.
      if (m_Progress >= m_FadeTime) {
        textColor = new Color(m_LabelText.color.r, m_LabelText.color.g, m_LabelText.color.b, 0f);
        spriteColor = new Color(m_Sprite.color.r, m_Sprite.color.g, m_Sprite.color.b, 0f);

        m_LabelText.color = textColor;
        m_Sprite.color = spriteColor;

        m_Progress = 0f;
        m_EnableFadeOut = false;
      }
    }
  }

  public void ShowText(string ident) {
    // ident is a localization key, translated before display.
    m_LabelText.text = LocaHelper.Tr(ident);
    m_LabelGameObject.SetActiveRecursively(true);

    StartFadeIn();
    AudioMgr.Instance.PlayWorkingSoundOneShot("title pop-up");
  }

  private void StartFadeIn() {
    this.m_Progress = 0f;
    this.m_EnableFadeIn = true;
  }

  private void StartFadeOut() {
    this.m_Progress = 0f;
    this.m_EnableFadeOut = true;
  }


}
