// Stand-in for Unity's UnityEngine.SystemInfo: plain values callers can set and read.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string operatingSystem { get; set; } = "Android OS 9";
        public static string deviceModel { get; set; } = "StandIn";
    }
}
