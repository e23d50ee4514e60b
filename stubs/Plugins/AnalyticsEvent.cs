// Stands in for the analytics services (Flurry, Spil, Daltavik): one event as a service received it, for tests.
using System.Collections.Generic;

public class AnalyticsEvent
{
    public readonly string Service;
    public readonly string Name;
    public readonly Dictionary<string, string> Parameters;

    public AnalyticsEvent(string service, string name, Dictionary<string, string> parameters)
    {
        Service = service;
        Name = name;
        Parameters = parameters;
    }
}
