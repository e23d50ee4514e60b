/*
 * Rescales the colliders of the draw pattern's target points when the object wakes, and removes
 * the object from the game-object registry when it is destroyed. LineDefinition groups one line's
 * transform with the points a stroke has to hit.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LineDefinition
{
	public Transform LineTransform;
	public Transform[] PointsToHit;
	public string AnimationDirectionPostFix = string.Empty;
}

public class DrawInteractionControl : MonoBehaviour
{
	public List<string> ToolAnimationNames = new List<string>();
	public LineDefinition[] LinesToDraw;
	public DrawInteractionBaseDirection InteractionDirection;
	public TrailRenderer LineParticlePrefab;
	
	public float ToleranceTimeGood;
	public float ToleranceTimeBad;
	
	public string ToolAnimationName = string.Empty;
	[HideInInspector]
	public Transform currentPointToCheck;

	void Awake()
	{
		// Every point on every line is visited, and points that have no Collider are skipped
		// rather than rescaled.
		foreach (LineDefinition line in LinesToDraw)
		{
			foreach (Transform point in line.PointsToHit)
			{
				if (point.GetComponent<Collider>() != null)
				{
					ColliderSizeMgr.Instance.RescalePatternCollider(point.GetComponent<Collider>());
				}
			}
		}
	}
	
	void OnDestroy()
	{
		// Unregisters the object so the registry no longer holds a reference to it after
		// destruction.
		GameObjectMgr.Instance.RemoveGameObject(gameObject);
	}
}
