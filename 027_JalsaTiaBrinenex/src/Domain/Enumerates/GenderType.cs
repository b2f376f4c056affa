namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 性別
    /// </summary>
    public enum GenderType
    {
        /// <summary>
        /// Used to filter the avatar part lists.
        /// </summary>
        Male,
        Female
    }
}
