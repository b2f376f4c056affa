/*
 * Makeup categories for the make box; the names and order mirror CosmeticsType.
 */
namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// メイクの種類
    /// </summary>
    public enum MakeType
    {
        Cheeks,
        Eyeblows,
        Eyes,
        Lips,
        Stickers
    }
}
