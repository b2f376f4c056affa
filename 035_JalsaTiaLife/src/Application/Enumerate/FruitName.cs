/*
 * Names produce items, including vegetables and mushrooms such as Carrot and Shiitake; members
 * number from 0 in declared order.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum FruitName
    {
        Carrot,
        Potato,
        Apple,
        Banana,
        Cabbage,
        Onion,
        Mango,
        Grapefruit,
        Tomato,
        Corn,
        Watermelon,
        Pineapple,
        Shiitake,
        SweetPotato,
        Grape,
        Persimmon,
        ChineseCabbage,
        JapaneseRadish,
        Strawberry,
        Orange
    }
}
