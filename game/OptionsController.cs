/*
 * Keeps the language icon in step with LocaInitializer and toggles sound.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour {
  public UISprite m_CurrentLanguageIcon;
  public UISprite m_SoundIcon;
  
  /// <summary>
  /// Subscribes, then sets the icon right away from the stored user_language.
  /// </summary>
  void Awake() {
    LocaInitializer.LocaChanged += LocaInitializer_LocaChanged;
    LocaInitializer_LocaChanged(DIContainer.GetPlayerPrefsService().GetString("user_language"));
  }

  /// <summary>
  /// Unsubscribes from the static event so it no longer calls into this destroyed object.
  /// </summary>
  void OnDestroy() {
    LocaInitializer.LocaChanged -= LocaInitializer_LocaChanged;
  }

  void m_SoundButton_Clicked() {
    // Any nonzero volume counts as on and is muted; only 0 is raised to 1.
    if ((AudioListener.volume == 0f)) {
      m_SoundIcon.spriteName = "Sound_On";
      AudioListener.volume = 1f;
    } else {
      m_SoundIcon.spriteName = "Sound_Off";
      AudioListener.volume = 0f;
    }
    Debug.Log(AudioListener.volume);
  }

  void LocaInitializer_LocaChanged(string newLanguage) {
    m_CurrentLanguageIcon.spriteName = "Language_" + newLanguage;
  }

}
