namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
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
} }
