namespace JalsaTia.Dalrevel.Application.Enumerate.TimelineName
{
    /// <summary> タイムラインの名前 </summary>
    public enum Title
    {
        /// <summary> 表示する </summary>
        Show,
    }
}
