using System.Collections.Generic;

/// <summary>
/// The one place the game sends analytics events from.
/// </summary>
public static class AnalyticsFacade
{
    public static void CreateEvent(string eventName, Dictionary<string, object> parameters)
    {
        UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);
    }
}
