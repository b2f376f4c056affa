/*
 * Timeline names for stacking the stir-fry vegetable bento.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum StackStirFryVegetableBento
    {
        Show,
        Put1,
        Put2_ShowUI,
        Clear,
    }
} }
