/*
 * Food kinds for the nori bento cooking scene, fish finger and stick.
 */
namespace JalsaTia.Obdara.Application.Enumerate.CookNoriBento
{
    public enum FoodType
    {
        FishFinger,
        FishStick,
    }
}
