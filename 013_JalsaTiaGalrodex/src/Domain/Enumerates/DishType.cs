/*
 * Dish shapes as an enum, each fixed to an integer from 0 to 5.
 */
namespace JalsaTia.Galrodex.Domain.Enumerates
{
    public enum DishType
    {
        Square = 0,
        Circle = 1,
        Chinese = 2,
        Rectangle = 3,
        Oval = 4,
        SmallBowl = 5
    }
}
