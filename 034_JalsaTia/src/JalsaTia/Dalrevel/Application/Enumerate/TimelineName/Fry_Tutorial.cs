namespace JalsaTia.Dalrevel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary> タイムラインの名前 </summary>
    public enum Fry_Tutorial
    {
        /// <summary> 表示する </summary>
        Show,
        /// <summary> 非表示にする </summary>
        Hide,
    }
} }
