/*
 * Scene names, sorted by ordinal name order. Values are implicit and follow that order, so adding
 * a scene renumbers every scene listed after it.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates
{
    public enum SceneName
    {
        JumpCircle,
        JumpCircle_Result,
        JumpCircle_Tutorial,
        KickShoe,
        KickShoeMenu,
        KickShoe_Result,
        KickShoe_Tutorial,
        Menu,
        SilhouetteCrab,
        SilhouetteDog,
        SilhouetteDuck,
        SilhouetteMenu,
        SilhouetteRabbit,
        Sunscreen,
        Title,
        Title_Parent,
        WashClothes,
        WashHair,
        WashHands,
    }
}
