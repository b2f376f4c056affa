/*
 * Five particle effect kinds, Type_01 as zero through Type_05 as four.
 */
namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// パーティクルの種類
    /// </summary>
    public enum EffectType
    {
        Type_01,
        Type_02,
        Type_03,
        Type_04,
        Type_05
    }
}
