/*
 * Two house set choices, Set1 and Set2, valued 0 and 1.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum SetHouse
    {
        Set1,
        Set2
    }
}
