namespace JalsaTia.Belterel.Application.Enumerate.TimelineName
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
}
