/*
 * Lookup tables and URL patterns for building asset-bundle locations. PLATFORM_NAME_MAP gives the
 * folder and root bundle name for each runtime platform, with Windows and macOS players sharing
 * Standalone; REMOTE_SERVER_HOSTNAME_MAP gives the host for each server type.
 */
using System.Collections.Generic;
using UniRx;

namespace UnityModule.ProjectManagement
{
    public static class Constants
    {
        public const string URL_FORMAT_LOCAL_FILE = @"file://{0}/AssetBundles/{1}/{2}";
        public const string URL_FORMAT_REMOTE_SERVER = @"{0}://{1}/AssetBundles/{2}/{3}/{4}";

        /// <summary>
        /// Only these four platforms are listed; indexing with any other, such as an Editor
        /// platform, throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<UnityEngine.RuntimePlatform, string> PLATFORM_NAME_MAP = new Dictionary<UnityEngine.RuntimePlatform, string>()
        {
            { UnityEngine.RuntimePlatform.IPhonePlayer, "iOS" },
            { UnityEngine.RuntimePlatform.Android, "Android" },
            { UnityEngine.RuntimePlatform.WindowsPlayer, "Standalone" },
            { UnityEngine.RuntimePlatform.OSXPlayer, "Standalone" },
        };

        /// <summary>
        /// Development, Demonstration and Staging share one host; only Production differs.
        /// </summary>
        public static readonly Dictionary<AcademyAssetBundleSetting.RemoteServerType, string> REMOTE_SERVER_HOSTNAME_MAP =
            new Dictionary<AcademyAssetBundleSetting.RemoteServerType, string>()
            {
                { AcademyAssetBundleSetting.RemoteServerType.Development, "content-dev.example" },
                { AcademyAssetBundleSetting.RemoteServerType.Demonstration, "content-dev.example" },
                { AcademyAssetBundleSetting.RemoteServerType.Staging, "content-dev.example" },
                { AcademyAssetBundleSetting.RemoteServerType.Production, "content.example" },
            };
    }
}
