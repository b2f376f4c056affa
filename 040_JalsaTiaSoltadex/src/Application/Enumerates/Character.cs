namespace JalsaTia.Soltadex.Application.Enumerates
{
  /// <summary>
  /// キャラクター
  /// </summary>
  public enum Character
  {
    /// <summary>
    /// Nothing means that no character has been chosen yet.
    /// </summary>
    Nothing, // なし
    Girl, // 女の子
    Boy // 男の子
  }
}
