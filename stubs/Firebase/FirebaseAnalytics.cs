// Stand-in for the Firebase Unity SDK's Firebase.Analytics.FirebaseAnalytics: keeps and prints each event.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string EventSelectContent = "select_content";
        public const string EventTutorialBegin = "tutorial_begin";
        public const string EventTutorialComplete = "tutorial_complete";
        public const string ParameterContentType = "content_type";
        public const string ParameterItemId = "item_id";
        public const string ParameterItemName = "item_name";

        /// <summary>
        /// This list exists only in the stub, not the SDK.
        /// </summary>
        public static List<(string Name, Parameter[] Parameters)> LoggedEvents { get; } = new List<(string, Parameter[])>();

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            LoggedEvents.Add((name, parameters));
            Console.WriteLine($"[FirebaseAnalytics] {name} {string.Join(", ", parameters.Select(x => x?.ToString()))}");
        }
    }
}
