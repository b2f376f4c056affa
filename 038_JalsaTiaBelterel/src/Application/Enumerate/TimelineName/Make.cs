namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// Makeシーンで使うTimelineName
    /// </summary>
    public enum Make
    {
        /// <summary>
        /// メイクボックスを表示する
        /// </summary>
        ShowMakeBox,
        
        /// <summary>
        /// メイクボックスを隠す
        /// </summary>
        HideMakeBox,
        
        /// <summary>
        /// ガイド1を表示する
        /// </summary>
        ShowGuide_01,
        
        /// <summary>
        /// ガイド2を表示する
        /// </summary>
        ShowGuide_02
    }
} }
