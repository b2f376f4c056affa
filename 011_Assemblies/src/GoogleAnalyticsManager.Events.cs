/*
 * Funnels event logging through three overloads down to the tracker component created in Awake. An
 * enum action becomes its name, a missing category becomes "App", and the int value is widened to
 * long before the tracker's LogEvent receives it.
 */
using UnityEngine;

public partial class GoogleAnalyticsManager : ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager> {
	private const string DEFAULT_EVENT_CATEGORY = "App";
	/// <summary>
	/// イベント履歴のアクションの種類
	/// </summary>
	public enum EventAction {
		Launch = 1,		//アプリ起動
		View,		//ビュー表示
		Tap,		//タップアクション
		Other,		//その他
	}

	/// <summary>
	/// ラベル毎のイベントを計測する
	/// </summary>
	/// <param name="eventAction"></param>
	/// <param name="eventLabel"></param>
	/// <param name="eventValue"></param>
	public void LogEvent(EventAction eventAction, string eventLabel, int eventValue = 0) {
		// The enum is sent as its name, so EventAction.Tap arrives as the action text "Tap", not
		// its number 3.
		LogEvent(eventAction.ToString(), eventLabel, eventValue);
	}

    public void LogEvent(string eventAction, string eventLabel, int eventValue = 0)
    {
		LogEvent(DEFAULT_EVENT_CATEGORY, eventAction, eventLabel, eventValue);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, int eventValue = 0)
	{
		this.ga.LogEvent(eventCategory, eventAction, eventLabel, (long)eventValue);
	}
} // class GoogleAnalyticsManager
