// Stand-ins for UnityEngine's AudioClip, AudioSource and AudioListener: no sound is made; a source
// plays a clip for its length of simulated time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plays no sound: a clip has only a length in seconds, and a source reports isPlaying while
	/// simulated Time.time since Play or a one-shot is under that length, or while looping.
	/// </summary>
	public class AudioClip : Object
	{
		[SerializeField]
		private float m_Length;

		public float length { get { return m_Length; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}

		// A RIFF/WAVE file: its length from the data size and the byte rate.
		internal static AudioClip FromWave(byte[] data)
		{
			float length = 0f;
			if (data.Length >= 44 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F')
			{
				int byteRate = BitConverter.ToInt32(data, 28);
				int pos = 12;
				while (pos + 8 <= data.Length)
				{
					string id = System.Text.Encoding.ASCII.GetString(data, pos, 4);
					int size = BitConverter.ToInt32(data, pos + 4);
					if (id == "data")
					{
						length = byteRate > 0 ? (float)size / byteRate : 0f;
						break;
					}
					pos += 8 + size;
				}
			}
			return new AudioClip { m_Length = length };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;

		[NonSerialized]
		private float m_StartTime = -1f;
		[NonSerialized]
		private readonly List<KeyValuePair<AudioClip, float>> m_OneShots = new List<KeyValuePair<AudioClip, float>>();

		public bool isPlaying
		{
			get
			{
				if (m_StartTime >= 0f && clip != null && (loop || Time.time - m_StartTime < clip.length)) return true;
				m_OneShots.RemoveAll(p => Time.time - p.Value >= p.Key.length);
				return m_OneShots.Count > 0;
			}
		}

		public void Play() { m_StartTime = clip != null ? Time.time : -1f; }

		public void Stop()
		{
			m_StartTime = -1f;
			m_OneShots.Clear();
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) m_OneShots.Add(new KeyValuePair<AudioClip, float>(oneShot, Time.time));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
