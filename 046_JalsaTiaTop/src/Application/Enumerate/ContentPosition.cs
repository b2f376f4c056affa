namespace JalsaTia.Top.Application.Enumerate
{
    /// <summary>
    /// コンテンツの配置位置
    /// </summary>
    public enum ContentPosition
    {
        /// <summary>
        /// 下
        /// </summary>
        Lower = -1,
        /// <summary>
        /// 上
        /// </summary>
        Upper = 1,
    }
}
