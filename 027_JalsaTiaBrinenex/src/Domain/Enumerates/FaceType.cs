/*
 * Lists ten face variants: five boy styles, then five girl styles with matching names.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 顔
    /// </summary>
    public enum FaceType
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
