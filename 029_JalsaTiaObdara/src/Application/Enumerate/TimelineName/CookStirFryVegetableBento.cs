/*
 * Timeline names for the stir-fry vegetable cooking scene; ICookStirFryVegetableBentoMixEntity
 * pairs one of these with a flag marking mix timelines.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum CookStirFryVegetableBento
    {
        Show,
        Put1_ShowUI,
        Put2,
        Put3,
        Put4,
        Put5_HideUI,
        Mix1_A,
        Mix1_B,
        Mix1_C,
        Put6_ShowUI,
        Put7_HideUI,
        Mix2_A,
        Mix2_B,
        Mix2_C,
        Clear,
    }
} }
