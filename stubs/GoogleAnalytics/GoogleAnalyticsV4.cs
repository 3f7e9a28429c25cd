// Stand-in for the Google Analytics v4 plugin: events are written to the log.
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public static GoogleAnalyticsV4 getInstance() => instance;

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) =>
        Debug.Log("Analytics: " + eventCategory + " | " + eventAction + " | " + eventLabel + " | " + value);
}
