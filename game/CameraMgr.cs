/*
 * Keeps one persistent camera per tag across scenes and sets each camera's orthographic size from
 * the screen aspect. Awake registers the manager in ClientInfo, collects the scene's cameras and
 * then sizes them; scenes loaded later call AddAllCameras again, so their cameras are either kept
 * or destroyed as duplicates.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class CameraMgr : MonoBehaviour
{
	[SerializeField]
	public List<Camera> Cameras = new List<Camera>();
	
	
	public string PreviewCameraTags = "preview";
	
	private Dictionary<string, LayerMask> InitialMasks = new Dictionary<string, LayerMask>();
	
	public static CameraMgr Instance
	{
		get
		{	
			return ClientInfo.CameraMgr;
		}
		
		set 
		{
			ClientInfo.CameraMgr = value;
		}
	}
	
	// Use this for initialization.
	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad(Instance.gameObject);
	
		AddAllCameras();
		SetScreenAspectRatio();
	}
	
	public Camera GetCameraByTag( string tag )
	{
		// Null entries are skipped, which covers cameras destroyed after they were registered.
		var targetCamera = Cameras.FirstOrDefault( c => (c != null) && (c.tag == tag) );
		
		if (targetCamera != null) {
			return targetCamera;
		} 
		else
		{
			Debug.LogWarning("No Camera availiable with Tag: " + tag);
			return null;
		}	
	}
	
	public void AddAllCameras()
	{	
		
		foreach (var sceneObjects in FindSceneObjectsOfType(typeof(Camera)))
		{
			// Destroy cameras for preview with the tag preview
			AddCamera((Camera)sceneObjects);
		}
	}
	
	private void AddCamera(Camera camera)
	{
	  
		if(camera.tag == PreviewCameraTags)
		{
			Destroy(camera.gameObject);
			Debug.Log("Removed Preview Camera");
			return;
		}
		// Prevent double adding or all scenes
		var cameraexist = Cameras.FirstOrDefault( c => (c != null) && (c.tag == camera.tag) );
		  
		// The first camera registered for a tag wins; a later one with the same tag, including the
		// shared "Untagged" tag, is destroyed unless it is the same object.
		if (cameraexist != null) 
		{
			if(cameraexist.gameObject != camera.gameObject)
			{
				Debug.Log("Camera with same TAG already exists duplicate destroyed. Tag: " + camera.tag);
				Destroy(camera.gameObject);
			}
			return; 
		}
		
		Cameras.Add(camera);
       
		DontDestroyOnLoad(camera.gameObject);
	}
	
	// Adjust screen to current aspect ratio
	public void SetScreenAspectRatio()
	{
		foreach (Camera cam in Cameras) 
		{
			if(cam.tag == "BlurCamera")
				continue;
			
			const float maxAspr = 1.5f; // bigger than that VERY unwieldy to fit
			
			var  originalOrthoSize = cam.orthographicSize;
			
			// An aspect below 1.49 gets 384, otherwise 320: 1024x768 (1.33) gives 384 and 1136x640
			// (1.78) gives 320. Cameras added after Awake are resized only if this runs again.
			if( ((float)Screen.width / (float)Screen.height) < (maxAspr - 0.01f))                    
			{
				cam.orthographicSize = Mathf.Min(384f);
			}
			else 
			{
				cam.orthographicSize = Mathf.Min(320f);
			}  
			
			cam.ResetAspect();
		}
	}
}
