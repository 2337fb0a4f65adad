// Stand-in for the analytics service's UniversalAnalytics, which cannot be had here: each call logs
// one line and sends nothing.
using UnityEngine;

public class UniversalAnalytics
{
    public static void LogScreenView(string screenName) { Debug.Log("[analytics] screen " + screenName); }

    public static void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log("[analytics] event " + category + "/" + action + "/" + label + " " + value);
    }
}
