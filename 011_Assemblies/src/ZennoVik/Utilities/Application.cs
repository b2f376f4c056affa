/*
 * Wraps Unity application paths, URL opening and push-notification setup. The static path fields
 * copy Unity's values at type initialization. OpenURL fills {locale} in both URLs before passing
 * them to NativeDevice. RegisterNotification hooks Firebase messaging so each received token is
 * sent through API.RegisterUserToken.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Libraries;
using UnityEngine.iOS;

namespace ZennoVik.Utilities
{
	#region namespace ZennoVik.Utilities.Application
	public class Application
	{
		#region Constant
		public const Int32 MARKET_TYPE = 1;
		public const Int32 PLATFORM_TYPE = 1;
		public const string DEVICE_HASH_KEY = "YOUR_DEVICE_HASH_KEY";
		#endregion

		#region Misc.
		public static string dataPath = UnityEngine.Application.dataPath;

		public static string persistentDataPath = UnityEngine.Application.persistentDataPath;

		public static string streamingAssetsPath = UnityEngine.Application.streamingAssetsPath;

		public static string temporaryCachePath = UnityEngine.Application.temporaryCachePath;
		#endregion

		/// <summary>
		/// Overwrites the values captured by the field initializers with fresh reads from
		/// UnityEngine.Application.
		/// </summary>
		public static void InitializeStaticField()
		{
			dataPath = UnityEngine.Application.dataPath;
			persistentDataPath = UnityEngine.Application.persistentDataPath;
			streamingAssetsPath = UnityEngine.Application.streamingAssetsPath;
			temporaryCachePath = UnityEngine.Application.temporaryCachePath;
		}

		public static void OpenURL(string url)
		{
			OpenURL(url, null);
		}

		/// <summary>
		/// Either URL may be null and is then passed on unchanged; only non-null ones get {locale}
		/// replaced.
		/// </summary>
		public static void OpenURL(string url1, string url2)
		{
			if (url1 != null) url1 = url1.Replace("{locale}", I18N.currentLocale.ToString());
			if (url2 != null) url2 = url2.Replace("{locale}", I18N.currentLocale.ToString());

			NativeDevice.OpenURL(url1, url2);
		}
		
		/// <summary>
		/// An iterator: the handlers are added only when it is enumerated, e.g. run as a coroutine,
		/// and every enumeration adds them again.
		/// </summary>
		public static IEnumerator RegisterNotification()
		{
            Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
            Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
            yield break;
		}

        static void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token)
        {
            UnityEngine.Debug.Log("Received Token: " + token.Token);
            API.RegisterUserToken(token.Token);
        }

		static void OnMessageReceived(object sender, Firebase.Messaging.MessageReceivedEventArgs message)
		{
		}
	}
	#endregion
}
