/*
 * Plays the game's audio on three AudioSources: music on m_MusicSource, voice on m_SoundSource and
 * effect sounds on m_WorkingSource. Clips are loaded by name from Resources folders, or for
 * PlayVoiceSoundOneShot from the storage wrapper, and voice names get a prefix chosen from the
 * stored "user_language" preference. On/off state is read from the current player profile in Awake
 * and again whenever the application regains focus, and the toggle methods write it back and save
 * the profile. Delayed Invoke calls clear clip references once a clip's length has passed, and
 * Update drives a short voice fade-out.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Manager class for handling al sound.
/// The three different audio clip types basically only serve the purpose to allow different adjustments.
/// m_MusicSource and m_MusicClip are the back- and foreground music.
/// m_SoundSource and clip are the working sound and the voice.
/// m_WorkingSource and m_WorkingClip are the fx sounds.
/// </summary>
public class AudioMgr : MonoBehaviour
{
	/// <summary>
	/// Music source, muted while the profile's MusicSettings is 0 or less; m_SoundSource (voice)
	/// and m_WorkingSource (effects) share one mute state taken from SoundSettings.
	/// </summary>
	public AudioSource m_MusicSource;
	public AudioSource m_SoundSource;
	public AudioSource m_WorkingSource;
	public Camera	   m_Cam;
	
	/// <summary>
	/// Current voice clip, set by both voice methods and cleared by DeleteVoiceClip once its length
	/// has elapsed.
	/// </summary>
	public AudioClip   clip;
	private AudioClip  m_MusicClip;
	private AudioClip  m_WorkingClip;
	
	private static AudioMgr _instance;
	
	// set initial sound settings to on, might be changed afterwards
	private bool  m_SoundOn = true;
	private bool  m_MusicOn = true;
	
	/// <summary>
	/// Holds the profile's sound setting but reaches m_SoundSource.volume only during a fade in
	/// Update; VoiceFadeOut also requires it to be above 0.
	/// </summary>
	private float m_SoundVolume = 1.0f;
	private float m_MusicVolume = 1.0f;
	
	/// <summary>
	/// Stored in ClientInfo.AudioMgr rather than _instance, so every caller of Instance reads that
	/// shared static slot.
	/// </summary>
	public static AudioMgr Instance {
		get {
			return ClientInfo.AudioMgr;
		}

		set {
			ClientInfo.AudioMgr = value;
		}
	}
	/// <summary>
	/// No duplicate check runs, so a later AudioMgr's Awake would overwrite the registered
	/// instance.
	/// </summary>
	void Awake ()
	{
		// keep the AudioMgr across all scenes
		Instance = this;
		DontDestroyOnLoad (Instance.gameObject);
		
		
		// Load settings
		m_SoundVolume =	ProfileMgr<Player>.GetProfileMgr().CurrentProfile.SoundSettings;
		// Any positive value counts as on; 0 or below mutes both the voice and the effect source.
		if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.SoundSettings > 0.0f) {
			m_SoundOn = true;
			m_SoundSource.mute = false;
			m_WorkingSource.mute = false;
		} else {
			m_SoundOn = false;
			m_SoundSource.mute = true;
			m_WorkingSource.mute = true;
		}
		m_MusicVolume =	ProfileMgr<Player>.GetProfileMgr().CurrentProfile.MusicSettings;
		if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.MusicSettings > 0.0f) {	
			m_MusicOn = true;
			m_MusicSource.mute = false;
		} else {
			m_MusicOn = false;
			m_MusicSource.mute = true;
		}
	}
	
	/// <summary>
	/// Forces full or zero volume rather than restoring an earlier level, then saves the profile so
	/// the next Awake reads the same state.
	/// </summary>
	public void TurnSoundOn(bool state)
	{
		if (state)
		{
			m_SoundOn = true;
			m_SoundVolume = 1.0f;
			m_SoundSource.mute = false;
			m_WorkingSource.mute = false;
			
			ProfileMgr<Player>.GetProfileMgr().CurrentProfile.SoundSettings = 1;
		}
		else
		{
			m_SoundOn = false;
			m_SoundVolume = 0.0f;
			m_SoundSource.mute = true;
			m_WorkingSource.mute = true;

			ProfileMgr<Player>.GetProfileMgr().CurrentProfile.SoundSettings = 0;
		}
		ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
	}
	
	/// <summary>
	/// Same pattern as TurnSoundOn for the music source, but the setting is written through
	/// PlayerOperations.CurrentPlayer before the profile is saved.
	/// </summary>
	public void TurnMusicOn(bool state)
	{
		if(state){
			m_MusicOn=true;
			m_MusicVolume = 1.0f;
			m_MusicSource.mute = false;
			PlayerOperations.CurrentPlayer.MusicSettings = 1;
		}else{
			m_MusicOn = false;
			m_MusicVolume = 0.0f;
			m_MusicSource.mute = true;
			PlayerOperations.CurrentPlayer.MusicSettings = 0;
		}
		ProfileMgr<Player>.GetProfileMgr().SaveCurrentProfile();
	}
	
	/// <summary>
	/// On a missing file m_MusicClip becomes null and an error is logged, while the source keeps
	/// playing whatever it already had.
	/// </summary>
	public void PlayMusicLoop(string music)
	{
		m_MusicClip = Resources.Load("Music/" + music) as AudioClip;
		if (m_MusicClip != null) {
			m_MusicSource.clip = m_MusicClip;
			m_MusicSource.loop = true;
			Debug.Log("Play Music! ");
			m_MusicSource.Play();
		}
		else{
			Debug.LogError("Kein Musicfile: " + music);
		}
	}
	
	public void StopLoopingMusic()
	{
		m_MusicSource.Stop();
		DeleteMusicClip();
	}
	
	/// <summary>
	/// PlayOneShot does not use m_MusicSource.clip, so a looping clip assigned earlier stays
	/// assigned; turning loop off lets it end after its current pass.
	/// </summary>
	public void PlayMusicOneShot(string music)
	{
		m_MusicSource.loop = false;
		m_MusicClip = Resources.Load("Music/" + music) as AudioClip;
		if (m_MusicClip != null) {
			m_MusicSource.PlayOneShot(m_MusicClip);
		}
	}
	
	
	public void PlayWorkingSoundOneShot(string sound)
	{
		Debug.Log("Play Workingsound: " + sound);
		m_WorkingClip = Resources.Load("WorkingSound/" + sound) as AudioClip;
		// The clip keeps playing after DeleteWorkingClip drops the reference, so several one-shots
		// can overlap on the same source.
		if (m_WorkingClip != null) {
			m_WorkingSource.PlayOneShot(m_WorkingClip);
			// invoke a delete function to ensure polyphony
			Invoke("DeleteWorkingClip", m_WorkingClip.length);
		}
	}
	
	/// <summary>
	/// Unlike the one-shot, this replaces the source's clip, so one working loop plays at a time;
	/// loop is switched on before the load, so it stays on even when the file is missing.
	/// </summary>
	public void PlayWorkingSoundLoop(string sound)
	{
		Debug.Log("Play Workingsoundloop: " + sound);
		m_WorkingSource.loop = true;
		m_WorkingClip = Resources.Load("WorkingSound/" + sound) as AudioClip;
		
		if (m_WorkingClip != null) {
			m_WorkingSource.clip = m_WorkingClip;
			m_WorkingSource.Play();
		}
	}
	
	/// <summary>
	/// No Stop call: with loop off, the current pass finishes on its own. DeleteWorkingClip clears
	/// only the field, not m_WorkingSource.clip.
	/// </summary>
	public void StopWorkingSoundLoop()
	{
		m_WorkingSource.loop = false;
		DeleteWorkingClip();
	}
	
	/// <summary>
	/// Loads from "Voice/" in Resources with a language prefix: English or Portuguese (Brazil)
	/// settings use the English prefix, French, Dutch, German and Italian use their own name,
	/// Spanish uses the Portuguese (Brazil) prefix, and anything else uses English. Example:
	/// language "German" and voice "intro" loads "Voice/German_intro".
	/// </summary>
	public void PlayStandardVoiceSoundOneShot(string voice,SaraTalkControl tk)
	{
		// Cancels a pending DeleteVoiceClip from an earlier voice, which would otherwise stop and
		// clear the new clip partway through. The string must match the method name exactly.
		CancelInvoke("DeleteVoiceClip");
		if(m_SoundSource.isPlaying)
			m_SoundSource.Stop();
	
		string language = DIContainer.GetPlayerPrefsService().GetString("user_language");

		Debug.LogWarning("Langugage to play: "+ language);

		// tk.m_EnableTalk is set only when a clip was found, so a missing file leaves the talk
		// state unchanged.
		if(language.Equals("English__United_States_")||language.Equals("Portuguese__Brazil_")){
			voice = "English__United_States_" + voice;
			Debug.LogWarning("Play voice: " + voice);
			clip = Resources.Load("Voice/" + voice) as AudioClip;

			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				Debug.LogError("No sound filename: " + voice);
			}
		}else if(language.Equals(SystemLanguage.French.ToString())||language.Equals(SystemLanguage.Dutch.ToString())||language.Equals(SystemLanguage.German.ToString())||language.Equals(SystemLanguage.Italian.ToString())){

			voice = language + "_" + voice;
			Debug.LogWarning("Play voice: " + voice);
			clip = Resources.Load("Voice/" + voice) as AudioClip;

			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				
				
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				Debug.LogError("No sound filename: " + voice);
			}
		}else if(language.Equals(SystemLanguage.Spanish.ToString())){

			voice = "Portuguese__Brazil_" + voice;
			Debug.LogWarning("Play voice: " + voice);
			clip = Resources.Load("Voice/" + voice) as AudioClip;
			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				

				
				
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				Debug.LogError("No sound filename: " + voice);
			}
		}else{
			voice = "English__United_States_" + voice;
			Debug.LogWarning("Play else voice: " + voice);
			clip = Resources.Load("Voice/" + voice) as AudioClip;
			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				

				
				
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				Debug.LogError("No sound filename: " + voice);
			}
		}


	}
	/// <summary>
	/// Picks the language the same way as PlayStandardVoiceSoundOneShot, but takes clips from the
	/// storage wrapper by bare key with no "Voice/" folder. The French/Dutch/German/Italian and
	/// Spanish branches retry the English key when the first lookup is null. Example: "French" with
	/// "intro" tries "French_intro", then "English__United_States_intro".
	/// </summary>
	public void PlayVoiceSoundOneShot(string voice,SaraTalkControl tk)
	{
		CancelInvoke("DeleteVoiceClip");
		if(m_SoundSource.isPlaying)
			m_SoundSource.Stop();
		
		
		string language = DIContainer.GetPlayerPrefsService().GetString("user_language");
		if(language.Equals("English__United_States_")||language.Equals("Portuguese__Brazil_")){
			voice = "English__United_States_" + voice;
			Debug.LogWarning("Play voice: " + voice);
			// A direct cast, so a stored object that is not an AudioClip throws
			// InvalidCastException instead of giving null.
			clip=(AudioClip)DIContainer.GetStorageSystemWrapper().GetExtensionObject(voice);
			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				Debug.LogError("No sound filename: " + voice);
			}
		}else if(language.Equals(SystemLanguage.French.ToString())||language.Equals(SystemLanguage.Dutch.ToString())||language.Equals(SystemLanguage.German.ToString())||language.Equals(SystemLanguage.Italian.ToString())){

			string voice2 = "English__United_States_" + voice;
			voice = language + "_" + voice;
			Debug.LogWarning("Play voice: " + voice);
			clip=(AudioClip)DIContainer.GetStorageSystemWrapper().GetExtensionObject(voice);
			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				
				
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				clip=(AudioClip)DIContainer.GetStorageSystemWrapper().GetExtensionObject(voice2);
				// Unity's bool conversion on the clip, true only for a live object.
				if((bool)clip){
					if(m_SoundSource.isPlaying)
						m_SoundSource.Stop();
					m_SoundSource.clip = clip;
					m_SoundSource.Play();
					tk.m_EnableTalk=true;
					
					
					
					// invoke a delete function to ensure polyphony
					Invoke("DeleteVoiceClip", clip.length);
				}else{
					// The logged name is the localized key, not the English fallback that was also
					// tried.
					Debug.LogError("No sound filename: " + voice);
				}
			}
		}else if(language.Equals(SystemLanguage.Spanish.ToString())){
			
			string voice2 = "English__United_States_" + voice;
			voice = "Portuguese__Brazil_" + voice;
			Debug.LogWarning("Play voice: " + voice);
			clip=(AudioClip)DIContainer.GetStorageSystemWrapper().GetExtensionObject(voice);
			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				
				
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				clip=(AudioClip)DIContainer.GetStorageSystemWrapper().GetExtensionObject(voice2);
				if((bool)clip){
					if(m_SoundSource.isPlaying)
						m_SoundSource.Stop();
					m_SoundSource.clip = clip;
					m_SoundSource.Play();
					tk.m_EnableTalk=true;
					
					
					
					// invoke a delete function to ensure polyphony
					Invoke("DeleteVoiceClip", clip.length);
				}else{
					Debug.LogError("No sound filename: " + voice);
				}
			}
		}else{
			voice = "English__United_States_" + voice;
			clip=(AudioClip)DIContainer.GetStorageSystemWrapper().GetExtensionObject(voice);
			if (clip != null) {
				if(m_SoundSource.isPlaying)
					m_SoundSource.Stop();
				m_SoundSource.clip = clip;
				m_SoundSource.Play();
				tk.m_EnableTalk=true;
				
				
				// invoke a delete function to ensure polyphony
				Invoke("DeleteVoiceClip", clip.length);
			}else{
				Debug.LogError("No sound filename: " + voice);
			}
		}
		
		
	}
	
	public bool IsSoundOn()
	{
		return m_SoundOn;
	}
	
	public bool IsMusicOn()
	{
		return m_MusicOn;
	}
	
	private void DeleteMusicClip()
	{
		m_MusicClip = null;
		m_MusicSource.Stop();
		m_MusicSource.clip = null;
	}
	
	/// <summary>
	/// Stops and unassigns the voice source; it is reached only through the string-based Invoke in
	/// the voice methods.
	/// </summary>
	private void DeleteVoiceClip()
	{
		clip = null;
		m_SoundSource.Stop();
		m_SoundSource.clip = null;
	}
	
	private void DeleteWorkingClip()
	{
		m_WorkingClip = null;
	}
	
	/// <summary>
	/// Fade length in seconds; m_FadeCounter counts down from it while m_EnableFadeOut is set.
	/// </summary>
	float m_FadeOutTime = 0.5f;
	float m_FadeCounter;
	bool m_EnableFadeOut;
	
	/// <summary>
	/// Starts only while voice is playing and the sound setting is above 0, so it does nothing when
	/// sound is off.
	/// </summary>
	public void VoiceFadeOut()
	{
		if(m_SoundSource.isPlaying && m_SoundVolume>0)
		{
			m_EnableFadeOut=true;
			m_FadeCounter=m_FadeOutTime;
		}
	}
	/// <summary>
	/// Linear fade: after 0.2 s of a 0.5 s fade the counter is 0.3 and the volume 0.6. When it runs
	/// out, the voice stops and the volume returns to 1, so the next voice plays at full level.
	/// </summary>
	void Update() {
		if(m_EnableFadeOut){
			m_FadeCounter-= Time.deltaTime;
			if(m_FadeCounter>0)
			{
				m_SoundVolume = m_FadeCounter/m_FadeOutTime;
			}else{
				m_EnableFadeOut=false;	
				m_SoundSource.Stop();
				m_SoundVolume = 1f;
			}
			m_SoundSource.volume = m_SoundVolume;
		}
	}
	
	bool firstFocus=true;// . unity this event is the first time triggered before all the awakes
	/// <summary>
	/// Regaining focus re-reads the profile exactly as Awake does. Losing it mutes all three
	/// sources but leaves m_SoundOn and m_MusicOn unchanged, so they still report the user's
	/// choice.
	/// </summary>
	void OnApplicationFocus ( bool focused){
		if(firstFocus)
		{
			firstFocus=false;
			return;
		}
		if(focused)
		{
			Debug.Log("Focused in AudioMgr");
			m_SoundVolume =	ProfileMgr<Player>.GetProfileMgr().CurrentProfile.SoundSettings;
			if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.SoundSettings > 0.0f) {
				m_SoundOn = true;
				m_SoundSource.mute = false;
				m_WorkingSource.mute = false;
			} else {
				m_SoundOn = false;
				m_SoundSource.mute = true;
				m_WorkingSource.mute = true;
			}
			m_MusicVolume =	ProfileMgr<Player>.GetProfileMgr().CurrentProfile.MusicSettings;
			if (ProfileMgr<Player>.GetProfileMgr().CurrentProfile.MusicSettings > 0.0f) {	
				m_MusicOn = true;
				m_MusicSource.mute = false;
			} else {
				m_MusicOn = false;
				m_MusicSource.mute = true;
			}
		}else{
			Debug.Log("Lost focus in AudioMgr");
			m_SoundSource.mute = true;
			m_WorkingSource.mute = true;
			m_MusicSource.mute = true;
		}
		
	}
}
