/*
 * Event season values; Normal is zero, the default when unset.
 */
namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// イベントのシーズン
    /// </summary>
    public enum EventSeason
    {
        Normal = 0,
        Xmas = 1,
    }
}
