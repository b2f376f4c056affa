using UnityModule.ContextManagement;

namespace UnityModule.AssetBundleManagement
{
    /// <summary>
    /// A project whose scenes come in asset bundles: where they are fetched from, and the scene
    /// to open once they are in.
    /// </summary>
    public interface IDownloadableProjectContext : IProjectContext
    {
        string InitialSceneName { get; }

        IURLResolver AssetBundleURLResolver { get; set; }

        IURLResolver AssetBundleURLResolverSingleManifest { get; set; }
    }

    /// <summary>
    /// Turns an asset bundle name into the URL it is downloaded from.
    /// </summary>
    public interface IURLResolver
    {
        string Resolve(string assetBundleName);
    }
}
