// Stand-in for Unity's UnityEngine.Networking download handlers: the body is kept; textures, clips
// and asset bundles made from it are blank placeholders named after the URL.
using System.Text;

namespace UnityEngine.Networking
{
    public abstract class DownloadHandler
    {
        public byte[] data { get; internal set; } = new byte[0];
        public string text => Encoding.UTF8.GetString(data);
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public static Texture2D GetContent(UnityWebRequest www) => new Texture2D(2, 2) { name = www.url };
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        public static AudioClip GetContent(UnityWebRequest www) => new AudioClip { name = www.url };
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        public static AssetBundle GetContent(UnityWebRequest www) => AssetBundle.Placeholder(www.url);
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerTexture());
    }

    public static class UnityWebRequestMultimedia
    {
        /// <summary>
        /// audioType is ignored here; Unity decodes the clip by it.
        /// </summary>
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) => new UnityWebRequest(uri, "GET", new DownloadHandlerAudioClip());
    }

    public static class UnityWebRequestAssetBundle
    {
        /// <summary>
        /// hash and crc are ignored here; Unity uses them for caching and checking the bundle.
        /// </summary>
        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc) => new UnityWebRequest(uri, "GET", new DownloadHandlerAssetBundle());
    }
}
