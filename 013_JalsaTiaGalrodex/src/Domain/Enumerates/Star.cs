/*
 * Star ratings in reverse order: Star5 is 0 and Star1 is 4.
 */
namespace JalsaTia.Galrodex.Domain.Enumerates
{
    public enum Star
    {
        Star5 = 0,
        Star4 = 1,
        Star3 = 2,
        Star2 = 3,
        Star1 = 4,
    }
}
