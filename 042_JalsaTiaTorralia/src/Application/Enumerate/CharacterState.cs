/*
 * Three character states; Normal is zero, so it is the default value.
 */
namespace JalsaTia.Torralia.Application.Enumerate
{
    public enum CharacterState
    {
        Normal,
        Smile,
        Gloom,
    }
}
