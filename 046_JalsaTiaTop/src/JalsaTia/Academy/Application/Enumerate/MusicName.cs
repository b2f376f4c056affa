/*
 * Lists the music names for Academy; BGM is its only member.
 */
namespace JalsaTia.Academy.Application.Enumerate
{
    public enum MusicName
    {
        BGM
    }
}
