/*
 * Categories of ziploc items, with implicit values counting up from zero.
 */
namespace JalsaTia.Galrodex.Domain.Enumerates
{
    public enum ZiplocItemType
    {
        FruitVegetable,
        Snack,
        Stationary,
        MeatFish,
        Toy01,
        Toy02,
    }
}
