/*
 * Stall season values; Summer is zero, so an unset field reads Summer.
 */
namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 屋台のシーズン
    /// </summary>
    public enum Season
    {
        Summer = 0,
        Winter = 1,
    }
}
