/*
 * Names the six food categories used to select foods, basket images and category voices.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum FoodCategoryName
    {
        Drink,
        Fish,
        Fruit,
        Meat,
        Seasoning,
        Snack
    }
}
