namespace JalsaTia.Belterel.Application.Enumerate { public static partial class Cosmetics
{
    /// <summary>
    /// 化粧の種類
    /// </summary>
    public enum CosmeticsType
    {
        /// <summary>
        /// 頬
        /// </summary>
        Cheeks,
        /// <summary>
        /// 眉毛
        /// </summary>
        Eyeblows,
        /// <summary>
        /// 目元
        /// </summary>
        Eyes,
        /// <summary>
        /// 唇
        /// </summary>
        Lips,
        /// <summary>
        /// ステッカー
        /// </summary>
        Stickers
    }
} }
