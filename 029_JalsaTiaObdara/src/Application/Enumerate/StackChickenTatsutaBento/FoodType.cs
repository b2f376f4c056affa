/*
 * Food kinds for the chicken tatsuta bento stacking scene, nested in a same-named static class.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static class StackChickenTatsutaBento
{
    public enum FoodType
    {
        Rice1,
        Rice2,
        Pasta,
        FriedChickenTatsuta,
        Potato,
        Pickles,
        Oroshi,
        Tare,
    }
} }
