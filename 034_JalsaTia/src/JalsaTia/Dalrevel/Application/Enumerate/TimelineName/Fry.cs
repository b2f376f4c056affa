namespace JalsaTia.Dalrevel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary> タイムラインの名前 </summary>
    public enum Fry
    {
        /// <summary> 表示する </summary>
        Show,
        /// <summary> 揚げ終わった </summary>
        Clear,
    }
} }
