/*
 * Selectable JumpCircle characters, with implicit values 0 and 1.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.JumpCircle
{
    public enum CharacterType
    {
        Boy,
        Girl
    }
}
