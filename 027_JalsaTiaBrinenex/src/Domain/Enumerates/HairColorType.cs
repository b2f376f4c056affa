/*
 * Lists the seven hair colour choices.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 髪の毛(色)
    /// </summary>
    public enum HairColorType
    {
        Brown,
        Navy,
        Yellow,
        LightGreen,
        Red,
        Pink,
        Water,
    }
}
