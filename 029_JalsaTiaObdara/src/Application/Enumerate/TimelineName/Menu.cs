/*
 * Menu scene timelines: one select entry per menu choice, plus avatar and clerk ask and OK
 * entries, which IMenuEntity, IAvatarModel and IClerkEntity refer to.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum Menu
    {
        Show,
        SelectNoriBento,
        SelectFriedChicken,
        SelectChickenTatsuta,
        SelectPorkCutletBento,
        SelectStirFryVegetable,
        SelectSpecialBento,
        AvatarMan,
        AvatarWoman,
        ClerkAskMan,
        ClerkAskWoman,
        ClerkOkMan,
        ClerkOkWoman,
    }
} }
