using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The line the player draws in a DrawModul: keeps the drawn points and lets a trail follow the finger.
/// </summary>
public class LineHelper
{
    private TrailRenderer m_TrailPrefab;
    private Transform m_Parent;
    private string m_Name;

    private TrailRenderer m_Trail;

    private List<Vector3> m_WorldPoints = new List<Vector3>();
    private List<Vector2> m_ScreenPoints = new List<Vector2>();

    public void Init(TrailRenderer trailPrefab, Transform parent, string name)
    {
        // Destroys a trail left from an earlier drawing before the new prefab and parent are
        // taken.
        CleanUp();
        m_TrailPrefab = trailPrefab;
        m_Parent = parent;
        m_Name = name;
    }

    public void AddPoint(Vector3 worldPos, Vector2 screenPos)
    {
        m_WorldPoints.Add(worldPos);
        m_ScreenPoints.Add(screenPos);

        // The trail is made at the first point of a stroke, so it starts there.
        if (m_Trail == null)
        {
            if (m_TrailPrefab == null)
            {
                // Without a prefab, before Init or after CleanUp, points are still kept but no
                // trail shows.
                return;
            }
            m_Trail = (TrailRenderer)Object.Instantiate(m_TrailPrefab, worldPos, Quaternion.identity);
            m_Trail.gameObject.name = m_Name;
            if (m_Parent != null)
            {
                m_Trail.transform.parent = m_Parent;
            }
        }
        m_Trail.transform.position = worldPos;
    }

    /// <summary>
    /// A new stroke begins: forget the points, the trail of the last stroke goes.
    /// </summary>
    public void Reset()
    {
        m_WorldPoints.Clear();
        m_ScreenPoints.Clear();
        DestroyTrail();
    }

    /// <summary>
    /// The drawing is done: remove everything, no more trail until the next Init.
    /// </summary>
    public void CleanUp()
    {
        Reset();
        m_TrailPrefab = null;
    }

    private void DestroyTrail()
    {
        if (m_Trail != null)
        {
            Object.Destroy(m_Trail.gameObject);
        }
        // Cleared even when the object is already gone, so the next AddPoint makes a new trail.
        m_Trail = null;
    }
}
