// Stand-ins for UnityEngine's rendering objects (Material, Renderer and its kinds, Texture, RenderTexture)
// and ParticleSystem: they hold their state; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object { }

	public class Material : Object
	{
		[SerializeField]
		private Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public Material() { }

		// A material named as the art names it, with the shader properties it has.
		public Material(string name, params string[] properties)
		{
			this.name = name;
			foreach (string p in properties) m_Properties[p] = null;
		}

		public Material(Material source)
		{
			name = source.name;
			m_Properties = new Dictionary<string, object>(source.m_Properties);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public bool HasProperty(string propertyName) { return m_Properties.ContainsKey(propertyName); }

		private T Get<T>(string propertyName, T fallback)
		{
			object v;
			return m_Properties.TryGetValue(propertyName, out v) && v is T ? (T)v : fallback;
		}

		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetColor(string propertyName, Color value) { m_Properties[propertyName] = value; }
		public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
		public void SetVector(string propertyName, Vector4 value) { m_Properties[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTexture(string propertyName, Texture value) { m_Properties[propertyName] = value; }
	}

	public class Renderer : Component
	{
		[SerializeField]
		private bool m_Enabled = true;
		public Material sharedMaterial;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public Material material
		{
			// Returns the shared material itself, so changes reach every renderer that shares it.
			// In Unity, the first read copies the material for this renderer.
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 1f;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7, RGB565 = 4 }

	public class RenderTexture : Texture
	{
		private static readonly List<RenderTexture> s_Temporary = new List<RenderTexture>();
		private bool m_Created;
		public RenderTextureFormat format;

		/// <summary>
		/// The depth argument is ignored and no depth value is kept.
		/// </summary>
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
			this.format = format;
		}

		/// <summary>
		/// Always builds a new texture. Unity reuses a pooled temporary texture that matches the
		/// request.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			var rt = new RenderTexture(width, height, depthBuffer, format);
			s_Temporary.Add(rt);
			return rt;
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
			if (temp == null) return;
			temp.m_Created = false;
			s_Temporary.Remove(temp);
		}

		public bool Create()
		{
			// Always succeeds here; nothing is allocated.
			m_Created = true;
			return true;
		}

		public bool IsCreated() { return m_Created; }

		public void Release() { m_Created = false; }
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool loop = true;
		public bool playOnAwake = true;

		[System.NonSerialized]
		private bool m_Playing;
		[System.NonSerialized]
		private bool m_Paused;
		[System.NonSerialized]
		private float m_Time;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing; } }
		public float time { get { return m_Time; } }

		public void Play()
		{
			if (!m_Playing) m_Time = 0f;
			m_Playing = true;
			m_Paused = false;
		}

		public void Pause()
		{
			if (m_Playing) m_Paused = true;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
			m_Time = 0f;
		}

		internal void Advance(float dt)
		{
			if (!m_Playing || m_Paused) return;
			m_Time += dt;
			if (!loop && m_Time >= duration) m_Playing = false;
		}
	}
}
