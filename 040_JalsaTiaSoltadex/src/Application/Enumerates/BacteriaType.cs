namespace JalsaTia.Soltadex.Application.Enumerates
{
  /// <summary>
  /// 細菌の種類
  /// </summary>
  public enum BacteriaType
  {
    /// <summary>
    /// The Rush values mirror the first three in the same order.
    /// </summary>
    Fine, // ファイン菌
    Wart, // 疣菌
    Thorn, // コゲラ菌
    RushFine, // 速いファイン菌
    RushWart, // 速い疣菌
    RushThorn // 速いコゲラ菌
  }
}
