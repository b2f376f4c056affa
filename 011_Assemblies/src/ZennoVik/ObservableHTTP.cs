/*
 * Wraps UniRx ObservableWWW GET and POST calls with query-string building, a 30-second timeout per
 * attempt and retries. Each public method defers building the URL, body and headers until
 * subscription, so every retry builds them again, including a fresh cache-busting timestamp. GET
 * variants append the parameters to absolute http(s) URLs; POST variants send the same encoded
 * string as a UTF-8 body. All six share CreateQueryString and the Utilities.HTTP helpers, and
 * differ only in which ObservableWWW call they make and what they emit: text, bytes or the WWW
 * object.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UniRx;
using UnityEngine;

namespace ZennoVik {
    public class ObservableHTTP {
        /// <summary>
        /// Seconds allowed per attempt; a timeout raises an error, which Retry treats like any
        /// other failure.
        /// </summary>
        private const double TIMEOUT_THRESHOLD = 30.0;
        /// <summary>
        /// Passed to Retry, which subscribes the deferred request again after an error.
        /// </summary>
        private const int RETRY_COUNT = 3;
        
        /// <summary>
        /// Emits the response body as a string; the request only starts when the result is
        /// subscribed.
        /// </summary>
        public static IObservable<string> Get(string url, Dictionary<string, object> parameters = null, Dictionary<string, string> headers = null, bool noCache = true) {
            return Observable.Defer(() => {
                var requestUrl = url;
                // Only absolute http or https URLs get a query string; any other URL is requested
                // as given, with parameters and the no-cache stamp dropped.
                if (Regex.IsMatch(url, "^https?://")) {
                    requestUrl = "{0}{1}".Sprintf(requestUrl, CreateQueryString(parameters, noCache));
                }
                // Headers are built from the final URL, query string included.
                var requestHeaders = Utilities.HTTP.CreateRequestHeaderMap(headers, requestUrl);
                
                return ObservableWWW.Get(requestUrl, requestHeaders).Timeout(TimeSpan.FromSeconds(TIMEOUT_THRESHOLD));
            }).Retry(RETRY_COUNT).AsObservable();
        }
        
        public static IObservable<byte[]> GetAndGetBytes(string url, Dictionary<string, object> parameters = null, Dictionary<string, string> headers = null, bool noCache = true) {
            return Observable.Defer(() => {
                var requestUrl = url;
                if (Regex.IsMatch(url, "^https?://")) {
                    requestUrl = "{0}{1}".Sprintf(requestUrl, CreateQueryString(parameters, noCache));
                }
                var requestHeaders = Utilities.HTTP.CreateRequestHeaderMap(headers, requestUrl);

                return ObservableWWW.GetAndGetBytes(requestUrl, requestHeaders).Timeout(TimeSpan.FromSeconds(TIMEOUT_THRESHOLD));
            }).Retry(RETRY_COUNT).AsObservable();
        }
        
        public static IObservable<WWW> GetWWW(string url, Dictionary<string, object> parameters = null, Dictionary<string, string> headers = null, bool noCache = true) {
            return Observable.Defer(() => {
                var requestUrl = url;
                if (Regex.IsMatch(url, "^https?://")) {
                    requestUrl = "{0}{1}".Sprintf(requestUrl, CreateQueryString(parameters, noCache));
                }
                var requestHeaders = Utilities.HTTP.CreateRequestHeaderMap(headers, requestUrl);

                return ObservableWWW.GetWWW(requestUrl, requestHeaders).Timeout(TimeSpan.FromSeconds(TIMEOUT_THRESHOLD));
            }).Retry(RETRY_COUNT).AsObservable();
        }
        
        public static IObservable<string> Post(string url, Dictionary<string, object> parameters = null, Dictionary<string, string> headers = null, bool noCache = true) {
            return Observable.Defer(() => {
                var requestUrl = url;
                // The body is the query string without a leading '?'; with noCache the '_' stamp
                // is also sent in the body.
                var requestData = System.Text.Encoding.UTF8.GetBytes(CreateQueryString(parameters, noCache, false));
                var requestHeaders = Utilities.HTTP.CreateRequestHeaderMap(headers, requestUrl);

                return ObservableWWW.Post(requestUrl, requestData, requestHeaders).Timeout(TimeSpan.FromSeconds(TIMEOUT_THRESHOLD));
            }).Retry(RETRY_COUNT).AsObservable();
        }
        
        public static IObservable<byte[]> PostAndGetBytes(string url, Dictionary<string, object> parameters = null, Dictionary<string, string> headers = null, bool noCache = true) {
            return Observable.Defer(() => {
                var requestUrl = url;
                var requestData = System.Text.Encoding.UTF8.GetBytes(CreateQueryString(parameters, noCache, false));
                var requestHeaders = Utilities.HTTP.CreateRequestHeaderMap(headers, requestUrl);

                return ObservableWWW.PostAndGetBytes(requestUrl, requestData, requestHeaders).Timeout(TimeSpan.FromSeconds(TIMEOUT_THRESHOLD));
            }).Retry(RETRY_COUNT).AsObservable();
        }
        
        public static IObservable<WWW> PostWWW(string url, Dictionary<string, object> parameters = null, Dictionary<string, string> headers = null, bool noCache = true) {
            return Observable.Defer(() => {
                var requestUrl = url;
                var requestData = System.Text.Encoding.UTF8.GetBytes(CreateQueryString(parameters, noCache, false));
                var requestHeaders = Utilities.HTTP.CreateRequestHeaderMap(headers, requestUrl);

                return ObservableWWW.PostWWW(requestUrl, requestData, requestHeaders).Timeout(TimeSpan.FromSeconds(TIMEOUT_THRESHOLD));
            }).Retry(RETRY_COUNT).AsObservable();
        }
        
        /// <summary>
        /// Returns the encoded parameters, optionally with a leading '?', adding a '_' timestamp
        /// when noCache is set.
        /// </summary>
        private static string CreateQueryString(Dictionary<string, object> parameters = null, bool noCache = true, bool prependQuestionMark = true) {
            // A null or empty dictionary is replaced with a new one. A non-empty caller dictionary
            // is used directly, so the '_' key written below remains in it after the call.
            if (parameters == null || parameters.Count == 0) {
                parameters = new Dictionary<string, object>();
            }
            if (noCache) {
                parameters["_"] = DateTime.Now.UnixTimestamp();
            }
            
            return Utilities.HTTP.CreateQueryString(parameters, prependQuestionMark);
        }
    }
}
