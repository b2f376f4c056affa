/*
 * Holds the serialized choices that Project reads when it builds asset-bundle URLs. It stores
 * whether bundles come from local files or a remote server, which server, and the content version,
 * defaulting to remote Production at 3.5.2.
 */
using UnityModule.Settings;

namespace UnityModule.ProjectManagement
{
    public class AcademyAssetBundleSetting : Setting<AcademyAssetBundleSetting>
    {
        [UnityEngine.SerializeField]
        private AssetBundleSourceType assetBundleSource = AssetBundleSourceType.RemoteServer;
        [UnityEngine.SerializeField]
        private RemoteServerType assetBundleServer = RemoteServerType.Production;
        /// <summary>
        /// Used only for remote URLs, where it gets a "v" prefix, e.g. 3.5.2 becomes v3.5.2;
        /// local-file URLs ignore it.
        /// </summary>
        [UnityEngine.SerializeField]
        private string assetBundleVersion = "3.5.2";

        public AssetBundleSourceType AssetBundleSource
        {
            get { return assetBundleSource; }
            set { assetBundleSource = value; }
        }

        public RemoteServerType AssetBundleServer
        {
            get { return assetBundleServer; }
            set { assetBundleServer = value; }
        }

        public string AssetBundleVersion
        {
            get { return assetBundleVersion; }
            set { assetBundleVersion = value; }
        }

        public enum AssetBundleSourceType
        {
            LocalFile = 0,
            RemoteServer = 1
        }

        /// <summary>
        /// Development is fetched over http and the other three over https.
        /// </summary>
        public enum RemoteServerType
        {
            Development = 0,
            Demonstration = 1,
            Staging = 2,
            Production = 3
        }
    }
}
