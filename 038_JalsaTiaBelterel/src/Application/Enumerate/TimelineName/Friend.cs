namespace JalsaTia.Belterel.Application.Enumerate.TimelineName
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
}
