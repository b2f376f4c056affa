/*
 * Orders a skewer's stages from raw through coating, breading and three fry levels, with
 * transition states between.
 */
namespace JalsaTia.Dalrevel.Application.Enumerate
{
    public enum SkewerStatus
    {
        Raw,
        Coat,
        Bread,
        BreadToFry1,
        Fry1,
        Fry1To2,
        Fry2,
        Fry2To3,
        Fry3,
    }
}
