namespace JalsaTia.Soltadex.Application.Enumerates
{
  /// <summary>
  /// プレイしたゲーム
  /// </summary>
  public enum PlayedGame
  {
    /// <summary>
    /// The two games that can be played.
    /// </summary>
    BloodVessel, // 血管ゲーム
    Intestine // 腸内ゲーム
  }
}
