/*
 * Lists ItemType values with explicit integers 0 to 7; note that GoldFish2 is 2 and GoldFish4 is
 * 3.
 */
#region Namespace
#endregion

namespace JalsaTia.Solbevio.Application.Enumerates
{
    /// <summary>
    /// アイテム種類一覧
    /// </summary>
    public enum ItemType
    {
        Game = 0,
        Toy = 1,
        GoldFish2 = 2,
        GoldFish4 = 3,
        Yoyo = 4,
        Juice = 5,
        Food = 6,
        Charm = 7,
    }
}
