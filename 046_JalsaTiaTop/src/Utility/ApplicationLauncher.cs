using UnityEngine;
namespace JalsaTia.Top.Utility
{
    /// <summary>
    /// Android only, because it goes through AndroidJavaClass.
    /// </summary>
    public static class ApplicationLauncher
    {
        /// <summary>
        /// OpenURLs the specified url1.
        /// </summary>
        /// <returns>The URL.</returns>
        /// <param name="url1">URL 1.</param>
        /// <param name="url2">URL 2.</param>
        public static bool OpenURL(string url1, string url2)
        {
            // Returns whatever the Java openURL reports.
            return DeviceUtil.CallStatic<bool>("openURL", url1, url2);
        }

        /// <summary>
        /// A new AndroidJavaClass is created on every access.
        /// </summary>
        private static AndroidJavaClass DeviceUtil => new AndroidJavaClass("tv.zennovik.lib.unity.deviceutil.Manager");
    }
}
