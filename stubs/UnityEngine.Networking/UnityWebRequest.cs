// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest: real HTTP through HttpClient, to this
// machine only; a file: URL is read from disk. STANDIN_HTTP_BASE (e.g. http://127.0.0.1:8080) replaces
// scheme and host of every other URL; without it a URL naming another host fails as a network error
// and nothing is sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Requests time out after 30 seconds here; Unity's default timeout of 0 means no timeout.
        /// </summary>
        internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private Task<(long code, byte[] body, string error)> task;

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer());

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        /// <summary>
        /// A second call sends the request again here; Unity throws for a request already sent.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation(this);
            task = Task.Run(Send);
            void Check()
            {
                if (!task.IsCompleted) { StandIn.Engine.NextFrame(Check); return; }
                (responseCode, downloadHandler.data, error) = task.Result;
                isNetworkError = responseCode == 0;
                isDone = true;
                operation.Complete();
            }
            StandIn.Engine.NextFrame(Check);
            return operation;
        }

        private async Task<(long, byte[], string)> Send()
        {
            try
            {
                var uri = WWW.Route(url);
                if (uri == null) return (0, new byte[0], "Cannot resolve destination host");
                if (uri.IsFile) return (200, File.ReadAllBytes(uri.LocalPath), null);
                // No request body is ever sent here; Unity's sends its upload handler's data.
                var request = new HttpRequestMessage(new HttpMethod(method), uri);
                foreach (var h in headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (var response = await Client.SendAsync(request, cancel.Token))
                {
                    var body = await response.Content.ReadAsByteArrayAsync();
                    var code = (long)response.StatusCode;
                    return (code, body, code >= 400 ? $"HTTP/1.1 {code} {response.ReasonPhrase}" : null);
                }
            }
            catch (Exception e) { return (0, new byte[0], e.Message); }
        }

        public void Abort() => cancel.Cancel();

        public void Dispose() => cancel.Dispose();
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest webRequest) { this.webRequest = webRequest; }
        public UnityWebRequest webRequest { get; }
    }
}
