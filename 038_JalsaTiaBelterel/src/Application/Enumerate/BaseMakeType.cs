namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// Base Make 種類
    /// </summary>
    public enum BaseMakeType
    {
        /// <summary>
        /// Three base-make kinds, applied in this order.
        /// </summary>
        SkinLotion,
        MilkLotion,
        BBCream
    }
}
