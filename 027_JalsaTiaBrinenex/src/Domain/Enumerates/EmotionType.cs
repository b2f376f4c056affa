/*
 * Lists the three facial expressions, used as keys for face sprites.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 表情
    /// </summary>
    public enum EmotionType
    {
        Cry,
        Normal,
        Smile,
    }
}
