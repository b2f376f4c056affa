using UnityEngine;
using UnityModule.AssetBundleManagement;

namespace JalsaTia.Common.Projects.Data.Entity
{
    /// <summary>
    /// App-wide settings every project shares: where asset bundles are downloaded from.
    /// </summary>
    public class ApplicationContextEntity
    {
        public static ApplicationContextEntity Instance { get; } = new ApplicationContextEntity();

        /// <summary>
        /// Bundles sit on the content host (its dev twin in debug builds), one folder per platform.
        /// </summary>
        public IURLResolver GetURLResolver()
        {
            var platformName = UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android";
            return new URLResolver($"https://dlc{(Debug.isDebugBuild ? "-dev" : string.Empty)}.content.example/AssetBundles/{platformName}/");
        }

        class URLResolver : IURLResolver
        {
            public URLResolver(string baseURL)
            {
                BaseURL = baseURL;
            }

            string BaseURL { get; }

            public string Resolve(string assetBundleName) => BaseURL + assetBundleName;
        }
    }
}
