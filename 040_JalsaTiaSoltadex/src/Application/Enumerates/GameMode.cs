namespace JalsaTia.Soltadex.Application.Enumerates
{
  /// <summary>
  /// ゲームモード
  /// </summary>
  public enum GameMode
  {
    /// <summary>
    /// The values start at 1, so the default 0 is neither mode.
    /// </summary>
    Practice = 1, // 練習
    Play = 2, // ゲーム
    Nomal = 1,
    Message = 1
  }
}
