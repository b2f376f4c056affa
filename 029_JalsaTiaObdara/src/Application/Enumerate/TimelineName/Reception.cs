namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum Reception
    {
        /// <summary>
        /// One timeline per avatar and per clerk.
        /// </summary>
        Show,
        AvatarFatherAndGirl,
        AvatarMan,
        AvatarMotherAndBoy,
        AvatarWoman,
        ClerkMan,
        ClerkWoman,
    }
}
