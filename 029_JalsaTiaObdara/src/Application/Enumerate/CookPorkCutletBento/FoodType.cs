/*
 * Four food kinds used in the pork cutlet bento cooking scene.
 */
namespace JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento
{
    public enum FoodType
    {
        Onion,
        Cutlet,
        Tare,
        Egg,
    }
}
