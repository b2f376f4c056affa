/*
 * Lists the three states a speech balloon can be in.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 吹き出しの状態
    /// </summary>
    public enum BalloonState
    {
        Invisible,
        Visible,
        Inactive,
    }
}
