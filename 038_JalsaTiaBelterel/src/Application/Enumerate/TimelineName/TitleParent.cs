namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// Title_Parentシーンで使うTimelineName
    /// </summary>
    public enum TitleParent
    {
        /// <summary>
        /// 「外部リンク」という文字を表示する
        /// </summary>
        Show,

        /// <summary>
        /// 「外部リンク」という文字を削除する
        /// </summary>
        Close
    }
} }
