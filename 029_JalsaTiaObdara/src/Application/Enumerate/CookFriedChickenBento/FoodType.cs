/*
 * Food kinds for the fried chicken bento cooking scene, four numbered pieces.
 */
namespace JalsaTia.Obdara.Application.Enumerate.CookFriedChickenBento
{
    public enum FoodType
    {
        FriedChicken1,
        FriedChicken2,
        FriedChicken3,
        FriedChicken4,
    }
}
