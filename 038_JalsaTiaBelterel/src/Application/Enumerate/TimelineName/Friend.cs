namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// Friendシーンで使うTimelineName
    /// </summary>
    public enum Friend
    {
        /// <summary>
        /// フレンドを表示する
        /// </summary>
        Show
    }
} }
