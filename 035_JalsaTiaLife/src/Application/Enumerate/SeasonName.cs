/*
 * Names the seasons; Common is an alias of All, both 0, so Spring is 1.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum SeasonName
    {
        All,
        Common = All,
        Spring,
        Summer,
        Fall,
        Winter
    }
}
