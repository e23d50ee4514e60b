/*
 * Swipe guide tagged with a direction; when guide markers are switched off in the player profile,
 * Deactivate hides every child tagged GuideMarker.
 */
using UnityEngine;

public class SwipeGuide : IInteractionGuide
{
    public DirectionTypes DirectionType;

    public void Deactivate()
    {
        if (ProfileMgr<Profile.Player>.GetProfileMgr().CurrentProfile.GuidMarkerSettings.Equals(GuidMarkerSetting.Off.ToString()))
        {
            foreach (Transform child in this.transform.GetComponentsInChildren<Transform>())
            {
                if (child.gameObject.tag.Equals("GuideMarker"))
                {
                    child.gameObject.SetActiveRecursively(false);
                }
            }
        }
    }
}
