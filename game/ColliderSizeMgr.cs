/*
 * Enlarges touch colliders so they stay usable on screens of different physical size. Awake
 * derives a scale from the device's physical height against a 768-pixel, 132-dpi reference and
 * raises the minimum sizes with it. The rescale methods then grow asset box colliders and pattern
 * sphere colliders toward those minimums.
 */
using UnityEngine;

public class ColliderSizeMgr : MonoBehaviour
{
		private float m_ReferencePhysicalHeight;
		private float m_DevicePhysicalHeight;

		private static ColliderSizeMgr _instance;
		public float MinAssetColliderSmallestExtent=100f;
		
		public float MinPatternColliderSmallestDPIDependentExtent= 30f;//this is a general minimum
		public float MinPatternColliderSmallestExtent =80f; // this is the lowest always used size
		public float MaxPatternColliderSmallestExtent =150f; // this is the highest always used size
		public float ReferenceHeight =768f;
		public float ReferenceDPI =132;
		public float PhysicalSizeWheight = 1.2f;
		public float CollPhysicalSizeWheight = 1.2f;
		private float m_DPIScale=1.0f;
		public float m_DropSphereRadius = 50f;
		public static ColliderSizeMgr Instance {
				get {
						return ClientInfo.ColliderSizeMgr;
				}

				set {
						ClientInfo.ColliderSizeMgr = value;
				}
		}

		// Use this for initialization.
		private void Awake ()
		{
				Instance = this;
				// The reference is 768 / 132, about 5.82 inches. A device 1136 px tall at 326 dpi
				// is about 3.48 inches, so m_DPIScale is about 1.67; when no dpi is reported, the
				// scale stays 1.
				m_ReferencePhysicalHeight=ReferenceHeight/ReferenceDPI;
				//NOTE: ios to android screen.dpi differs
				if(Screen.dpi!=0)
				{
					m_DevicePhysicalHeight=Screen.height/Screen.dpi;
				}else{
					m_DevicePhysicalHeight=m_ReferencePhysicalHeight;
				}
					
			m_DPIScale = m_ReferencePhysicalHeight/m_DevicePhysicalHeight;
			
				Debug.Log("Physical Height "+ Screen.height / Screen.dpi);
				Debug.Log("Physical Scale "+m_DPIScale);
				

				// Scales the minimums in place: with a scale of 1.67 and a weight of 1.2 the
				// factor is about 1.8, so 100 becomes about 180. Screens larger than the reference
				// lower the minimums.
				MinAssetColliderSmallestExtent*=1f+(m_DPIScale-1f)*PhysicalSizeWheight;
				MinPatternColliderSmallestDPIDependentExtent*=1f+(m_DPIScale-1f)*PhysicalSizeWheight;
		
				DontDestroyOnLoad (Instance.gameObject);
		}


		
		#region Sizes

		public void RescaleAssetCollider(Collider coll)
		{
				// Extents are half sizes, so doubling gives the full smallest size: extents of 20
				// by 40 give 40, and against a minimum of 100 the box grows by 2.5 × 1.2 = 3. Only
				// BoxColliders change, and the else branch still multiplies by the weight, so each
				// call on the same collider enlarges it again.
				float colliderSmallestHeight = Mathf.Min(coll.bounds.extents.x, coll.bounds.extents.y) * 2;
				Debug.Log("Collider height: " + colliderSmallestHeight);
				var minSmallestHeight = Mathf.Max(MinAssetColliderSmallestExtent);
		
				if (colliderSmallestHeight < minSmallestHeight) {
						var scale = minSmallestHeight / colliderSmallestHeight;
						if (coll is BoxCollider) {
								BoxCollider bc = (BoxCollider)coll;
								bc.size *= scale*PhysicalSizeWheight;
						}
				} else {
						if (coll is BoxCollider) {
								BoxCollider bc = (BoxCollider)coll;
								bc.size *= PhysicalSizeWheight;
						}
				}
				Debug.Log("New Collider height: " + coll.bounds.extents.y * 2);
		}

/// <summary>
/// Rescales the pattern colliders.
/// </summary>
/// <param name="coll">Coll.</param>
public void RescalePatternCollider(Collider coll)
		{
				// Compares half sizes against the DPI-dependent minimum. Whatever the scale, a
				// SphereCollider's radius ends clamped to the 80 to 150 range, so that minimum
				// mainly decides how far a small sphere grows before the clamp.
				float colliderSmallestHeight = Mathf.Min(coll.bounds.extents.x, coll.bounds.extents.y);
				Debug.Log("Collider height: " + colliderSmallestHeight);
		
				if (colliderSmallestHeight < MinPatternColliderSmallestDPIDependentExtent) {
						var scale = MinPatternColliderSmallestDPIDependentExtent / colliderSmallestHeight;
			
						if (coll is SphereCollider) {
								SphereCollider bc = (SphereCollider)coll;
				
								bc.radius *= scale*CollPhysicalSizeWheight;
								if(bc.radius>MaxPatternColliderSmallestExtent){//set a max limit here
									bc.radius=MaxPatternColliderSmallestExtent;
								}else if(bc.radius<=MinPatternColliderSmallestExtent){//set a min limit here
									bc.radius = MinPatternColliderSmallestExtent;
								}
						}
				} else {
						if (coll is SphereCollider) {
								SphereCollider bc2 = (SphereCollider)coll;
								bc2.radius *= CollPhysicalSizeWheight;
								if(bc2.radius>MaxPatternColliderSmallestExtent){//set a max limit here
									bc2.radius=MaxPatternColliderSmallestExtent;
								}else if(bc2.radius<=MinPatternColliderSmallestExtent){//set a min limit here
									bc2.radius = MinPatternColliderSmallestExtent;
								}

						}
				}
				Debug.Log("New Collider height: " + coll.bounds.extents.y * 2);
		}
	internal float GetDropSphereRadius ()
	{
		return m_DropSphereRadius;
	}
		#endregion
}
