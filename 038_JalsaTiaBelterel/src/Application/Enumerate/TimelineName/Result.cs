namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// resultシーンで使うTimelineName
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// マガジン全体を表示する
        /// </summary>
        Show,
        
        /// <summary>
        /// マガジン全体を隠す
        /// </summary>
        Hide
    }
} }
