/*
 * Lists ten hairstyles: five boy styles, then five girl styles with matching names.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 髪型
    /// </summary>
    public enum HairType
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
