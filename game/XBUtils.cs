/*
 * Sets a GameObject and all of its descendants active or inactive by recursing through each child
 * transform.
 */
using UnityEngine;

public static class XBUtils
{
    public static void SetActiveRecursively(GameObject rootObject, bool active)
    {
        rootObject.SetActive(active);

        // Enumerating a Transform yields only direct children, so the recursive call is what
        // reaches deeper levels.
        foreach (Transform child in rootObject.transform)
        {
            XBUtils.SetActiveRecursively(child.gameObject, active);
        }
    }
}
