/*
 * Special bento food categories plus GridType, which IFoodInformationEntity reads.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static class StackSpecialBento
{
    public enum FoodType
    {
        Rice,
        Main,
        Large,
        Small,
    }

    public enum GridType
    {
        Rice,
        SideDish,
    }
} }
