/*
 * Six food kinds used in the stir-fry vegetable bento cooking scene.
 */
namespace JalsaTia.Obdara.Application.Enumerate.CookStirFryVegetableBento
{
    public enum FoodType
    {
        Meat,
        Cabbage,
        Carot,
        Onion,
        Moyashi,
        Tare,
    }
}
