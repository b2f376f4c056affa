// Stand-in for the Google Analytics Unity plugin v3's tracker component: keeps its settings, keeps and prints each event.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public enum DebugMode { ERROR, WARNING, INFO, VERBOSE }

    public string androidTrackingCode, IOSTrackingCode, productName, bundleIdentifier, bundleVersion;
    public int dispatchPeriod, sampleFrequency, sessionTimeout;
    public DebugMode logLevel;
    public bool anonymizeIP, UncaughtExceptionReporting, sendLaunchEvent, dryRun;
    public List<(string Category, string Action, string Label, long Value)> LoggedEvents { get; } = new List<(string, string, string, long)>();

    /// <summary>
    /// Does nothing here; the plugin's Initialize sets up its tracker.
    /// </summary>
    public void Initialize() { }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        LoggedEvents.Add((eventCategory, eventAction, eventLabel, value));
        Console.WriteLine($"GA event: {eventCategory} {eventAction} {eventLabel} {value}");
    }
}
