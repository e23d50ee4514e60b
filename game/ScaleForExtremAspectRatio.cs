/*
 * Widens this object's x scale once, on screens wider than the threshold ratio, and leaves
 * narrower screens untouched.
 */
using UnityEngine;

public class ScaleForExtremAspectRatio : MonoBehaviour 
{
    void Awake()
    {
        if ((((float)Screen.width / (float)Screen.height) >  1.7877778f))
        {
            // Example: a 2:1 screen gives 2 / 1.7777778 + 0.01 = 1.135, while 1920x1080 (1.7778)
            // never gets here.
            float deltaScale = (((float)Screen.width / (float)Screen.height) / 1.7777778f) + 0.01f;
            Debug.Log("Relative Scree delta: " + deltaScale);

            transform.localScale = new Vector3(transform.localScale.x * deltaScale, transform.localScale.y, transform.localScale.z);
        }
    }
}
