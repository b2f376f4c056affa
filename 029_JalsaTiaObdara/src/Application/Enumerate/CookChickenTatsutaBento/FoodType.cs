/*
 * Food kinds for the chicken tatsuta bento cooking scene, one entry.
 */
namespace JalsaTia.Obdara.Application.Enumerate.CookChickenTatsutaBento
{
    public enum FoodType
    {
        ChickenTatsuta,
    }
}
