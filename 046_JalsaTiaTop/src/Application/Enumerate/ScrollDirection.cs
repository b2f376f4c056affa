namespace JalsaTia.Top.Application.Enumerate
{
    /// <summary>
    /// The values +1 and -1 let a direction serve directly as an index step.
    /// </summary>
    public enum ScrollDirection
    {
        /// <summary>
        /// 次の項目へ
        /// </summary>
        Next = 1,
        /// <summary>
        /// 前の項目へ
        /// </summary>
        Previous = -1,

    }
}
