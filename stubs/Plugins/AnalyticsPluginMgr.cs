// Stands in for AnalyticsPluginMgr, the front of the analytics services (Flurry, Spil, Daltavik): one system, a session, the events it got.
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsPluginMgr
{
    // Every event any service received, in order (tests read it).
    public static readonly List<AnalyticsEvent> Events = new List<AnalyticsEvent>();

    private static AnalyticsSystem s_System;

    public static bool SessionActive { get; private set; }

    // The one analytics system; the first call starts the session.
    public static AnalyticsSystem GetAnalyticsSystem()
    {
        if (s_System == null)
        {
            s_System = new AnalyticsSystem();
            StartSession();
        }
        return s_System;
    }

    public static void RestartFlurrySession()
    {
        GetAnalyticsSystem();
        if (SessionActive)
        {
            EndSession();
        }
        StartSession();
    }

    // Forgets the system, the session and the recorded events.
    public static void Reset()
    {
        s_System = null;
        SessionActive = false;
        Events.Clear();
    }

    internal static void EndSession()
    {
        SessionActive = false;
        Debug.Log("Analytics: session ended");
    }

    private static void StartSession()
    {
        SessionActive = true;
        Debug.Log("Analytics: session started");
    }
}
