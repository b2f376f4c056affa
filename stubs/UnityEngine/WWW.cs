// Stand-in for Unity's UnityEngine.WWW and WWWForm: real HTTP through HttpClient, to this machine
// only (see Route); a file: URL is read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, string value, System.Text.Encoding e) => AddField(fieldName, value);
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        /// <summary>
        /// Sent as a base64 text field in the url-encoded body; Unity sends a multipart file part.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) => AddField(fieldName, Convert.ToBase64String(contents));
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? string.Empty))));
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Task task;
        private byte[] body = new byte[0];
        private string errorText;
        private Dictionary<string, string> headerMap = new Dictionary<string, string>();

        /// <summary>STANDIN_HTTP_BASE (e.g. http://127.0.0.1:8080) replaces scheme and host of every URL but a
        /// file: one; without it a URL naming another host gives null: it fails as a network error, nothing is sent.</summary>
        internal static Uri Route(string url)
        {
            var uri = new Uri(url);
            var target = Environment.GetEnvironmentVariable("STANDIN_HTTP_BASE");
            if (!string.IsNullOrEmpty(target) && !uri.IsFile) return new Uri(new Uri(target), uri.PathAndQuery);
            return uri.IsLoopback || uri.IsFile ? uri : null;
        }

        public string url { get; }
        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            task = Task.Run(async () =>
            {
                try
                {
                    var target = Route(url) ?? throw new HttpRequestException("Cannot resolve destination host");
                    if (target.IsFile) { body = File.ReadAllBytes(target.LocalPath); return; }
                    var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, target);
                    if (postData != null) request.Content = new ByteArrayContent(postData);
                    foreach (var h in headers ?? new Dictionary<string, string>())
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (var response = await Client.SendAsync(request))
                    {
                        body = await response.Content.ReadAsByteArrayAsync();
                        headerMap = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key.ToUpperInvariant(), h => string.Join(",", h.Value));
                        headerMap["STATUS"] = $"HTTP/1.1 {(int)response.StatusCode} {response.ReasonPhrase}";
                        if (!response.IsSuccessStatusCode) errorText = $"{(int)response.StatusCode} {response.ReasonPhrase}";
                    }
                }
                catch (Exception e) { errorText = e.Message; }
            });
        }
        /// <summary>
        /// The version, hash and crc are ignored and nothing is cached; each call downloads again.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) => new WWW(url);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string EscapeURL(string s, System.Text.Encoding e) => Uri.EscapeDataString(s);

        public bool isDone => task.IsCompleted;
        /// <summary>
        /// Only 0 or 1 here; Unity reports progress partway through the download.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public string error => isDone ? errorText : null;
        public byte[] bytes => body;
        public string text => Encoding.UTF8.GetString(body);
        public Dictionary<string, string> responseHeaders => headerMap;
        /// <summary>
        /// A blank 2x2 texture named after the URL; the downloaded bytes are not decoded, unlike
        /// Unity.
        /// </summary>
        public Texture2D texture => new Texture2D(2, 2) { name = url };
        public AudioClip GetAudioClip() => new AudioClip { name = url };
        public AssetBundle assetBundle => AssetBundle.Placeholder(url);
        public override bool keepWaiting => !isDone;
        /// <summary>
        /// Does nothing here; Unity's Dispose aborts a request that is still running.
        /// </summary>
        public void Dispose() { }
    }
}
