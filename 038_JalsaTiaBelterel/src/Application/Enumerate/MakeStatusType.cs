namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// メイクステータス
    /// </summary>
    public enum MakeStatusType
    {
        /// <summary>
        /// メイクなし(メイクが1つもしていない状態)
        /// </summary>
        Nonmake,
        
        /// <summary>
        /// メイク済み(メイクが少なくとも1つはした状態)
        /// </summary>
        Maked
    }
}
