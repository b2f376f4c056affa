/*
 * Names each snack item, numbered from 0 in declared order.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum SnackName
    {
        Chocolate,
        Gum,
        Gummy,
        Candy,
        Chips,
        Popcorn,
        RiceCracker,
        Biscuits
    }
}
