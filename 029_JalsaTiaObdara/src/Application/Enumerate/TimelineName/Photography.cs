namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum Photography
    {
        /// <summary>
        /// Timeline names for this scene.
        /// </summary>
        Show,
        Shoot,
        Reshoot,
        Next,
        Clear,
    }
}
