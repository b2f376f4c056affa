/*
 * Sends named analytics events through Firebase. Each helper starts from a fixed prefix: pavilion
 * and screen, optionally followed by package and stage ids, or content type and item id. It then
 * appends its own parameters, then the caller's extras in order, and passes everything to
 * LogEvent, which unwraps each Parameter's FirebaseParameter. The overloads that take a trigger
 * string build a ParameterTrigger and delegate to the params overload. For example,
 * LogEventShow("gummi", "dialog", "result_banner") matches the trigger overload, because a string
 * cannot bind to Parameter, and sends "show" with pavilion, screen and trigger.
 */
using System.Collections.Generic;
using System.Linq;

namespace JalsaTia.Gummi.Library
{
	/// <summary>
	/// Firebaseで解析するためのラッパークラス
	/// </summary>
	/// <remarks>
	/// 環境共通で利用するパラメータを自動設定する
	/// プロジェクト毎に固有のパラメータは各パヴィリオンでラップして使用する
	/// </remarks>
	public partial class FirebaseAnalytics
	{
		/// <summary>
		/// A params call with no extras passes an empty array, but an explicit null array makes
		/// ToList throw ArgumentNullException.
		/// </summary>
		public static void LogEvent(string name, params Parameter[] parameters)
		{
			var parameterList = new List<Firebase.Analytics.Parameter>();
			// Order is kept, and a Parameter whose value was never set contributes a null entry.
			parameters.ToList().ForEach(x => parameterList.Add(x.FirebaseParameter));
			Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameterList.ToArray());
		}

		/// <summary>
		/// SelectContentイベントを送信する
		/// </summary>
		/// <param name="contentType">コンテンツタイプ</param>
		/// <param name="itemId">コンテンツID</param>
		public static void LogEventSelectContent(string contentType, long itemId, params Parameter[] parameters)
		{
			// The event is built-in, so content type and item id go first, followed by any extras.
			LogEvent(Firebase.Analytics.FirebaseAnalytics.EventSelectContent, CreateParametersForContent(contentType, itemId, parameters));
		}

		/// <summary>
		/// TutorialBeginイベントを送信する
		/// </summary>
		/// <param name="contentType">コンテンツタイプ</param>
		/// <param name="itemId">コンテンツID</param>
		public static void LogEventTutorialBegin(string contentType, long itemId, params Parameter[] parameters)
		{
			LogEvent(Firebase.Analytics.FirebaseAnalytics.EventTutorialBegin, CreateParametersForContent(contentType, itemId, parameters));
		}

		/// <summary>
		/// TutorialCompleteイベントを送信する
		/// </summary>
		/// <param name="contentType">コンテンツタイプ</param>
		/// <param name="itemId">コンテンツID</param>
		public static void LogEventTutorialComplete(string contentType, long itemId, params Parameter[] parameters)
		{
			LogEvent(Firebase.Analytics.FirebaseAnalytics.EventTutorialComplete, CreateParametersForContent(contentType, itemId, parameters));
		}

		/// <summary>
		/// showイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="parameters">その他パラメータ</param>
		public static void LogEventShow(string pavilion, string screen, params Parameter[] parameters)
		{
			// A fresh list is built on each call, so appending extras cannot leak between calls.
			var parameterList = CreateParametersForPavilionScreen(pavilion, screen);
			parameters.ToList().ForEach(x => parameterList.Add(x));
			LogEvent("show", parameterList.ToArray());
		}

		/// <summary>
		/// showイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="trigger">トリガー名</param>
		/// <param name="parameters">その他パラメータ</param>
		public static void LogEventShow(string pavilion, string screen, string trigger, params Parameter[] parameters)
		{
			var parameterList = new List<Parameter>();
			// The trigger is placed before the extras. The params overload then prefixes pavilion
			// and screen, giving pavilion, screen, trigger, extras.
			parameterList.Add(new ParameterTrigger(trigger));
			parameters.ToList().ForEach(x => parameterList.Add(x));
			LogEventShow(pavilion, screen, parameterList.ToArray());
		}

		/// <summary>
		/// tapイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="item">アイテム名</param>
		/// <param name="parameters">その他パラメータ</param>
		public static void LogEventTap(string pavilion, string screen, string item, params Parameter[] parameters)
		{
			// The order is pavilion, screen, item, then extras, e.g. the banner tap sends pavilion
			// "gummi", screen "dialog", item "banner", trigger "result_banner".
			var parameterList = CreateParametersForPavilionScreen(pavilion, screen);
			parameterList.Add(new ParameterItem(item));
			parameters.ToList().ForEach(x => parameterList.Add(x));
			LogEvent("tap", parameterList.ToArray());
		}

