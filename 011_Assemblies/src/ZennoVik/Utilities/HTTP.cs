/*
 * Builds service URLs and sends GET and POST requests through Unity's WWW as coroutines that run
 * once per frame, report progress each frame and end with a success or a failure callback. GET and
 * POST only choose where the coroutine runs: an editor coroutine when the editor is not playing,
 * otherwise the shared Coroutiner. They then hand every argument to Request. Request builds the
 * query string or form, attaches headers from CreateRequestHeaderMap, and loops until it succeeds,
 * fails or runs out of retries. One retry counter covers both timeouts this code detects and
 * timeouts the server reports. Application and device identity headers are added only for URLs
 * whose host passes IsZennoVikDomain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using ZennoVik.Libraries;
using ZennoVik.Settings;
using PreviewLabs;
using UnityEngine;



namespace ZennoVik.Utilities
{
	public class HTTP
	{
		// HTTP/Requestヘッダ：識別子Key(アプリケーションID)
		private const string REQUEST_HEADER_KEY_APPLICATION_ID					= "X-APPLICATION-ID";

		// HTTP/Requestヘッダ：識別子Key(アプリケーションハッシュ)
		private const string REQUEST_HEADER_KEY_APPLICATION_HASH				= "X-APPLICATION-HASH";

		// HTTP/Requestヘッダ：識別子Key(ユーザ/デバイスID)
		private const string REQUEST_HEADER_KEY_USER_DEVICE_ID					= "X-USER-DEVICE-ID";

		// HTTP/Requestヘッダ：識別子Key(ユーザ/デバイスハッシュ)
		private const string REQUEST_HEADER_KEY_USER_DEVICE_HASH				= "X-USER-DEVICE-HASH";

		// HTTP/Requestヘッダ：識別子Key(アプリケーション/ビルドリビジョン)
		private const string REQUEST_HEADER_KEY_APP_BUILD_REVISION				= "X-APP-BUILD-REVISION";

		// HTTP/Requestヘッダ：識別子Key(デバイス/名称)
		private const string REQUEST_HEADER_KEY_DEVICE_NAME						= "X-DEVICE-NAME";

		// HTTP/Requestヘッダ：識別子Key(デバイス/タイプ)
		private const string REQUEST_HEADER_KEY_DEVICE_TYPE						= "X-DEVICE-TYPE";

		// HTTP/Requestヘッダ：識別子Key(デバイス/画面解像度/横幅)
		private const string REQUEST_HEADER_KEY_DEVICE_WIDTH					= "X-DEVICE-WIDTH";

		// HTTP/Requestヘッダ：識別子Key(デバイス/画面解像度/高さ)
		private const string REQUEST_HEADER_KEY_DEVICE_HEIGHT					= "X-DEVICE-HEIGHT";

		// HTTP/Requestヘッダ：識別子Key(プラットフォーム)
		private const string REQUEST_HEADER_KEY_PLATFORM_TYPE					= "X-PLATFORM-TYPE";

		// HTTP/Requestヘッダ：識別子Key(プラットフォーム/バージョン)
		private const string REQUEST_HEADER_KEY_PLATFORM_VERSION				= "X-PLATFORM-VERSION";

		// HTTP/Requestヘッダ：識別子Key(マーケットタイプ)
		private const string REQUEST_HEADER_KEY_MARKET_TYPE						= "X-MARKET-TYPE";

		// HTTP/Requestヘッダ：識別子Key(OS/タイプ)
		private const string REQUEST_HEADER_KEY_OS_TYPE							= "X-OS-TYPE";

		// HTTP/Requestヘッダ：識別子Key(OS/バージョン)
		private const string REQUEST_HEADER_KEY_OS_VERSION						= "X-OS-VERSION";

		/// 通信のタイムアウト時間
		private const float	DEFAULT_TIMEOUT										= 30;

		/// キャッシュ無効化の初期値
		private const bool	DEFAULT_NO_CACHE									= true;

		/// リトライ回数の初期値
		private const int	DEFAULT_RETRY_COUNT									= 3;

		/// ドメインの初期値
		private const string DEFAULT_DOMAIN										= "toyhouse.example";



		public enum Protocol
		{
			HTTP = 1,
			HTTPS,
		}

		/// <summary>
		/// Scheme text for each Protocol value. CreateURL indexes this map directly, so a Protocol
		/// value with no entry here throws KeyNotFoundException.
		/// </summary>
		private static Dictionary<Protocol, string> _protocolMap = new Dictionary<Protocol, string> ()
		{
			{ Protocol.HTTP, "http" },
			{ Protocol.HTTPS, "https" },
		};

		public enum HostType
		{
			Default = 1,
			API,
			WebView,
		}

		/// <summary>
		/// First host label for each HostType. CreateURL places it before the domain, so
		/// HostType.API gives a host of the form "api.&lt;domain&gt;".
		/// </summary>
		private static Dictionary<HostType, string> _hostNameMap = new Dictionary<HostType, string> ()
		{
			{ HostType.Default, "www" },
			{ HostType.API, "api" },
			{ HostType.WebView, "wv" },
		};

		/// <summary>
		/// Reads Unity's reachability on every access, so it follows the current network state. Any
		/// value other than NotReachable counts as connected.
		/// </summary>
		public static bool isConnected
		{
			get
			{
				return	UnityEngine.Application.internetReachability != NetworkReachability.NotReachable;
			}
			// The setter is private and its body is empty, so assigning the property has no effect
			// on what the getter returns.
			private set
			{
			}
		}

		private enum RequestMethod
		{
			GET = 1,
			POST,
		}

		/// <summary>
		/// responseHeaders is null when reading them threw on the current platform, so handlers
		/// must allow for that.
		/// </summary>
		public delegate void OnSuccessDelegate(string responseText, Dictionary<string, string> responseHeaders);

		public delegate void OnProcessDelegate(float progress);

		public enum ErrorCode
		{
			ServerError = 1,
			Timeout,
			Unknown,
		}

		public delegate void OnFailureDelegate(ErrorCode errorCode, string errorMessage);

		/// <summary>
		/// WWW用のURLを作成する。
		/// </summary>
		/// <returns>The UR.</returns>
		/// <param name="path">Path.</param>
		/// <param name="domain">Domain.</param>
		/// <param name="protocol">Protocol.</param>
		public static string CreateURLForWWW (string path, string domain = DEFAULT_DOMAIN, Protocol protocol = Protocol.HTTPS)
		{
			return HTTP.CreateURL (path, domain, HostType.Default, protocol);
		}

		public static string CreateURLForAPI (string path, string domain = DEFAULT_DOMAIN, Protocol protocol = Protocol.HTTPS)
		{
			return HTTP.CreateURL (path, domain, HostType.API, protocol);
		}

		public static string CreateURLForWebView (string path, string domain = DEFAULT_DOMAIN, Protocol protocol = Protocol.HTTPS)
		{
			return HTTP.CreateURL (path, domain, HostType.WebView, protocol);
		}

		public static string CreateURL (string path, string domain, HostType hostType, Protocol protocol = Protocol.HTTPS)
		{
			// パスの先頭が / になっていなければ追加する。
			if (!Regex.IsMatch (path, @"^/"))
			{
				path = "/" + path;
			}

			// i18n対応
			path = path.Replace ("{locale}", ZennoVik.Libraries.I18N.currentLocale.ToString ());

			// Only the exact DEFAULT_DOMAIN string is redirected to its "stage." subdomain in
			// debug builds; any other domain passed in is used as given.
			if (Debug.isDebugBuild && DEFAULT_DOMAIN == domain)
			{
				domain = "stage." + domain;
			}


			return	"{0}://{1}.{2}{3}".Sprintf
			(
				_protocolMap [protocol],
				_hostNameMap [hostType],
				domain, 
				path
			);
		}

		/// <summary>
		/// GETリクエスト
		/// </summary>
		public static void GET
		(
			string					url,
			Dictionary<string, object>	parameters			= null,
			Dictionary<string, string>	requestHeaders		= null,
			bool					noCache				= DEFAULT_NO_CACHE,
			float					timeout				= DEFAULT_TIMEOUT,
			int						retryCount			= DEFAULT_RETRY_COUNT,
			OnSuccessDelegate		onSuccessDelegate	= null,
			OnProcessDelegate		onProcessDelegate	= null,
			OnFailureDelegate		onFailureDelegate	= null
		)
		{
			// Outside play mode in the editor the Coroutiner singleton is not used, and the
			// request runs as an editor coroutine instead. In both branches the method returns at
			// once, and the outcome arrives only through the delegates.
			if (UnityEngine.Application.isEditor && !UnityEngine.Application.isPlaying) {
				EditorCoroutine.Start
				(
					HTTP.Request
					(
					RequestMethod.GET,
						url,
						parameters,
						requestHeaders,
						noCache,
						timeout,
						retryCount,
						onSuccessDelegate,
						onProcessDelegate,
						onFailureDelegate
					)
				);
				return;
			}

			SingletonMonoBehaviour<Coroutiner>.instance.StartCoroutine
			(
				HTTP.Request
				(
					RequestMethod.GET,
					url,
					parameters,
					requestHeaders,
					noCache,
					timeout,
					retryCount,
					onSuccessDelegate,
					onProcessDelegate,
					onFailureDelegate
				)
			);
		}

		/// <summary>
		/// Posts the.
		/// </summary>
		/// <param name="url">URL.</param>
		public static void POST
		(
			string					url,
			Dictionary<string, object>	parameters			= null,
			Dictionary<string, string>	requestHeaders		= null,
			bool					noCache 			= DEFAULT_NO_CACHE,
			float					timeout				= DEFAULT_TIMEOUT,
			int						retryCount			= DEFAULT_RETRY_COUNT,
			OnSuccessDelegate		onSuccessDelegate	= null,
			OnProcessDelegate		onProcessDelegate	= null,
			OnFailureDelegate		onFailureDelegate	= null
		)
		{
			// Same dispatch as GET; only the RequestMethod passed to Request differs.
			if (UnityEngine.Application.isEditor && !UnityEngine.Application.isPlaying) {
				EditorCoroutine.Start
				(
					HTTP.Request
					(
					RequestMethod.POST,
						url,
						parameters,
						requestHeaders,
						noCache,
						timeout,
						retryCount,
						onSuccessDelegate,
						onProcessDelegate,
						onFailureDelegate
					)
				);
				return;
			}

			SingletonMonoBehaviour<Coroutiner>.instance.StartCoroutine
			(
				HTTP.Request
				(
					RequestMethod.POST,
					url,
					parameters,
					requestHeaders,
					noCache,
					timeout,
					retryCount,
					onSuccessDelegate,
					onProcessDelegate,
					onFailureDelegate
				)
			);
		}

		/// <summary>
		/// QueryStringを作成する。
		/// </summary>
		/// <returns>The *.</returns>
		public static string CreateQueryString (Dictionary<string, object> parameterDict, bool prependQuestionMark = true)
		{
			// Null or empty input gives an empty string, with no "?" even when prependQuestionMark
			// is true, so callers can append the result to a URL in every case.
			if (parameterDict == null || parameterDict.Count == 0)
			{
				return string.Empty;
			}

			string queryString = prependQuestionMark ?"?" : string.Empty;
			StringBuilder sb = new StringBuilder ();

			if (parameterDict != null)
			{
				if (0 < parameterDict.Count)
				{
					foreach (var kv in parameterDict)
					{
						// sb.Length is zero only before the first pair, so the first pair gets "?"
						// (or nothing when prependQuestionMark is false) and later pairs get "&".
						// Example: {"q":"a&b","n":5} gives "?q=a%26b&n=5".
						sb.Append (0 < sb.Length ? "&" : queryString);
						sb.Append (WWW.EscapeURL (kv.Key, Encoding.UTF8));
						sb.Append("=");

						if (kv.Value is string)
						{
							sb.Append (WWW.EscapeURL (Convert.ToString (kv.Value), Encoding.UTF8));
						}
						else
						{
							// Values that are not strings are written with ToString and go into
							// the query without URL escaping. A null value is not a string, so it
							// reaches ToString, which throws.
							sb.Append (kv.Value.ToString());
						}
					}
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// サーバへリクエストを投げる。
		/// </summary>
		/// <returns>The request.</returns>
		/// <param name="requestMethod">Request method.</param>
		/// <param name="url">URL.</param>
		/// <param name="parameters">Parameters.</param>
		/// <param name="requestHeaders">Request headers.</param>
		/// <param name="noCache">If set to <c>true</c> no cache.</param>
		/// <param name="timeout">Timeout.</param>
		/// <param name="retryCount">Retry count.</param>
		/// <param name="onSuccessDelegate">On success delegate.</param>
		/// <param name="onProcessDelegate">On process delegate.</param>
		/// <param name="onFailureDelegate">On failure delegate.</param>
		private static IEnumerator Request
		(
			RequestMethod				requestMethod,
			string						url,
			Dictionary<string, object>	parameters,
			Dictionary<string, string>	requestHeaders,
			bool						noCache,
			float						timeout,
			int							retryCount,
			OnSuccessDelegate			onSuccessDelegate,
			OnProcessDelegate			onProcessDelegate,
			OnFailureDelegate			onFailureDelegate
		)
		{
			// Each pass of this loop is one attempt. A retry builds a fresh WWW from the same
			// arguments through continue, and every final outcome disposes the request and leaves
			// with yield break.
			while (true)
			{
				WWW request;
				if (requestMethod == RequestMethod.GET)
				{
					/// GET系

					/// HTTPのキャッシュを無効にする。
					if (noCache)
					{
						if (parameters == null)
						{
							parameters = new Dictionary<string, object> ();
						}
						// The cache-busting value is Time.time truncated to whole seconds, so 12.7
						// gives "_=12". It is written into the caller's dictionary, or into a new
						// one when none was given, so it stays there after the call and is
						// rewritten on each retry.
						parameters["_"] = (int)Time.time;
					}

					/// QueryStringを作る。
					var queryString = CreateQueryString (parameters);

					/// リクエスト
					request = new WWW
					(
						url + queryString,
						null,
						CreateRequestHeaderMap (requestHeaders, url)
					);
				}
				else
				{
					/// POST系

					/// 送信ポストフォーム
					var postForm = new WWWForm ();
					// Only string values and AttachmentFile values are sent; values of any other
					// type are left out of the form without any notice.
					if (parameters != null)
					{
						/// POSTパラメータを作る。
						foreach (var kv in parameters)
						{
							if (kv.Value is string)
							{
								postForm.AddField (kv.Key, Convert.ToString (kv.Value), Encoding.UTF8);
							}
							else if (kv.Value is AttachmentFile)
							{
								var attachment = (AttachmentFile)kv.Value;
								// The attachment's own fieldName becomes the form field name; the
								// dictionary key it was stored under is not sent.
								postForm.AddBinaryData (attachment.fieldName, attachment.data, attachment.fileName, attachment.mimeType);
							}
						}
					}

					/// HTTPのキャッシュを無効にする。
					if (noCache)
					{
						postForm.AddField (
							"_",
							(int)Time.time
						);
					}
					else
					{
						// Without noCache a constant "_" field is still added, so the form always
						// has at least one field, even when parameters is null or empty.
						postForm.AddField (
							"_",
							"_"
						);
					}

					/// リクエスト
					request = new WWW
					(
						url,
						postForm.data,
						CreateRequestHeaderMap (requestHeaders, url, postForm)
					);
				}

				/// タイムアウト監視の座標を取る。
				System.DateTime dtStart = System.DateTime.Now;
				// Set when a client-side timeout chooses to retry, so the code after the wait loop
				// restarts the outer loop instead of reading the disposed request.
				bool retry = false;

				/// APIサーバへの通信が終了するまで待つ。
				while (!request.isDone)
				{
					/// タイムアウト監視させる。
					if ((float)(System.DateTime.Now - dtStart).TotalSeconds < timeout)
					{
						/// 進捗報告を行う。
						if (onProcessDelegate != null)
						{
							onProcessDelegate (request.progress);
						}

						/// 次のフレームまで待つ。
						yield return 0;
					}
					else
					{
						// The counter is decremented before the test. With the default of 3, the
						// values 2, 1 and 0 allow three retries, four attempts in all, and a
						// retryCount of 0 fails on the first timeout.
						if (0 <= --retryCount)
						{
							request.Dispose ();
							request = null;

							/// whileの最初まで戻る。
							retry = true;
							break;
						}
						else
						{
							/// データの送受信に時間がかかりすぎたケース。
							if (onFailureDelegate != null)
							{
								onFailureDelegate (ErrorCode.Timeout, "The request timed out (via program).");
							}

							request.Dispose ();
							request = null;
							yield break;
						}
					}
				}

				// The break above leaves only the wait loop; this continue restarts the outer loop
				// with a new request.
				if (retry)
				{
					continue;
				}

				/// requestを正常に破棄させるために待つ。
				yield return request;

				/// サーバ通信でエラーが起きていないかを判定する。
				string errorCode = request.error;
				if (!string.IsNullOrEmpty (errorCode))
				{
					/// サーバから正常な結果が返ってこなかったケース。

					ErrorCode	errorType;
					string		errorMessage = errorCode;

					// Only this exact error text counts as a server-side timeout. It is retried
					// and uses the same counter as client timeouts. Any other non-empty error is
					// reported as ServerError without a retry.
					if ("The request timed out." == errorCode)
					{
						if (0 <= --retryCount)
						{
							request.Dispose ();
							request = null;

							/// whileの最初まで戻る。
							continue;
						}

						errorType	= ErrorCode.Timeout;
						errorMessage = "The request timed out (via server).";
					}
					else
					{
						errorType = ErrorCode.ServerError;
					}

					/// エラーハンドラを呼び出す。
					if (onFailureDelegate != null)
					{
						onFailureDelegate (errorType, errorMessage);
					}

					request.Dispose ();
					request = null;
					yield break;
				}

				/// 通信が完了し、正常に結果が返って来たケースなので、
				/// 取得したコンテンツを呼び出し元に返す。(レスポンスヘッダがアクセスできないプラットフォームがあるのでtryする)
				if (onSuccessDelegate != null)
				{
					Dictionary<string, string> responseHeaders;
					try
					{
						responseHeaders = request.responseHeaders;
					}
					catch
					{
						responseHeaders = null;
					}

					onSuccessDelegate (request.text, responseHeaders);
				}

				request.Dispose ();
				request = null;
				yield break;
			}
		}

		/// <summary>
		/// ZennoVikドメインのURLを判定する。
		/// </summary>
		/// <returns><c>true</c>, if zennovik domain was ised, <c>false</c> otherwise.</returns>
		/// <param name="url">URL.</param>
		private static bool IsZennoVikDomain (string url)
		{
			return	Regex.IsMatch (url, @"^https?://(([a-zA-Z0-9-]+\.)*(toyhouse\.(example|[a-z]+)|photobox\.example)|localhost|127\.0\.0\.1|192\.168\.\d{1,3}\.\d{1,3}(:\d+)?)/");
		}

		/// <summary>
		/// リクエストヘッダマップを作る。
		/// </summary>
		/// <returns>The request header map.</returns>
		/// <param name="originalRequestHeaders">Original request headers.</param>
		/// <param name="url">URL.</param>
		/// <param name="postParameters">Post form.</param>
		public static Dictionary<string, string> CreateRequestHeaderMap
		(
			Dictionary<string, string>	originalRequestHeaders,
			string						url,
			WWWForm					postParameters = null
		)
		{
			// Later sources overwrite earlier ones on the same key. Caller headers go in first,
			// then the form's own headers such as its content type, then the identity headers. A
			// caller therefore cannot replace an identity header for a matching URL.
			Dictionary<string, string> requestHeaderMap = new Dictionary<string, string> ();

			if (originalRequestHeaders != null)
			{
				foreach (var kv in originalRequestHeaders)
				{
					requestHeaderMap [kv.Key] = kv.Value;
				}
			}

			if (postParameters != null && postParameters.headers != null)
			{
				foreach (var kv in postParameters.headers)
				{
					requestHeaderMap [kv.Key] = kv.Value;
				}
			}

			// Identity headers are added only when IsZennoVikDomain accepts the URL; requests to
			// other hosts carry just the caller and form headers.
			if (IsZennoVikDomain (url))
			{
				requestHeaderMap [REQUEST_HEADER_KEY_APPLICATION_ID]	= ZennoVikSetting.instance.ksApplicationId.ToString();
				requestHeaderMap [REQUEST_HEADER_KEY_APPLICATION_HASH] = ZennoVikSetting.instance.ksApplicationHash;
				requestHeaderMap [REQUEST_HEADER_KEY_APP_BUILD_REVISION]	= UnityEngine.Application.version;
				requestHeaderMap [REQUEST_HEADER_KEY_DEVICE_NAME]			= SystemInfo.deviceModel;
				requestHeaderMap [REQUEST_HEADER_KEY_DEVICE_TYPE]			= "1";
				requestHeaderMap [REQUEST_HEADER_KEY_DEVICE_WIDTH]			= UnityEngine.Screen.width.ToString();
				requestHeaderMap [REQUEST_HEADER_KEY_DEVICE_HEIGHT]			= UnityEngine.Screen.height.ToString();
				requestHeaderMap [REQUEST_HEADER_KEY_PLATFORM_TYPE]			= Application.PLATFORM_TYPE.ToString();
				requestHeaderMap [REQUEST_HEADER_KEY_OS_TYPE]				= 1.ToString();
				// The version is the number after "Android OS " at the start of
				// SystemInfo.operatingSystem, so "Android OS 9 / API-28" gives "9". A string that
				// does not start that way is sent unchanged. Both version headers get the same
				// value.
				requestHeaderMap [REQUEST_HEADER_KEY_PLATFORM_VERSION]		= Regex.Replace (SystemInfo.operatingSystem, @"^Android OS ([0-9.]+).*", "$1");
				requestHeaderMap [REQUEST_HEADER_KEY_OS_VERSION]			= Regex.Replace (SystemInfo.operatingSystem, @"^Android OS ([0-9.]+).*", "$1");
				requestHeaderMap [REQUEST_HEADER_KEY_MARKET_TYPE]			= Application.MARKET_TYPE.ToString();

				// The stored device id and hash are sent only as a pair: both headers are added
				// only when the saved id is greater than 0 and the saved hash is non-empty.
				if	(
					// API.userDeviceId が存在しているか。
					PreviewLabs.PlayerPrefs.GetInt ("ZennoVik.Utilities.API.userDeviceId", 0) > 0 &&
					// API.userDeviceHash が存在しているか。
					!string.IsNullOrEmpty (PreviewLabs.PlayerPrefs.GetString ("ZennoVik.Utilities.API.userDeviceHash", string.Empty))
				)
				{
					requestHeaderMap [REQUEST_HEADER_KEY_USER_DEVICE_ID]	= PreviewLabs.PlayerPrefs.GetInt ("ZennoVik.Utilities.API.userDeviceId", 0).ToString();
					requestHeaderMap [REQUEST_HEADER_KEY_USER_DEVICE_HASH]	= PreviewLabs.PlayerPrefs.GetString ("ZennoVik.Utilities.API.userDeviceHash", string.Empty);
				}
			}

			return requestHeaderMap;
		}

		/// <summary>
		/// One file for a POST: fieldName names the form field, and fileName and mimeType go with
		/// data into WWWForm.AddBinaryData.
		/// </summary>
		public struct AttachmentFile
		{
			public string	fieldName;	// プロパティ名
			public string	fileName;	// ファイル名
			public byte[]	data;		// ファイルデータ
			public string	mimeType;	// ファイルMIME
		}

		#region NOT-USED
		/// <summary>
		/// APIサーバへPOSTリクエストを送る。
		/// </summary>
		/// <param name="isDebugBuild">If set to <c>true</c> is debug buiid.</param>
		/// <param name="parameters">Parameters.</param>
		/// <param name="requestHeaders">Request headers.</param>
		public static void AsyncPOST
		(
			bool					isDebugBuild,
			string						url,
			Dictionary<string, object>	parameters				= null,
			Dictionary<string, string>	requestHeaders			= null,
			OnSuccessDelegate			onSuccessDelegate	= null,
			OnFailureDelegate			onFailureDelegate	= null
		)
		{
			// Builds an application/x-www-form-urlencoded body in which every value is turned into
			// text with ToString and then escaped. CreateQueryString, by contrast, escapes only
			// string values.
			var postParameters = new StringBuilder();
			foreach (var kv in parameters)
			{
				postParameters.Append(postParameters.Length > 0 ? "&" : string.Empty);
				postParameters.Append(UnityEngine.WWW.EscapeURL(kv.Key));
				postParameters.Append("=");
				postParameters.Append(UnityEngine.WWW.EscapeURL(kv.Value.ToString()));
			}

			var requestBody = System.Text.Encoding.UTF8.GetBytes(postParameters.ToString());

			// Everything here runs synchronously on the calling thread, and GetRequestStream and
			// GetResponse block until the server answers. Any exception, including the
			// WebException that HttpWebRequest throws for error status codes, reaches the catch
			// and is reported as ServerError with its message.
			try
			{
				/* POST完了まで待つ */
				var webRequest = WebRequest.Create(url);
				webRequest.Method = "POST";
				webRequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
				webRequest.ContentLength = (long)requestBody.Length;
				// A null Proxy makes the request connect directly, without any default proxy.
				webRequest.Proxy = null;

				if (requestHeaders != null)
				{
					foreach (var kv in requestHeaders) {
						webRequest.Headers [kv.Key] = kv.Value.ToString ();
					}
				}

				var stream = webRequest.GetRequestStream();
				stream.Write(requestBody, 0, requestBody.Length);
				stream.Close();

				WebResponse webResponse = webRequest.GetResponse ();

				if (webResponse != null)
				{
					if (onSuccessDelegate != null)
					{
						var webResponseStream = webResponse.GetResponseStream ();
						System.IO.StreamReader webResponseReader = new System.IO.StreamReader (webResponseStream, Encoding.GetEncoding ("UTF-8"));




						var responseHeaders = new Dictionary<string, string> ();
						// Copies the response headers by index into a dictionary, so the callback
						// gets the same argument shape as on the WWW path.
						for (int i = 0; i < webResponse.Headers.Count; ++i)
						{
							responseHeaders [webResponse.Headers.GetKey (i)] = webResponse.Headers [i];
						}
						onSuccessDelegate (webResponseReader.ReadToEnd (), responseHeaders);

						webResponseReader.Close ();
						webResponseStream.Close ();
					}
				}
				else
				{
					/* サーバー呼び出し失敗 */
					if (onFailureDelegate != null)
					{
						onFailureDelegate (ErrorCode.ServerError, "Failed to upload play photo");
					}
				}
			}
			catch (Exception e)
			{
				if (onFailureDelegate != null)
				{
					onFailureDelegate (ErrorCode.ServerError, e.Message);
				}
			}
		}
		#endregion NOT-USED
	}
}
