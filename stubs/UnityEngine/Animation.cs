// Stand-in for UnityEngine.Animation: named clips that play for their length of simulated time. The art is not
// here: a clip name that no scene supplied is a blank placeholder clip of a fixed length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		// Length of the blank clips that stand in for missing art.
		public const float PlaceholderLength = 0.5f;

		[SerializeField]
		private float m_Length = PlaceholderLength;

		public WrapMode wrapMode = WrapMode.Once;

		public AnimationClip() { }

		public AnimationClip(string name, float length)
		{
			this.name = name;
			m_Length = length;
		}

		public float length { get { return m_Length; } }
	}

	public class AnimationState
	{
		internal AnimationClip m_Clip;
		internal bool m_Playing;
		public float speed = 1f;
		public float time;
		public float weight = 1f;
		public WrapMode wrapMode = WrapMode.Default;
		public bool enabled;

		public AnimationClip clip { get { return m_Clip; } }
		public string name { get { return m_Clip.name; } }
		public float length { get { return m_Clip.length; } }

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 1f; }
			set { time = value * length; }
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField]
		private List<AnimationClip> m_Clips = new List<AnimationClip>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;

		[NonSerialized]
		private Dictionary<string, AnimationState> m_States;
		[NonSerialized]
		private List<string> m_Queue;

		private Dictionary<string, AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new Dictionary<string, AnimationState>();
					m_Queue = new List<string>();
					foreach (AnimationClip c in m_Clips) m_States[c.name] = new AnimationState { m_Clip = c };
				}
				return m_States;
			}
		}

		private AnimationState StateFor(string name)
		{
			AnimationState state;
			if (!States.TryGetValue(name, out state))
			{
				var placeholder = new AnimationClip(name, AnimationClip.PlaceholderLength);
				m_Clips.Add(placeholder);
				state = new AnimationState { m_Clip = placeholder };
				m_States[name] = state;
			}
			return state;
		}

		/// <summary>
		/// An unknown name gets a new placeholder clip and state in this stub, where Unity's
		/// indexer gives null; GetClip does the same.
		/// </summary>
		public AnimationState this[string name] { get { return StateFor(name); } }

		public AnimationClip GetClip(string name) { return StateFor(name).m_Clip; }

		public void AddClip(AnimationClip clip, string newName)
		{
			var named = clip.name == newName ? clip : new AnimationClip(newName, clip.length) { wrapMode = clip.wrapMode };
			m_Clips.RemoveAll(c => c.name == newName);
			m_Clips.Add(named);
			States[newName] = new AnimationState { m_Clip = named };
		}

		public int GetClipCount() { return m_Clips.Count; }

		public bool isPlaying { get { return States.Values.Any(s => s.m_Playing); } }

		public bool IsPlaying(string name)
		{
			AnimationState state;
			return States.TryGetValue(name, out state) && state.m_Playing;
		}

		public bool Play()
		{
			// With no default clip this falls back to the first clip, where Unity's Play() returns
			// false.
			AnimationClip c = clip ?? m_Clips.FirstOrDefault();
			return c != null && Play(c.name);
		}

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		/// <summary>
		/// The mode is ignored and every state stops; true comes back even for a name with no clip,
		/// where Unity returns false.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state = StateFor(animation);
			foreach (AnimationState other in States.Values) other.m_Playing = false;
			m_Queue.Clear();
			Start(state);
			return true;
		}

		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }

		public AnimationState PlayQueued(string animation, QueueMode queue)
		{
			AnimationState state = StateFor(animation);
			if (queue == QueueMode.PlayNow || !isPlaying) Start(state);
			else m_Queue.Add(animation);
			return state;
		}

		private static void Start(AnimationState state)
		{
			state.m_Playing = true;
			state.enabled = true;
			state.time = state.speed < 0f ? state.length : 0f;
		}

		public void Stop()
		{
			foreach (AnimationState s in States.Values)
			{
				s.m_Playing = false;
				s.enabled = false;
				s.time = 0f;
			}
			m_Queue.Clear();
		}

		public void Stop(string name)
		{
			AnimationState state;
			if (States.TryGetValue(name, out state))
			{
				state.m_Playing = false;
				state.enabled = false;
				state.time = 0f;
			}
		}

		public IEnumerator GetEnumerator() { return States.Values.ToList().GetEnumerator(); }

		// Moves the playing clips on by a frame of simulated time.
		internal void Advance(float dt)
		{
			if (!m_Enabled || m_States == null) return;
			bool finished = false;
			foreach (AnimationState s in m_States.Values.ToList())
			{
				if (!s.m_Playing) continue;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode != WrapMode.Default ? wrapMode : s.m_Clip.wrapMode;
				// PingPong wraps back to the start like Loop here, instead of playing in reverse
				// as in Unity.
				bool loops = mode == WrapMode.Loop || mode == WrapMode.PingPong;
				// A finished Once clip keeps its time at the clip length in this stub, while Unity
				// rewinds a Once clip to its start when it stops.
				if (s.speed > 0f && s.time >= s.length)
				{
					if (loops) s.time -= s.length;
					else if (mode != WrapMode.ClampForever) { s.m_Playing = false; s.time = s.length; finished = true; }
				}
				else if (s.speed < 0f && s.time <= 0f)
				{
					if (loops) s.time += s.length;
					else if (mode != WrapMode.ClampForever) { s.m_Playing = false; s.time = 0f; finished = true; }
				}
			}
			if (finished && !isPlaying && m_Queue.Count > 0)
			{
				string next = m_Queue[0];
				m_Queue.RemoveAt(0);
				Start(StateFor(next));
			}
		}
	}
}
