namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// finishシーンで使うTimelineName
    /// </summary>
    public enum Finish
    {
        /// <summary>
        /// ボタンをプロデューサーたちを表示する。
        /// </summary>
        Show
    }
} }
