/*
 * Selectable character types; None is value 0, the default of any unset field.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum CharacterType
    {
        None,
        Boy,
        Girl
    }
}
