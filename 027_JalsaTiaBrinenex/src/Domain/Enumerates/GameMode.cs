/*
 * Lists the two game modes, which analytics calls log by name.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// ゲームモード
    /// </summary>
    public enum GameMode
    {
        Game,
        Book,
    }
}
