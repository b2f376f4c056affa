/*
 * Sticker sizes, Small or Large, read through IStickersTypeEntity.StickersType.
 */
namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// ステッカーの種類
    /// </summary>
    public enum StickersType
    {
        Small,
        Large
    }
}
