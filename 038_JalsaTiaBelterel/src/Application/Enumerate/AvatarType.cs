/*
 * Avatar kinds; in ButtonFriend, Rabbit, Squirre and Clown are the lockable ones.
 */
namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// アバターの種類
    /// </summary>
    public enum AvatarType
    {
        Casual,
        Princess,
        Japanism,
        Rabbit,
        Squirre,
        Clown
    }
}
