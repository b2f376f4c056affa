/*
 * Scene identifiers; PlayWithLog logs one through CamelToSnake, so renaming a member changes the
 * logged name, e.g. CookNoriBento becomes cook_nori_bento and Title_Parent becomes title_parent.
 */
namespace JalsaTia.Obdara.Application.Enumerate
{
    public enum SceneName
    {
        CharacterSelect,
        CookChickenTatsutaBento,
        CookFriedChickenBento,
        CookNoriBento,
        CookPorkCutletBento,
        CookStirFryVegetableBento,
        Finish,
        Menu,
        Photography,
        Photography_Dialog,
        Reception,
        StackChickenTatsutaBento,
        StackFriedChickenBento,
        StackNoriBento,
        StackPorkCutletBento,
        StackSpecialBento,
        StackStirFryVegetableBento,
        Title,
        Title_Parent,
    }
}
