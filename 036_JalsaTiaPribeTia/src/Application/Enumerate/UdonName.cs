namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// うどん名
    /// </summary>
    public enum UdonName
    {
        /// <summary>
        /// Each name pairs a type with a size, so Kamaage stands as a size of its own.
        /// </summary>
        HotNormal,
        HotLarge,
        ColdNormal,
        ColdLarge,
        Kamaage
    }

    /// <summary>
    /// うどんタイプ
    /// </summary>
    public enum UdonType
    {
        /// <summary>
        /// Temperature of the udon.
        /// </summary>
        Hot, //温かいうどん
        Cold //冷たいうどん
    }

    /// <summary>
    /// うどんサイズ
    /// </summary>
    public enum UdonSize
    {
        /// <summary>
        /// Kamaage counts as a size here, alongside Normal and Large.
        /// </summary>
        Normal, //ふつう
        Large, //大盛
        Kamaage //釜揚げ
    }
}
