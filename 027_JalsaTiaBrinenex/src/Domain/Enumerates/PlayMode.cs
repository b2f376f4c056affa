/*
 * Lists the three ways to play: game, book and seal.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 遊び方
    /// </summary>
    public enum PlayMode
    {
        Game,
        Book,
        Seal,
    }
}
