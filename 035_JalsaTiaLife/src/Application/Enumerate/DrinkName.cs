/*
 * Names each kind of drink food, numbered from 0 in declared order.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum DrinkName
    {
        AppleJuice,
        GrapeJuice,
        OrangeJuice,
        VegetableJuice,
        Tea,
        Water,
        Coffee,
        Milk,
    }
}
