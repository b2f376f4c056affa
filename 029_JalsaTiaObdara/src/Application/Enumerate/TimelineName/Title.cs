namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum Title
    {
        /// <summary>
        /// Timeline names for this scene.
        /// </summary>
        Show,
    }
}
