/*
 * Two lotion kinds, matching the skin and milk lotion steps of base make.
 */
namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// 化粧水
    /// </summary>
    public enum LotionType
    {
        Skin,
        Milk
    }
}
