/*
 * Sets up the analytics tracker as a singleton component. Awake adds a GoogleAnalyticsV3 component
 * to the same game object, copies tracking settings into it and then initializes it, so the
 * LogEvent overloads can forward to it. GA is a subclass with no members of its own.
 */
using UnityEngine;
using ZennoVik.Libraries;
using ZennoVik.Settings;

/// <summary>
/// Googleアナリティクスマネージャクラス（単純にファイルを分けるために別ファイルで定義している部分クラスです。）
/// </summary>
public partial class GoogleAnalyticsManager : SingletonMonoBehaviour<GoogleAnalyticsManager> {
	private GoogleAnalyticsV3 ga;

	public override void Awake() {
		base.Awake();

		this.name = "GoogleAnalyticsManager";

		this.ga = this.gameObject.AddComponent<GoogleAnalyticsV3>();

		// Settings are copied before Initialize so the tracker starts with them; if FillSetting
		// returns early, Initialize still runs but none of the settings have been copied.
		this.FillSetting();

		this.ga.Initialize();

		return;
	}

	private void FillSetting()
    {
		// Only the iOS ID is checked; when it is set, the Android ID is copied whatever its value.
		if(string.IsNullOrEmpty(GoogleAnalyticsSetting.instance.propertyId_iOS))
        {
			Debug.LogWarning("Google Analytics のプロパティIDが設定されていません");
			return;
        }

		this.ga.androidTrackingCode = GoogleAnalyticsSetting.instance.propertyId_Android;
		this.ga.IOSTrackingCode = GoogleAnalyticsSetting.instance.propertyId_iOS;
		this.ga.productName = JALVIVIASetting.instance.GetApplicationNamePhysical();
		this.ga.bundleIdentifier = JALVIVIASetting.instance.appIdentifier;
        this.ga.bundleVersion = Application.version;
        this.ga.dispatchPeriod = GoogleAnalyticsSetting.instance.dispatchPeriod;
		this.ga.sampleFrequency = GoogleAnalyticsSetting.instance.sampleFrequency;
		this.ga.logLevel = GoogleAnalyticsSetting.instance.logLevel;
        this.ga.anonymizeIP = GoogleAnalyticsSetting.instance.anonymizeIP;
        this.ga.UncaughtExceptionReporting = GoogleAnalyticsSetting.instance.reportUncaughtException;
        this.ga.sendLaunchEvent = GoogleAnalyticsSetting.instance.sendLaunchEvent;
		this.ga.dryRun = GoogleAnalyticsSetting.instance.dryRun;
		this.ga.sessionTimeout = GoogleAnalyticsSetting.instance.sessionTimeout;
	}
}

/// <summary>
/// Googleアナリティクスマネージャクラス。別名で定義してます
/// </summary>
public class GA : GoogleAnalyticsManager { // alias: GoogleAnalyticsManager

}
