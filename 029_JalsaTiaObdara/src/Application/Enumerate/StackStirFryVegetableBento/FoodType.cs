/*
 * Food kinds for the stir-fry vegetable bento stacking scene.
 */
namespace JalsaTia.Obdara.Application.Enumerate.StackStirFryVegetableBento
{
    public enum FoodType
    {
        Rice1,
        Rice2,
        StirFryVegetable,
    }
}
