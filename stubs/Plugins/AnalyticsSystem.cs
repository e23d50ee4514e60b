// Stands in for the analytics services (Flurry, Spil, Daltavik) behind AnalyticsPluginMgr: logs each event with its parameters.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends nothing: each call stores an AnalyticsEvent, with a copy of its parameters, in
/// AnalyticsPluginMgr.Events and logs it.
/// </summary>
public class AnalyticsSystem
{
    public void LogFlurryEventWithParameters(string name, Dictionary<string, string> parameters, bool timed)
    {
        Track("Flurry", name + (timed ? " (timed)" : ""), name, parameters);
    }

    public void trackSpilEvent(string name, Dictionary<string, string> parameters)
    {
        Track("Spil", name, name, parameters);
    }

    public void trackDaltavikEvent(string name, Dictionary<string, string> parameters)
    {
        Track("Daltavik", name, name, parameters);
    }

    public void EndSession()
    {
        AnalyticsPluginMgr.EndSession();
    }

    private static void Track(string service, string logName, string name, Dictionary<string, string> parameters)
    {
        List<string> pairs = new List<string>();
        if (parameters != null)
        {
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
        }
        AnalyticsPluginMgr.Events.Add(new AnalyticsEvent(service, name, parameters == null ? null : new Dictionary<string, string>(parameters)));
        Debug.Log("Analytics " + service + ": " + logName + " {" + string.Join(", ", pairs) + "}");
    }
}
