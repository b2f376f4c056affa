// Stand-in for Unity's UnityEngine.AssetBundleManifest: a placeholder manifest lists no bundles.
namespace UnityEngine
{
    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles() => new string[0];
        public Hash128 GetAssetBundleHash(string assetBundleName) => default(Hash128);
        public string[] GetAllDependencies(string assetBundleName) => new string[0];
    }
}
