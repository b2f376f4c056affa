namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// Unlockシーンで使うTimelineName
    /// </summary>
    public enum Unlock
    {
        /// <summary>
        /// ハートを表示して、ユーザーを祝福をする。
        /// </summary>
        SetHeart,
        
        /// <summary>
        /// 2回目以降のハートのボイスタイムライン
        /// </summary>
        VoiceHeartGet,
        
        /// <summary>
        /// アンロック後の初回時のハートのボイスタイムライン
        /// </summary>
        VoiceHeartGetFirst,
        
        /// <summary>
        /// クリア前半
        /// </summary>
        Clear1,
        
        /// <summary>
        /// クリア中盤
        /// </summary>
        Clear2,
        
        /// <summary>
        /// クリア後半
        /// </summary>
        Clear3,
    }
} }
