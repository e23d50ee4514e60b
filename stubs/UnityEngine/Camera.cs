// Stand-in for UnityEngine.Camera: an orthographic camera over the whole screen (nothing is drawn).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 384f;
		public float fieldOfView = 60f;
		public float depth;
		public float aspect = (float)Screen.width / Screen.height;
		public RenderTexture targetTexture;

		// How often the camera was asked to render.
		public int renderCount;

		public void Render() { renderCount++; }

		public void ResetAspect() { aspect = (float)Screen.width / Screen.height; }

		private float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		/// <summary>
		/// Always an orthographic projection: orthographic and fieldOfView are ignored, where Unity
		/// casts perspective rays from a perspective camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position
				+ transform.right * ((position.x - Screen.width * 0.5f) * UnitsPerPixel)
				+ transform.up * ((position.y - Screen.height * 0.5f) * UnitsPerPixel);
			return new Ray(origin, transform.forward);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Ray ray = ScreenPointToRay(position);
			return ray.origin + ray.direction * position.z;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / UnitsPerPixel + Screen.width * 0.5f, local.y / UnitsPerPixel + Screen.height * 0.5f, local.z);
		}

		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType(typeof(Camera)))
				{
					if (c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}
	}
}
