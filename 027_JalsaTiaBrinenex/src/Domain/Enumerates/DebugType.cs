/*
 * Lists the debug actions that raise or lower the seal count.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// デバッグ
    /// </summary>
    public enum DebugType
    {
        IncrementSealCount,
        DecrementSealCount,
    }
}
