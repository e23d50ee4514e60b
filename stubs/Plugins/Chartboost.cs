// Stands in for the Chartboost SDK's Chartboost (ad network): logs what it would show instead of showing it.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class Chartboost
    {
        // What the game asked for, e.g. "showInterstitial at Home Screen" (tests read and clear it).
        public static readonly List<string> Shown = new List<string>();

        public static void showInterstitial(CBLocation location)
        {
            Ask("showInterstitial", location);
        }

        public static void showMoreApps(CBLocation location)
        {
            Ask("showMoreApps", location);
        }

        private static void Ask(string what, CBLocation location)
        {
            string entry = what + " at " + location;
            Shown.Add(entry);
            Debug.Log("Chartboost: " + entry);
        }
    }
}
