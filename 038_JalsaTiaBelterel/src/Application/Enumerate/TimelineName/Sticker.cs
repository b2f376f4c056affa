namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// Stickerシーンで使うTimelineName
    /// </summary>
    public enum Sticker
    {
        /// <summary>
        /// メイクボックスを表示する
        /// </summary>
        ShowMakeBox,
        
        /// <summary>
        /// メイクボックスを隠す
        /// </summary>
        HideMakeBox
    }
} }
