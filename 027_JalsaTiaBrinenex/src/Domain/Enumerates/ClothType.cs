/*
 * Lists ten clothing variants: five boy styles, then five girl styles with matching names.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 服
    /// </summary>
    public enum ClothType
    {
        DefaultBoy,
        NaughtyBoy,
        FunkyBoy,
        AsianBoy,
        CleverBoy,
        DefaultGirl,
        NaughtyGirl,
        FunkyGirl,
        AsianGirl,
        CleverGirl,
    }
}
