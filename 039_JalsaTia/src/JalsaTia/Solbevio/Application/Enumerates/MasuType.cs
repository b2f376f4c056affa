/*
 * Lists MasuType values; Normal is an alias for Nothing, value 0.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum MasuType
    {
        Nothing = 0,
        Start = 1,
        Goal = 2,
        Shop = 3,
        Good = 4,
        Bad = 5,
        Normal = Nothing,
    }
}
