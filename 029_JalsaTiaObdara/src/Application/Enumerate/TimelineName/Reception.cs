/*
 * Reception scene timelines: show, one per AvatarType value and one per clerk.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum Reception
    {
        Show,
        AvatarFatherAndGirl,
        AvatarMan,
        AvatarMotherAndBoy,
        AvatarWoman,
        ClerkMan,
        ClerkWoman,
    }
} }
