using UnityEngine;
using System.Collections.Generic;

using ZennoVik.Settings;
using ZennoVik.Utilities;
using ZennoVik.Libraries;

using MiniJSON;

namespace ZennoVik.Libraries
{
	/// <summary>
	/// Static wrappers over an Android Java class that schedules and cancels local notifications.
	/// </summary>
	public class LocalNotificationManager
	{
		private const string CLASS_NAME_LOCAL_NOTIFICATION_MANAGER = "tv.zennovik.lib.unity.localnotification.Manager";

		// Android用のActity指定情報
		private const string ACTIVITY_NAME_UNITY_PLAYER = "{0}.UnityPlayerNativeActivity";


		// 通知種類列挙型
		public enum NotifyType
		{
			SendSetList = 0,
			CallPhone = 1
		}

		public LocalNotificationManager()
		{
		}

		/// <summary>
		/// 通知設定を登録
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="delay">Delay.</param>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		public static void Schedule(int id, long delay, string title, string message)
		{
			LocalNotificationManager.Schedule (id, delay, title, message, null);
		}

		/// <summary>
		/// 通知設定を登録 (payload指定付き)
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="delay">Delay.</param>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="payload">Payload.</param>
		public static void Schedule(int id, long delay, string title, string message, Dictionary<string, object> payload)
		{
			// Alpha 0 in this default colour means no background colour is sent.
			LocalNotificationManager.Schedule (id, delay, title, message, payload, new Color32(255,255,255,0), true, true, true);
		}
		
		/// <summary>
		/// 通知設定を登録 (payload指定付き)
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="delay">Delay.</param>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="payload">Payload.</param>
		/// <param name="bgColor">Background Color.</param>
		/// <param name="sound">Is exec sound.</param>
		/// <param name="vibrate">Is exec vibrate.</param>
		/// <param name="lights">Is exec lights.</param>
		/// <param name="bigIcon">Big icon resource.</param>
		public static void Schedule(int id, long delay, string title, string message, Dictionary<string, object> payload, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
		{
			// Android用のみスタブあり
			AndroidJavaClass ajc = new AndroidJavaClass (CLASS_NAME_LOCAL_NOTIFICATION_MANAGER);

			// The constructor throws rather than returning null, so this check never skips the
			// call.
			if (ajc != null)
			{
				// The argument order and types must match the Java SetNotification signature
				// exactly; message is passed twice.
				ajc.CallStatic ("SetNotification", 
				                         id, 
				                         string.Format(ACTIVITY_NAME_UNITY_PLAYER, JALVIVIASetting.instance.googlePlayPackageName),
				                         delay * 1000,
				                         title,
				                         message, 
				                         message, 
				                         sound ? 1 : 0, 
				                         vibrate  ? 1 : 0, 
				                         lights ? 1 : 0, 
				                         bigIcon,
				                         "notify_icon_small",
				                         bgColor.a != 0 ? (bgColor.r * 65536 + bgColor.g * 256 + bgColor.b) : -1,
				                                               LocalNotificationManager.ConvertPayloadToJson(payload));
			}
		}

		public static void ClearIconBadge()
		{

		}

		/// <summary>
		/// 登録した通知を削除
		/// </summary>
		/// <param name="id">Identifier.</param>
		public static void Cancel(int id)
		{
			// Android用のみスタブあり
			AndroidJavaClass ajc = new AndroidJavaClass (CLASS_NAME_LOCAL_NOTIFICATION_MANAGER);

			if (ajc != null)
			{
				// The id must match the one used in Schedule for the notification to be cancelled.
				ajc.CallStatic ("CancelNotification", id); 
			}
		}

		/// <summary>
		/// LocalNotificationにセットするpayloadの文字列を生成
		/// </summary>
		/// <returns>The payload string.</returns>
		private static string ConvertPayloadToJson(Dictionary<string, object> payload)
		{
			// A null payload is serialized by MiniJSON as "null".
			return Json.Serialize(payload);
		}

		private static string CreateHashKey (NotifyType notifyType, int count) {
			return string.Format ("{0}.{1}", notifyType.ToString (), count.ToString ());
		}
	}
}
