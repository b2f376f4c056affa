namespace JalsaTia.Belterel.Application.Enumerate.TimelineName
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
}