		/// <summary>
		/// tapイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="item">アイテム名</param>
		/// <param name="trigger">トリガー名</param>
		public static void LogEventTap(string pavilion, string screen, string item, string trigger)
		{
			// With four string arguments, C# prefers this non-params overload over the expanded
			// params form, so the trigger becomes the only extra parameter.
			var parameterList = new List<Parameter>();
			parameterList.Add(new ParameterTrigger(trigger));
			LogEventTap(pavilion, screen, item, parameterList.ToArray());
		}

		/// <summary>
		/// backイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="parameters">その他パラメータ</param>
		public static void LogEventBack(string pavilion, string screen, params Parameter[] parameters)
		{
			// Same layout as show, but sent under the event name "back".
			var parameterList = CreateParametersForPavilionScreen(pavilion, screen);
			parameters.ToList().ForEach(x => parameterList.Add(x));
			LogEvent("back", parameterList.ToArray());
		}

		/// <summary>
		/// startイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="packageId">パッケージID</param>
		/// <param name="stageId">ステージID</param>
		public static void LogEventStart(string pavilion, string screen, long packageId, long stageId)
		{
			// Start and clear send identical parameters and differ only in the event name.
			var parameterList = CreateParametersForPavilionScreenWithIds(pavilion, screen, packageId, stageId);
			LogEvent("start", parameterList.ToArray());
		}

		/// <summary>
		/// clearイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="packageId">パッケージID</param>
		/// <param name="stageId">ステージID</param>
		public static void LogEventClear(string pavilion, string screen, long packageId, long stageId)
		{
			var parameterList = CreateParametersForPavilionScreenWithIds(pavilion, screen, packageId, stageId);
			LogEvent("clear", parameterList.ToArray());
		}

		/// <summary>
		/// resultイベントを送信する
		/// </summary>
		/// <param name="pavilion">パビリオン名</param>
		/// <param name="screen">スクリーン名</param>
		/// <param name="packageId">パッケージID</param>
		/// <param name="stageId">ステージID</param>
		/// <param name="retryCount">リトライ回数</param>
		/// <param name="starCount">評価値（星の数）</param>
		/// <param name="moveCount">移動回数（消費アレルギー値など）</param>
		public static void LogEventResult(string pavilion, string screen, long packageId, long stageId, long retryCount, long starCount, long moveCount)
		{
			var parameterList = CreateParametersForPavilionScreenWithIds(pavilion, screen, packageId, stageId);
			// Parameter(name, long) sets LongValue, so retry, star and count are sent as integer
			// values after the four id fields.
			parameterList.Add(new Parameter("retry", retryCount));
			parameterList.Add(new Parameter("star", starCount));
			parameterList.Add(new Parameter("count", moveCount));
			LogEvent("result", parameterList.ToArray());
		}

		/// <summary>
		/// Returns an array ready for LogEvent, while the pavilion helpers return a List so their
		/// callers can keep appending.
		/// </summary>
		private static Parameter[] CreateParametersForContent(string contentType, long itemId, params Parameter[] parameters)
		{
			var parameterList = new List<Parameter>();
			parameterList.Add(new ParameterContentType(contentType));
			parameterList.Add(new ParameterItemId(itemId));
			parameters.ToList().ForEach(x => parameterList.Add(x));
			return parameterList.ToArray();
		}

		private static List<Parameter> CreateParametersForPavilionScreen(string pavilion, string screen)
		{
			var parameterList = new List<Parameter>();
			parameterList.Add(new ParameterPavilion(pavilion));
			parameterList.Add(new ParameterScreen(screen));
			return parameterList;
		}

		private static List<Parameter> CreateParametersForPavilionScreenWithIds(string pavilion, string screen, long packageId, long stageId)
		{
			var parameterList = CreateParametersForPavilionScreen(pavilion, screen);
			// Builds on the pavilion and screen prefix, giving pavilion, screen, package_id,
			// stage_id, all as long values except the first two.
			parameterList.Add(new Parameter("package_id", packageId));
			parameterList.Add(new Parameter("stage_id", stageId));
			return parameterList;
		}
	}
}
