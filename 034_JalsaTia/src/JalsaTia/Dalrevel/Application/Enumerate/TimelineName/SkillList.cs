namespace JalsaTia.Dalrevel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary> タイムラインの名前 </summary>
    public enum SkillList
    {
        /// <summary> 表示する </summary>
        Show,
        /// <summary> 1111_表示する </summary>
        Show1111,
    }
} }
