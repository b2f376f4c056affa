namespace JalsaTia.Soltadex.Application.Enumerates
{
  /// <summary>
  /// BGM名
  /// </summary>
  public enum MusicName : int
  {
    /// <summary>
    /// Main is the music the title screen plays.
    /// </summary>
    Main, // タイトルBGM
    Exam, // 健康診断着替え画面BGM
    InsideBody // ゲーム画面BGM
  }
}
