using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Soltadex.Util
{
  /// <summary>
  /// FirebaseAnalyticsユーティリティ
  /// </summary>
  public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
  {
    #region プロパティ

    /// <summary>
    /// パビリオン略称
    /// </summary>
    protected override string PavilionName => "soltadex";

    #endregion

    #region publicメソッド

    /// <summary>
    /// パビリオン名をを取得
    /// </summary>
    public string GetPavilionName()
    {
      // Returns "soltadex", which is used as the pavilion label in analytics and advertising calls.
      return PavilionName;
    }

    #endregion
  }
}
