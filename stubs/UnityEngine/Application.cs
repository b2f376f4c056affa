// Stand-in for Unity's UnityEngine.Application. The persistent data folder, platform,
// reachability and version come from settings (environment variables), see README.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }

    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static string Setting(string name, string fallback) => Environment.GetEnvironmentVariable(name) is string v && v.Length > 0 ? v : fallback;

        public static string persistentDataPath => Directory.CreateDirectory(Setting("STANDIN_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "JalsaTia", "persistent"))).FullName;
        public static string temporaryCachePath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "JalsaTia", "cache")).FullName;
        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static RuntimePlatform platform => Enum.TryParse(Setting("STANDIN_PLATFORM", "Android"), out RuntimePlatform p) ? p : RuntimePlatform.Android;
        public static NetworkReachability internetReachability => Enum.TryParse(Setting("STANDIN_REACHABILITY", "NotReachable"), out NetworkReachability r) ? r : NetworkReachability.NotReachable;
        public static string version => Setting("STANDIN_VERSION", "1.0.0");
        public static string identifier => Setting("STANDIN_IDENTIFIER", "com.example.jalsatia");
        public static string productName => "JalsaTia";
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is fixed to Japanese here; Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.Japanese;
        /// <summary>Every URL OpenURL was given, in order.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        /// <summary>
        /// This only records and logs the URL; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>
        /// This raises quitting and logs but keeps running, unlike Unity's player, which exits; the
        /// exit code is ignored.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); Debug.Log("Application.Quit"); }
        public static void Quit(int exitCode) => Quit();
    }
}
