namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 肌
    /// </summary>
    public enum SkinType
    {
        /// <summary>
        /// Skin tone choices.
        /// </summary>
        Light,
        Normal,
        Tan,
    }
}
