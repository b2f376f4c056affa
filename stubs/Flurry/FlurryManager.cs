// Stand-in for the Flurry analytics plugin's FlurryManager: keeps and prints each event.
using System;
using System.Collections;
using System.Collections.Generic;

public class FlurryManager
{
    public static List<(string Name, Hashtable Parameters)> LoggedEvents { get; } = new List<(string, Hashtable)>();

    public static void Install(Action onDone) => onDone?.Invoke();

    public static void logEvent(string name) => logEvent(name, null);

    public static void logEvent(string name, Hashtable parameters)
    {
        LoggedEvents.Add((name, parameters));
        Console.WriteLine("Flurry event: " + name);
    }
}
