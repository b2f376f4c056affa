/*
 * Food kinds for the nori bento stacking scene, seven entries.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static class StackNoriBento
{
    public enum FoodType
    {
        Rice1,
        Rice2,
        Okaka,
        Seaweed,
        Pickles,
        FishStick,
        FishFinger,
    }
} }
