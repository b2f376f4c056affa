// Stand-in for Unity's UnityEngine.Caching: there is no bundle cache here, so clearing always succeeds.
namespace UnityEngine
{
    public static class Caching
    {
        public static bool ready => true;
        public static bool ClearOtherCachedVersions(string assetBundleName, Hash128 hash) => true;
    }
}
