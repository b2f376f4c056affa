namespace JalsaTia.Belterel.Application.Enumerate.TimelineName
{
    /// <summary>
    /// titleシーンで使うTimelineName
    /// </summary>
    public enum Title
    {
        /// <summary>
        /// titleを表示する
        /// </summary>
        Show
    }
}
