// The engine's frame loop, standing in for Unity's player loop: object registry, lifecycle messages
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), Invoke, coroutines, deferred Destroy and level loading.
// Time is simulated: the host (EngineHost) advances it one step at a time, so runs and tests repeat.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		private class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Due;
			public float Repeat;
		}

		private class PendingDestroy
		{
			public Object Target;
			public float Due;
		}

		private static readonly List<GameObject> s_Objects = new List<GameObject>();
		private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		private static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
		private static readonly List<KeyValuePair<string, bool>> s_LevelLoads = new List<KeyValuePair<string, bool>>();
		private static readonly Dictionary<string, int> s_LevelIndices = new Dictionary<string, int>();
		private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<Exception> Exceptions = new List<Exception>();
		internal static bool InFrame;
		private static readonly List<Action> s_NextFrame = new List<Action>();
		private static bool s_StartFocusSent;

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		// A plug-in's answer that comes back later, as native callbacks do: delivered at the start of the next frame.
		internal static void RunNextFrame(Action answer) { s_NextFrame.Add(answer); }

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return s_Objects.Where(go => !go.m_Destroyed && !go.IsAsset).ToList();
		}

		internal static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Invokes.Clear();
			s_Coroutines.Clear();
			s_Destroys.Clear();
			s_LevelLoads.Clear();
			s_LevelIndices.Clear();
			Exceptions.Clear();
			InFrame = false;
			s_NextFrame.Clear();
			s_StartFocusSent = false;
		}

		// ---------------------------------------------------------------- messages

		private static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					.OrderBy(m => m.GetParameters().Length)
					.FirstOrDefault();
				if (found != null) break;
			}
			s_Methods[key] = found;
			return found;
		}

		internal static void RecordException(Exception e, Object context)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Exceptions.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + (context != null ? " (in " + context.GetType().Name + ")" : string.Empty) + "\n" + e.StackTrace);
		}

		// Calls a message method by name; false when the behaviour has none.
		internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
				var routine = result as IEnumerator;
				if (routine != null) StartCoroutine(mb, routine);
			}
			catch (Exception e)
			{
				RecordException(e, mb);
			}
			return true;
		}

		// ---------------------------------------------------------------- lifecycle

		internal static void OnComponentAdded(Component c)
		{
			GameObject go = c.gameObject;
			if (go.IsAsset || !go.activeInHierarchy) return;
			Wake(c);
		}

		private static void Wake(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || mb.m_Destroyed) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				CallMessage(mb, "Awake", null);
			}
			if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.m_OnEnableCalled = true;
				CallMessage(mb, "OnEnable", null);
			}
		}

		private static void Sleep(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed) continue;
				StopCoroutines(mb);
				if (mb.m_OnEnableCalled)
				{
					mb.m_OnEnableCalled = false;
					CallMessage(mb, "OnDisable", null);
				}
			}
		}

		// Runs a change of activity or parenting and sends the messages for every object whose
		// activity in the scene changed by it.
		internal static void ChangeActivation(GameObject root, Action change)
		{
			List<GameObject> subtree = root.transform.SelfAndDescendants().Select(t => t.gameObject).ToList();
			List<bool> before = subtree.Select(IsLive).ToList();
			change();
			for (int i = subtree.Count - 1; i >= 0; i--)
			{
				if (before[i] && !IsLive(subtree[i])) Sleep(subtree[i]);
			}
			for (int i = 0; i < subtree.Count; i++)
			{
				if (!before[i] && IsLive(subtree[i])) WakeObject(subtree[i]);
			}
		}

		private static bool IsLive(GameObject go)
		{
			return !go.m_Destroyed && !go.IsAsset && go.activeInHierarchy;
		}

		private static void WakeObject(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!IsLive(go)) return;
				Wake(c);
			}
		}

		// A freshly instantiated hierarchy comes alive.
		internal static void Activate(GameObject root)
		{
			foreach (Transform t in root.transform.SelfAndDescendants())
			{
				if (IsLive(t.gameObject)) WakeObject(t.gameObject);
			}
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			var mb = b as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || mb.gameObject == null || !IsLive(mb.gameObject)) return;
			if (mb.m_Enabled)
			{
				Wake(mb);
			}
			else if (mb.m_OnEnableCalled)
			{
				mb.m_OnEnableCalled = false;
				CallMessage(mb, "OnDisable", null);
			}
		}

		// ---------------------------------------------------------------- destroy

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_Destroys.Add(new PendingDestroy { Target = obj, Due = Time.time + delay });
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				DestroyGameObject(go);
				return;
			}
			var c = obj as Component;
			if (c != null)
			{
				if (c is Transform)
				{
					Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
					return;
				}
				var mb = c as MonoBehaviour;
				if (mb != null)
				{
					StopCoroutines(mb);
					CancelInvoke(mb, null);
					if (mb.m_OnEnableCalled)
					{
						mb.m_OnEnableCalled = false;
						CallMessage(mb, "OnDisable", null);
					}
					if (mb.m_Awoken) CallMessage(mb, "OnDestroy", null);
				}
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		private static void DestroyGameObject(GameObject go)
		{
			List<GameObject> subtree = go.transform.SelfAndDescendants().Select(t => t.gameObject).ToList();
			foreach (GameObject g in subtree)
			{
				if (IsLive(g)) Sleep(g);
			}
			foreach (GameObject g in subtree)
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					var mb = c as MonoBehaviour;
					if (mb != null)
					{
						CancelInvoke(mb, null);
						StopCoroutines(mb);
						if (mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, "OnDestroy", null);
					}
				}
			}
			go.transform.DetachForDestroy();
			foreach (GameObject g in subtree)
			{
				g.m_Destroyed = true;
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
				s_Objects.Remove(g);
			}
		}

		// ---------------------------------------------------------------- invoke

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.time + delay, Repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Invokes.Any(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));
		}

		private static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.Where(e => e.Due <= Time.time).OrderBy(e => e.Due).ToList())
			{
				if (!s_Invokes.Contains(e)) continue;
				if (e.Owner.m_Destroyed)
				{
					s_Invokes.Remove(e);
					continue;
				}
				if (e.Repeat > 0f) e.Due += e.Repeat;
				else if (e.Repeat == 0f) e.Due = Time.time;
				else s_Invokes.Remove(e);
				MethodInfo m = FindMethod(e.Owner.GetType(), e.Method);
				if (m == null || m.GetParameters().Length != 0)
				{
					Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
					continue;
				}
				CallMessage(e.Owner, e.Method, null);
			}
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = owner };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutine(Coroutine co)
		{
			if (co == null) return;
			co.m_Done = true;
			s_Coroutines.Remove(co);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Coroutines.Where(c => ReferenceEquals(c.m_Owner, owner)).ToList()) StopCoroutine(co);
		}

		private static void Advance(Coroutine co)
		{
			co.m_WaitUntil = -1f;
			co.m_WaitEndOfFrame = false;
			co.m_WaitFor = null;
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					RecordException(e, co.m_Owner);
					StopCoroutine(co);
					return;
				}
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) StopCoroutine(co);
					continue;
				}
				object current = top.Current;
				var nested = current as IEnumerator;
				if (nested != null)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				var seconds = current as WaitForSeconds;
				var other = current as Coroutine;
				if (seconds != null) co.m_WaitUntil = Time.time + seconds.m_Seconds;
				else if (current is WaitForEndOfFrame) co.m_WaitEndOfFrame = true;
				else if (other != null && !other.m_Done) co.m_WaitFor = other;
				co.m_ResumeFrame = Time.frameCount + 1;
				return;
			}
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToList())
			{
				if (co.m_Done || co.m_WaitEndOfFrame) continue;
				if (co.m_Owner.m_Destroyed)
				{
					StopCoroutine(co);
					continue;
				}
				if (co.m_WaitFor != null)
				{
					if (co.m_WaitFor.m_Done) Advance(co);
				}
				else if (co.m_WaitUntil >= 0f)
				{
					if (Time.time >= co.m_WaitUntil - 1e-5f) Advance(co);
				}
				else if (co.m_ResumeFrame <= Time.frameCount)
				{
					Advance(co);
				}
			}
		}

		private static void RunEndOfFrameCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.Where(c => c.m_WaitEndOfFrame).ToList())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed)
				{
					StopCoroutine(co);
					continue;
				}
				Advance(co);
			}
		}

		// ---------------------------------------------------------------- levels

		internal static void QueueLevelLoad(string name, bool additive)
		{
			s_LevelLoads.Add(new KeyValuePair<string, bool>(name, additive));
		}

		private static void RunLevelLoads()
		{
			List<KeyValuePair<string, bool>> loads = s_LevelLoads.ToList();
			s_LevelLoads.Clear();
			foreach (KeyValuePair<string, bool> load in loads)
			{
				if (!load.Value)
				{
					foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.m_DontDestroyOnLoad).ToList())
					{
						DestroyNow(go);
					}
				}
				// Levels are numbered here in the order they are first loaded, starting from 0, so
				// Application's level index depends on load order. Unity's player instead gives
				// each level its fixed index from the build settings.
				int index;
				if (!s_LevelIndices.TryGetValue(load.Key, out index))
				{
					index = s_LevelIndices.Count;
					s_LevelIndices[load.Key] = index;
				}
				if (!load.Value)
				{
					Application.s_LoadedLevelName = load.Key;
					Application.s_LoadedLevel = index;
				}
				// This writes a log line on every level load, which Unity's player does not do.
				Debug.Log("Loaded level " + (load.Value ? "(additive) " : string.Empty) + load.Key);
				Action builder;
				if (EngineHost.LevelBuilders.TryGetValue(load.Key, out builder))
				{
					try
					{
						builder();
					}
					catch (Exception e)
					{
						RecordException(e, null);
					}
				}
				Broadcast("OnLevelWasLoaded", index);
			}
		}

		internal static void Broadcast(string method, object arg)
		{
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					var mb = c as MonoBehaviour;
					if (mb != null && mb.m_Awoken && !mb.m_Destroyed && go.activeInHierarchy) CallMessage(mb, method, arg);
				}
			}
		}

		// ---------------------------------------------------------------- frame

		internal static void Frame(float deltaTime)
		{
			// This frame sends no FixedUpdate and no OnGUI, unlike Unity's player, which calls
			// both on enabled scripts every frame.
			InFrame = true;
			Time.Advance(deltaTime);
			Input.BeginFrame();
			// Answers from outside the game (a plug-in's native callback, such as the store's reply) arrive here.
			foreach (Action answer in s_NextFrame.ToList())
			{
				s_NextFrame.Remove(answer);
				try { answer(); }
				catch (Exception e) { RecordException(e, null); }
			}
			// As Unity's player does at launch, the woken scripts are told once that the app has focus.
			if (!s_StartFocusSent)
			{
				s_StartFocusSent = true;
				Broadcast("OnApplicationFocus", true);
			}

			List<MonoBehaviour> behaviours = LiveBehaviours();
			for (int pass = 0; pass < 8; pass++)
			{
				List<MonoBehaviour> toStart = behaviours.Where(mb => !mb.m_Started && mb.m_Awoken && mb.isActiveAndEnabled && !mb.m_Destroyed).ToList();
				if (toStart.Count == 0) break;
				foreach (MonoBehaviour mb in toStart)
				{
					if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
					mb.m_Started = true;
					CallMessage(mb, "Start", null);
				}
				behaviours = LiveBehaviours();
			}

			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) CallMessage(mb, "Update", null);
			}

			RunInvokes();
			RunCoroutines();

			foreach (GameObject go in SceneObjects())
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					var anim = c as Animation;
					if (anim != null && !anim.m_Destroyed) anim.Advance(deltaTime);
					var particles = c as ParticleSystem;
					if (particles != null && !particles.m_Destroyed) particles.Advance(deltaTime);
				}
			}

			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) CallMessage(mb, "LateUpdate", null);
			}

			RunEndOfFrameCoroutines();
			// As in Unity, what was destroyed in the frame is gone before a level loaded in it comes.
			foreach (PendingDestroy d in s_Destroys.Where(d => d.Due <= Time.time + 1e-5f).ToList())
			{
				s_Destroys.Remove(d);
				if (!d.Target.m_Destroyed) DestroyNow(d.Target);
			}
			RunLevelLoads();
			InFrame = false;
		}

		private static List<MonoBehaviour> LiveBehaviours()
		{
			var result = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					var mb = c as MonoBehaviour;
					if (mb != null) result.Add(mb);
				}
			}
			return result;
		}
	}

	// The host's side of the engine: what Unity's player does around the game's scripts.
	public static class EngineHost
	{
		public const float DefaultStep = 1f / 30f;

		// Builders of the levels that Application.LoadLevel/LoadLevelAdditive may load (no scene files exist here).
		public static readonly Dictionary<string, Action> LevelBuilders = new Dictionary<string, Action>();

		// Exceptions the game's scripts threw inside engine callbacks; Unity logs them and carries on.
		public static IList<Exception> Exceptions { get { return Engine.Exceptions; } }

		public static void Step() { Step(DefaultStep); }

		public static void Step(float deltaTime) { Engine.Frame(deltaTime); }

		public static void Run(float seconds) { Run(seconds, DefaultStep); }

		public static void Run(float seconds, float deltaTime)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / deltaTime));
			for (int i = 0; i < frames; i++) Step(deltaTime);
		}

		// An asset GameObject (a prefab): no messages, not found by Find*; Instantiate brings a copy to the scene.
		// Parent children to it before adding their components.
		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }

		// Sends a message (OnApplicationPause, OnApplicationFocus …) to every active script.
		public static void Broadcast(string methodName, object value) { Engine.Broadcast(methodName, value); }

		public static void Reset()
		{
			Engine.Reset();
			LevelBuilders.Clear();
			Time.Reset();
			Input.Reset();
			Application.Reset();
			Screen.Reset();
			Debug.History.Clear();
			Resources.Reset();
			PlayerPrefs.Reset();
			AudioListener.volume = 1f;
			Random.seed = 0;
		}
	}
}
