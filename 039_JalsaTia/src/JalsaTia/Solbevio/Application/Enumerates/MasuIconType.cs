/*
 * Lists MasuIconType values 0 to 8; the first six share names and numbers with MasuType.
 */
#region Namespace
#endregion

namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum MasuIconType
    {
        Nothing = 0,
        Start = 1,
        Goal = 2,
        Shop = 3,
        Good = 4,
        Bad = 5,
        Event = 6,
        Lucky = 7,
        Toilet = 8,
    }
}
