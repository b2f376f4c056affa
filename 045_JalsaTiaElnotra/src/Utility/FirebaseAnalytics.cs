/*
 * Analytics wrapper for this pavilion: it supplies the pavilion name to the shared base class and
 * adds a tap event carrying a fish type.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Elnotra.Utility
{
	/// <summary>
	/// FirebaseAnalyticsをラップした処理
	///
	/// まだ 他のパビリオンでは使用しないのでパビリオン固有実装として実施する
	/// </summary>
	public class FirebaseAnalytics : JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>
	{
		private const string PARAMETER_NAME_FISH_TYPE = "fish_type";  // 魚の種類
		protected override string PavilionName => "elnotra";
		
		public string GetPavilionName()
		{
			// Makes the protected PavilionName readable from outside.
			return this.PavilionName;
		}
	
		public void LogEventTapFish<TSceneName>(TSceneName sceneName, string item, string fishType)
		{
			// Sends an ordinary tap event plus one extra parameter.
			LogEventTap(sceneName, item, new Parameter(PARAMETER_NAME_FISH_TYPE, fishType));
		}
	}
}
