namespace JalsaTia.Dalrevel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary> タイムラインの名前 </summary>
    public enum Menu
    {
        /// <summary> 表示する </summary>
        Show,
    }
} }
