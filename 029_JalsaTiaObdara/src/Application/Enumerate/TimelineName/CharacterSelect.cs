/*
 * Character select timeline names, nested in the partial TimelineName class.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum CharacterSelect
    {
        Show,
    }
} }
