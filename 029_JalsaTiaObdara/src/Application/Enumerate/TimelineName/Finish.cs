/*
 * Timeline names for the finish scene: show, one per clerk, and a plain and an _SP entry for each
 * avatar.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum Finish
    {
        Show,
        AvatarFatherAndGirl,
        AvatarFatherAndGirl_SP,
        AvatarMan,
        AvatarMan_SP,
        AvatarMotherAndBoy,
        AvatarMotherAndBoy_SP,
        AvatarWoman,
        AvatarWoman_SP,
        ClerkMan,
        ClerkWoman,
    }
} }
