/*
 * Base make steps in declared order: skin lotion shown, selected and applied; milk lotion; BB
 * cream; Clear last.
 */
namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// BaseMakeのステータス
    /// </summary>
    public enum BaseMakeStatusType
    {
        ShowSkinLotion,
        SelectSkinLotion,
        ApplySkinLotion,
        SelectMilkLotion,
        ApplyMilkLotion,
        SelectBBCream,
        ApplyBBCream,
        Clear,
    }
}
