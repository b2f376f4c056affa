/*
 * Six menu choices; SpecialBento alone has a stack scene but no cook scene.
 */
namespace JalsaTia.Obdara.Application.Enumerate.Menu
{
    public enum MenuType
    {
        NoriBento,
        FriedChickenBento,
        ChickenTatsutaBento,
        PorkCutletBento,
        StirFryVegetableBento,
        SpecialBento,
    }
}
