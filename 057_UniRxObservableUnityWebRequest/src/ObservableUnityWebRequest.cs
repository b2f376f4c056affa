/*
 * Wraps UnityWebRequest in cold observables. Every public getter passes Send a factory for the
 * request and a selector for its result, and Send starts Fetch as a coroutine for each
 * subscription. Fetch sends the request and polls it each frame for cancellation and progress. It
 * then either emits the selected result and completes, or raises UnityWebRequestErrorException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

namespace UniRx
{
    /// <summary>
    /// UnityWebRequest as observables: each subscription sends one request and emits its result
    /// once, or fails with UnityWebRequestErrorException on a network or HTTP error.
    /// </summary>
    public static class ObservableUnityWebRequest
    {
        public class UnityWebRequestErrorException : Exception
        {
            public UnityWebRequestErrorException(UnityWebRequest request) : base($"{request.error} ({request.url})")
            {
                // responseCode is a long, and the cast keeps it as the status the server sent, so
                // callers can branch on codes such as 404.
                StatusCode = (HttpStatusCode)request.responseCode;
            }

            public HttpStatusCode StatusCode { get; }
        }

        public static IObservable<string> GetText(string url) =>
            Send(() => UnityWebRequest.Get(url), x => x.downloadHandler.text);

        public static IObservable<Texture2D> GetTexture(string url) =>
            Send(() => UnityWebRequestTexture.GetTexture(url), DownloadHandlerTexture.GetContent);

        public static IObservable<AudioClip> GetAudioClip(string url, AudioType audioType) =>
            Send(() => UnityWebRequestMultimedia.GetAudioClip(url, audioType), DownloadHandlerAudioClip.GetContent);

        /// <summary>The finished request itself, to read its download handler.</summary>
        public static IObservable<UnityWebRequest> GetUnityWebRequest(string url) =>
            Send(() => UnityWebRequest.Get(url), x => x);

        public static IObservable<AssetBundle> GetAssetBundle(string url, Hash128 hash = default(Hash128), uint crc = 0u, Dictionary<string, string> headers = null, IProgress<float> progress = null) =>
            Send(() => UnityWebRequestAssetBundle.GetAssetBundle(url, hash, crc), DownloadHandlerAssetBundle.GetContent, headers, progress);

        /// <summary>
        /// create runs inside the coroutine lambda, so no request exists until someone subscribes,
        /// and two subscriptions send two separate requests.
        /// </summary>
        static IObservable<T> Send<T>(Func<UnityWebRequest> create, Func<UnityWebRequest, T> select, Dictionary<string, string> headers = null, IProgress<float> progress = null) =>
            Observable.FromCoroutine<T>((observer, token) => Fetch(create(), select, headers, progress, observer, token));

        static IEnumerator Fetch<T>(UnityWebRequest request, Func<UnityWebRequest, T> select, Dictionary<string, string> headers, IProgress<float> progress, IObserver<T> observer, CancellationToken token)
        {
            // Every exit leaves through this using block, including the cancellation and error
            // branches that end with yield break, so the request is disposed once the coroutine
            // ends.
            using (request)
            {
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        request.SetRequestHeader(header.Key, header.Value);
                    }
                }

                var operation = request.SendWebRequest();
                while (!operation.isDone)
                {
                    // Disposing the subscription cancels the token, which aborts the request
                    // instead of letting it finish unobserved; nothing is emitted after that.
                    if (token.IsCancellationRequested)
                    {
                        request.Abort();
                        yield break;
                    }
                    // Progress is reported before each frame's wait, so the last value seen while
                    // loading may be below 1; the explicit 1f after the loop marks success.
                    progress?.Report(operation.progress);
                    yield return null;
                }

                if (request.isNetworkError || request.isHttpError)
                {
                    observer.OnError(new UnityWebRequestErrorException(request));
                    yield break;
                }

                progress?.Report(1f);
                observer.OnNext(select(request));
                observer.OnCompleted();
            }
        }
    }
}
