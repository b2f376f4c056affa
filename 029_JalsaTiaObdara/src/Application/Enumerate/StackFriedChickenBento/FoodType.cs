/*
 * Food kinds for the fried chicken bento stacking scene, including four numbered chicken pieces.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static class StackFriedChickenBento
{
    public enum FoodType
    {
        Rice1,
        Rice2,
        Pasta,
        Chicken1,
        Chicken2,
        Chicken3,
        Chicken4,
        Potato,
        Pickles,
    }
} }
