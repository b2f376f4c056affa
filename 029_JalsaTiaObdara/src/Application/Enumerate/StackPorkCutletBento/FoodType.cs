/*
 * Food kinds for the pork cutlet bento stacking scene: rice and pork.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static class StackPorkCutletBento
{
    public enum FoodType
    {
        Rice1,
        Rice2,
        Pork,
    }
} }
