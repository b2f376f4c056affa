namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// Timelineの管理画面で登録した Signal emitterの名前を格納します。
    /// 
    /// Signal emitterの名前は厳密にこのEnumと統一しなければ行けません。
    /// 統一されていない場合、存在しないSignalでリクエストしようとして
    /// ランタイムエラーになります。
    /// </summary>
    public enum Store
    {
        /// <summary>
        /// Each name must match a signal emitter exactly, or the request fails at runtime.
        /// </summary>
        Show,
        ShowOnce,
    }
} }
